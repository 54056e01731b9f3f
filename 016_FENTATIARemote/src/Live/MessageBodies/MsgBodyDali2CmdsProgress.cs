using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Progress of a DALI-2 command run: its state, the tasks and steps done of their totals and,
    /// for a "GetStatus" run, one diagnostic reply per gear in Rep.
    /// </summary>
    public class MsgBodyDali2CmdsProgress : IBody
    {
        [JsonProperty("typ")]
        public string Typ { get; set; }
        [JsonProperty("st")]
        public int State { get; set; }
        [JsonProperty("td")]
        public int TaskDone { get; set; }
        [JsonProperty("tt")]
        public int TaskTot { get; set; }
        [JsonProperty("sd")]
        public int StepDone { get; set; }
        [JsonProperty("stt")]
        public int StepTot { get; set; }
        [JsonProperty("rep")]
        public IList<int> Rep { get; set; }
    }
}
