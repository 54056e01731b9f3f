/*
 * Start and stop contract for the dispatcher host, each returning a success flag.
 */
namespace Ixritor.Dispatcher.Library.Managers
{
    public interface IDispatcherHostManager
    {
        bool Start();
        bool Stop();
    }
}
