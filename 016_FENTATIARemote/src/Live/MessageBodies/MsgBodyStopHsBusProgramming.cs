/*
 * Body with one id, sent under the JSON key i.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyStopHsBusProgramming : IBody   
    {
        public MsgBodyStopHsBusProgramming(int id)
        {
            this.Id = id;
        }

        [JsonProperty("i")]
        public int Id { get; set; }
    }
}
