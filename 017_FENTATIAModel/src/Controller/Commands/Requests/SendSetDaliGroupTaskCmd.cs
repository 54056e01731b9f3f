/*
 * Request holding SystemName and a module address (Sin0–Sin2, SubNet) with no Command set at
 * construction. It is serialized and refilled with Json.NET.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class SendSetDaliGroupTaskCmd : BaseRequest
    {
        public SendSetDaliGroupTaskCmd(int moduleSin0,int moduleSin1,int moduleSin2, int subNet)
        {
            SystemName = SystemNameDali8;
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
        }

        public override string GetSerializedObject()
        {
            // Writes the BaseRequest properties, with Command null unless something set it.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text into this request's properties.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            // Updates only the properties whose keys are in the JSON; others are kept.
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
        }
    }
}
