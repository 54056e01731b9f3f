/*
 * Exposes EmptyLogger's Instance as an IDispatcherLogger through a static method.
 */
namespace Dispatcher.Library.Loggers {
    public static class DispatcherLoggerFactory {
        public static IDispatcherLogger GetEmptyLogger() {
            return EmptyLogger.Instance;
        }
    }
}
