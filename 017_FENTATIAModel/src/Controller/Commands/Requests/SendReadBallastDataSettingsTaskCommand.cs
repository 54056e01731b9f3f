using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    /// <summary>
    /// Reads the stored data for the record at Index.
    /// </summary>
    internal  class SendReadBallastDataSettingsTaskCommand : BaseRequest
    {
        /// <summary>
        /// Command text "Dali8_ReadData" goes out in the JSON Command property.
        /// </summary>
        public SendReadBallastDataSettingsTaskCommand(int moduleSin0,int moduleSin1,int moduleSin2, int subNet, int index)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_ReadData";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            Index = index;
        }

        /// <summary>
        /// Index is set at construction or by UpdateFromSerializedObject and goes into the JSON as
        /// "Index".
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Serializes every public property, including Index.
        /// </summary>
        public override string GetSerializedObject()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Parses the JSON text and copies its values into this request.
        /// </summary>
        public override void UpdateFromSerializedObject(string jSonText)
        {
            var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<SendReadBallastDataSettingsTaskCommand>(jSonText);
            if (obj == null) return;
            Sin0 = obj.Sin0;
            Sin1 = obj.Sin1;
            Sin2 = obj.Sin2;
            SubNet = obj.SubNet;
            Index = obj.Index;
        }
    }
}
