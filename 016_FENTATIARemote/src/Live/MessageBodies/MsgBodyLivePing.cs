/*
 * Body carrying one integer count, set by its constructor.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLivePing : IBody   
	{
		public MsgBodyLivePing(int count)
		{
			this.Count = count;
		}

		public int Count { get; set; }
    }
}
