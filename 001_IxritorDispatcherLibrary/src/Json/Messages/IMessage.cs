/*
 * Shape of every message: version, type name, header and body. The type constants name message
 * kinds the library itself sends or checks, such as subscribe.
 */
namespace Ixritor.Dispatcher.Library.Json.Messages
{
    public static class CommonMsgTypes
    {
        public const string Log = "log";
        public const string Ping = "PingMessage";
        public const string Subscribe = "subscribe";
        public const string IsProtocolSupported = "IsProtocolSupported";
        public const string Quit = "quit";
    }

    public interface IMessage
    {
        IBody body { get; set; }
        IHeader header { get; set; }
        /// <summary>
        /// DefaultClientSubscriber accepts a subscription reply only when this is 1.
        /// </summary>
        int version { get; set; }

        string type { get; set; }
    }
}
