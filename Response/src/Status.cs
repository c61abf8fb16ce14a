namespace Response
{
    /// <summary>
    /// Status texts the school's service sends in StandardResponse.Status.
    /// </summary>
    public static class Status
    {
        public const string SUCCESS = "Success";
    }
}
