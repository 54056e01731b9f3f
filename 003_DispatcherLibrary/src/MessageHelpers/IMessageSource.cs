/*
 * Source of outgoing message identity: the next id to use and the name of this process.
 */
namespace Dispatcher.Library.MessageHelpers;

public interface IMessageSource
{
	long GetNextId();
	string GetProcessName();
}
