/*
 * Carries a single return flag, which is true unless the caller sets it.
 */
namespace Messaging
{
    internal class ReturnModel
    {
        public bool Return { get; set; } = true;
    }
}
