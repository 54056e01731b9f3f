/*
 * Request with the fixed command "Dali8_MasterMonitorActivation", addressed to one module by its
 * three Sin values and SubNet, and round-tripped through JSON with Json.NET.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class MasterMonitorActivation : BaseRequest
    {
        public MasterMonitorActivation(int moduleSin0, int moduleSin1, int moduleSin2, int subNet)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_MasterMonitorActivation";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
        }

        public override string GetSerializedObject()
        {
            // The output includes SystemName and Command, so a receiver can tell which request
            // this is from the JSON alone.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text into this request's properties.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            // Keys missing from the JSON leave the matching properties untouched; for example,
            // JSON holding only "SubNet" changes SubNet and nothing else.
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
        }
    }
}
