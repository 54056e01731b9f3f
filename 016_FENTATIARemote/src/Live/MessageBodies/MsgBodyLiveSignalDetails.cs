/*
 * Body that holds an id and two SignalInfo1 lists, cl and ul.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveSignalDetails : IBody   
    {
        public MsgBodyLiveSignalDetails(int id)
        {
            this.Id = id;
            // Unlike the lists in the notify bodies, cl and ul start null. Code reading them must
            // handle null when the payload leaves them out.
            this.cl = null;
            this.ul = null;
        }

        public int Id { get; set; }

        public List<SignalInfo1> cl { get; set; }

        public List<SignalInfo1> ul { get; set; }
    }
}
