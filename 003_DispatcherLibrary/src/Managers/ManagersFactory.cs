/*
 * Public way to reach the internal host manager singleton.
 */
namespace Dispatcher.Library.Managers {
    public static class ManagersFactory {
        public static IDispatcherHostManager GetDispatcherHostManager() => DispatcherHostManager.Instance;
    }
}
