/*
 * Request with the fixed command "Dali8_SetLevel" carrying a level and a target address for one
 * module. Both have private setters, so UpdateFromSerializedObject reads them by key after
 * PopulateObject has filled the public base properties.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class SetLevelCommand : BaseRequest
    {
        public SetLevelCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int level)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_SetLevel";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            Level = level;
            // saAddress is kept under the name Add, which is also its JSON key.
            Add = saAddress;
        }

        public int Level { get; private set; }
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
            // Parsed once as a JObject so Level and Add, which PopulateObject skips because of
            // their private setters, can be assigned below.
            var obj = Newtonsoft.Json.Linq.JObject.Parse(jSonText);
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
            // For example, {"Level":50,"Add":3} sets Level 50 and Add 3.
            Level = obj.Value<int>("Level");
            Add = obj.Value<int>("Add");
        }
    }
}
