namespace Ixritor.Dispatcher.Library
{
    /// <summary>
    /// Shared names for the dispatcher and its pipes. Clients and host must use the same values to
    /// find each other.
    /// </summary>
    public static class Consts
    {
        public static class Destinations
        {
			/// <summary>
			/// reserved for the Dispatcher Host recipient address
			/// </summary>
	        public const string DispatcherHost = "dispatcher";

			/// <summary>
			/// reserved for specifying a destination as all the subscribed network clients
			/// </summary>
	        public const string AllClients = "*";

			/// <summary>
			/// used to separate wildcard destinations
			/// </summary>
	        internal const char MulticastSeparator = ';';
        }

        public static class Dispatcher
        {
			public const string DefaultHostName = "dispatcher";
			public const string AssemblyName = "Dispatcher.Host.exe";
	        public const string ProcessName = "Dispatcher.Host";
        }

		public static class NamedPipes
		{
			public const string DispatcherPipeName = "dispatcher";
			public const string LocalComputer = "localhost";
			/// <summary>
			/// Buffer size in bytes for each pipe.
			/// </summary>
			public const int BufferSize = 4096;
		}
    }


}
