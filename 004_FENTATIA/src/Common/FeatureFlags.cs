/*
 * Copies the TLS fallback timeout from the parsed command line into a static field, so every
 * FeatureFlags instance reports the value stored by the most recent Build call.
 */
namespace FENTATIA.Common
{
    public class FeatureFlags
    {
        private static int _timeoutFallbackTlsConnection;

        public int TimeoutFallbackTlsConnection => _timeoutFallbackTlsConnection;

        public void Build(FENTATIA.CmdLineOptions.CmdLineOptions commandLine)
        {
            _timeoutFallbackTlsConnection = commandLine.TimeoutFallbackTlsConnection;
        }
    }
}
