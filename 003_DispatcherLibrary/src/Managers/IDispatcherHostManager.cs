/*
 * Host manager that can be started and stopped, each call returning a bool result.
 */
namespace Dispatcher.Library.Managers;

public interface IDispatcherHostManager
{
	bool Start();
	bool Stop();
}
