/*
 * Message kinds are numbered 0 to 3, so Text is the default value.
 */
namespace MobileService
{
    public enum MessageType
    {
        Text,
        MethodInvocation,
        ConnectionEvent,
        MethodReturnValue,
    }
}
