/*
 * Hands out the shared dispatcher host manager instance.
 */
namespace Ixritor.Dispatcher.Library.Managers
{
    public static class ManagersFactory
    {
        public static IDispatcherHostManager GetDispatcherHostManager()
        {
            return DispatcherHostManager.Instance;
        }
    }
}
