using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Sets one parameter of an owner to the value given as JSON text.
    /// </summary>
    public class MsgBodyLiveCommandJson : IBody
    {
        public MsgBodyLiveCommandJson(int parameterId, int ownerId, string sysName, string json)
        {
            ParameterId = parameterId;
            OwnerId = ownerId;
            SysName = sysName;
            Json = json;
        }

        public int ParameterId { get; set; }
        public int OwnerId { get; set; }
        public string SysName { get; set; }
        public string Json { get; set; }
    }
}
