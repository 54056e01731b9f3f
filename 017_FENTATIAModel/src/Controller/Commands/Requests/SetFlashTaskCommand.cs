using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    /// <summary>
    /// Flash test on the single device at address Add.
    /// </summary>
    internal class SetFlashTaskCommand : BaseRequest
    {
        /// <summary>
        /// Command text "Dali8_SetFlash". The argument saAddress is sent as "Add".
        /// </summary>
        public SetFlashTaskCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_SetFlash";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            Add = saAddress;
        }

        /// <summary>
        /// Add is set at construction or by UpdateFromSerializedObject and is not range-checked.
        /// </summary>
        public int Add { get; private set; }

        /// <summary>
        /// Serializes every public property, including Add.
        /// </summary>
        public override string GetSerializedObject()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text into this request's properties.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            var obj = Newtonsoft.Json.Linq.JObject.Parse(jSonText);
            Newtonsoft.Json.JsonConvert.PopulateObject(jSonText, this);
            Add = obj.Value<int>("Add");
        }
    }
}
