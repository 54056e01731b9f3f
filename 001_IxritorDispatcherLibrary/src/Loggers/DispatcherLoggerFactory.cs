/*
 * Hands out the shared empty logger instance.
 */
namespace Ixritor.Dispatcher.Library.Loggers
{
    public static class DispatcherLoggerFactory
    {
        public static IDispatcherLogger GetEmptyLogger()
        {
            return EmptyLogger.Instance;
        }
    }
}
