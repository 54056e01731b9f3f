/*
 * Request with the fixed command "Dali8_SetSaAddress" carrying a record index and an address for
 * one module. Index and Add have private setters, so the JSON update takes them from a parsed
 * JObject while PopulateObject handles the public BaseRequest properties.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class SetSaAdressTaskCommand : BaseRequest
    {
        public SetSaAdressTaskCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int index)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_SetSaAddress";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            // saAddress is stored as Add and is written to and read from JSON under the key "Add".
            Add = saAddress;
            Index = index;
        }

        /// <summary>
        /// Both values are set at construction or by UpdateFromSerializedObject and are not
        /// range-checked.
        /// </summary>
        public int Index { get; private set; }
        public int Add { get; private set; }

        public override string GetSerializedObject()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text into this request's properties.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            // Parsing into a JObject first is what lets the private-setter values be read, since
            // PopulateObject does not set them.
            var obj = Newtonsoft.Json.Linq.JObject.Parse(jSonText);
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
            // For example, {"Index":4,"Add":12} sets Index 4 and Add 12. Order matters only in
            // that these run after PopulateObject.
            Index = obj.Value<int>("Index");
            Add = obj.Value<int>("Add");
        }
    }
}
