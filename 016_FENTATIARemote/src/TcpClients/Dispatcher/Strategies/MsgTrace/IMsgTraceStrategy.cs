/*
 * Tracing hooks for a dispatcher client: start and finish tracing, and log messages that are sent,
 * raw data that is received, decoded messages, and the event arguments that are notified.
 */
namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace
{
    interface IMsgTraceStrategy<MsgType>
        where MsgType : class
    {
        void InitTracing();
        void FinalizeTracing();
        void LogSent(string message);
        void LogSent(MsgType message);
        void LogSentLowLevel(MsgType message);
        void LogSentLowLevel(byte[] bytes);
        void LogReceivedLowLevel(string message);
        void LogReceivedLowLevel(byte[] bytes);
        void LogDecoded(MsgType message);
        void LogNotified<DataReceiveType>(DataReceiveType msg);
    }
}
