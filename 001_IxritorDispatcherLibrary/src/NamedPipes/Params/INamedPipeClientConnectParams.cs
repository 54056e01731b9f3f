namespace Ixritor.Dispatcher.Library.NamedPipes.Params
{
    public interface INamedPipeClientConnectParams
    {
        /// How much time will the Client (or the NamedPipeInstance) wait for retrying to connect after finding a busy/not available server,
        /// in a busy-waiting loop.
        int ConnectTimeoutMs { get; set; }

        /// For how many times will the Client (or the NamedPipeInstance) retry to connect after finding a busy/not available server,
        /// in a busy-waiting loop.
        /// A value of 0 means wait forever.
        int NumRetries { get; set; }
    }
}
