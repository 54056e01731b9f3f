/*
 * Body pairing an id with a log number, both set through the only constructor.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveLogElement : IBody   
	{
		public MsgBodyLiveLogElement(int id, int log)
		{
			this.Id = id;
            this.Log = log;
		}

		public int Id { get; set; }

        public int Log { get; set; }
    }
}
