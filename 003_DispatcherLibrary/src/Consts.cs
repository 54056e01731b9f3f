/*
 * Shared string and size constants for the dispatcher. They cover the named-pipe settings, the
 * host's process and executable names, and the special destination values that the server uses to
 * route messages.
 */
namespace Dispatcher.Library
{
    public static class Consts
    {
        public static class NamedPipes
        {
            /// <summary>
            /// Tied to the host's default name, so the pipe the host listens on and the host's name
            /// stay the same string.
            /// </summary>
            public const string DispatcherPipeName = Dispatcher.DefaultHostName;
            public const string LocalComputer = "localhost";
            public const int BufferSize = 4096;
        }

        public static class Dispatcher
        {
            public const string DefaultHostName = "dispatcher";
            public const string AssemblyName = "Dispatcher.Host.exe";
            public const string ProcessName = "Dispatcher.Host";
        }

        public static class Destinations
        {
            public const string DispatcherHost = NamedPipes.DispatcherPipeName;
            /// <summary>
            /// The server's ExtractMsgDestinations treats a header destination equal to this value
            /// as a broadcast to every subscribed process except the sender.
            /// </summary>
            public const string AllClients = "*";
            /// <summary>
            /// A destination containing this character is split on it into several process names,
            /// with empty entries dropped.
            /// </summary>
            internal const char MulticastSeparator = ';';
        }
    }
}
