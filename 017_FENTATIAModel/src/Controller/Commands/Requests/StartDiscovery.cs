/*
 * Request with the fixed command "Dali8_StartDiscovery" for one module, addressed by Sin0–Sin2 and
 * SubNet, serialized and refilled with Json.NET.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class StartDiscovery : BaseRequest
    {
        public StartDiscovery(int moduleSin0,int moduleSin1,int moduleSin2, int subNet)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_StartDiscovery";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;

        }
        public override string GetSerializedObject()
        {
            // Writes SystemName, Command, the Sin values and SubNet among the public properties.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text into this request's properties.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            // Only keys present in the JSON change values; for example, {"SubNet":2} alters SubNet
            // alone.
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
        }
    }
}
