/*
 * Request with the fixed command "Dali8_StopDiscovery" that carries no module address of its own
 * and converts to and from JSON with Json.NET.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class StopDiscovery : BaseRequest
    {
        /// <summary>
        /// Takes no address, so Sin0–Sin2 and SubNet serialize as 0 unless they are later filled
        /// from JSON.
        /// </summary>
        public StopDiscovery()
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_StopDiscovery";
        }

        public override string GetSerializedObject()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text into this request's properties.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
        }
    }
}
