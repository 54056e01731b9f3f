/*
 * Request with the fixed command "Dali8_ResetAllRecords" for one module, addressed by Sin0–Sin2
 * and SubNet, serialized and refilled with Json.NET.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class ResetAllRecordsTaskCommand : BaseRequest
    {
        public ResetAllRecordsTaskCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_ResetAllRecords";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
        }

        public override string GetSerializedObject()
        {
            // Serializes this instance's public properties, including those declared on
            // BaseRequest.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text into this request's properties.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            // Overwrites only the properties whose keys appear in the JSON. The others keep what
            // the constructor or an earlier call set.
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
        }
    }
}
