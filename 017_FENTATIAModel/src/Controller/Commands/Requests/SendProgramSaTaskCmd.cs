using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    /// <summary>
    /// Carries an address and the index of the record it applies to.
    /// </summary>
    internal  class SendProgramSaTaskCmd : BaseRequest
    {
        /// <summary>
        /// The constructor sets no Command. Here the address is sent as "SaAddress", not as "Add"
        /// as in the other requests.
        /// </summary>
        public SendProgramSaTaskCmd(int moduleSin0,int moduleSin1,int moduleSin2, int subNet, int saAddress, int recordIndex)
        {
            SystemName = SystemNameDali8;
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            SaAddress = saAddress;
            RecordIndex = recordIndex;
        }

        /// <summary>
        /// Both values are set at construction or by UpdateFromSerializedObject and are not
        /// range-checked.
        /// </summary>
        public int SaAddress { get; private set; }
        public int RecordIndex { get; private set; }

        /// <summary>
        /// Serializes every public property, including SaAddress and RecordIndex.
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
            var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<SendProgramSaTaskCmd>(jSonText);
            Sin0 = obj.Sin0;
            Sin1 = obj.Sin1;
            Sin2 = obj.Sin2;
            SubNet = obj.SubNet;
            SaAddress = obj.SaAddress;
            RecordIndex = obj.RecordIndex;
        }
    }
}
