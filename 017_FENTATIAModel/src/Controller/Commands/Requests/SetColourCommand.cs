/*
 * Request with the fixed command "Dali8_SetColour" carrying a level, a colour and a target address
 * for one module. Those three have private setters, so the JSON update reads them explicitly after
 * PopulateObject has filled the base properties.
 */
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class SetColourCommand : BaseRequest
    {
        public SetColourCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int level, int colour)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_SetColour";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            Colour = colour;
            Level = level;
            // The saAddress argument is stored as Add, so the JSON key is "Add", not "SaAddress".
            Add = saAddress;
        }

        public int Level { get; private set; }
        public int Colour { get; private set; }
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
            // The JSON is parsed twice. The JObject supplies the private-setter values below, and
            // PopulateObject fills the public base properties, since Json.NET skips private
            // setters.
            var obj = Newtonsoft.Json.Linq.JObject.Parse(jSonText);
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
            // Read by key from the parsed object; for example, {"Level":128} gives Level 128.
            Level = obj.Value<int>("Level");
            Colour = obj.Value<int>("Colour");
            Add = obj.Value<int>("Add");
        }
    }
}
