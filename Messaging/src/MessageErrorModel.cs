/*
 * Carries an error reply: a return flag, an integer status, and a message of any type.
 */
namespace Messaging
{
    internal class MessageErrorModel
    {
        public bool Return { get; set; }
        public int Status { get; set; }
        public object Message { get; set; }
    }
}
