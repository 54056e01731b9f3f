/*
 * Builds the ping and log messages this client sends, each addressed to the SxTool destination
 * through the library's common message factory.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace FENTATIA.Remote.TcpClients
{
    public static class ProtocolMessagesFactory
    {
        private const string SxToolDestination = "SxTool";

        public static IMessage GetPingMessage(int pingCount)
        {
            // pingCount is passed to the factory unchanged.
            return CommonMsgTypesFactory.GetPingMessage(SxToolDestination, pingCount);
        }

        public static IMessage GetLogMessage()
        {
            // Log message with empty text fields at the most detailed level.
            return CommonMsgTypesFactory.GetLogMessage(SxToolDestination, string.Empty, string.Empty, MsgBodyLog.LogLevel.TRACE); 
        }        
    }
}
