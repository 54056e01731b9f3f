/*
 * Collection of subscribed processes that can be looked up by subscribed name or have an entry
 * added or replaced by name.
 */
using System.Collections.Generic;

namespace Ixritor.Dispatcher.Library.Subscribers
{
	public interface ISubscribedProcessList : ICollection<ISubscribedProcessInstance>
	{
		ISubscribedProcessInstance ProcessByName(string subscribedName);
		ISubscribedProcessInstance AddOrReplace(string subscribedName, ISubscribedProcessInstance newItem);
	}
}
