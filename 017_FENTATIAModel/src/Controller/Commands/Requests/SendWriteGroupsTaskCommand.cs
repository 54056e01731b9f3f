/*
 * Request with the fixed command "Dali8_WriteGroups" carrying an int-to-int dictionary for one
 * module. Groups has a private setter, so the JSON update builds a separate instance and copies
 * its values over.
 */
using System.Collections.Generic;
using FENTATIA.IO.RemoteCommands;

namespace FENTATIA.Model.Controller.Commands.Requests
{
    internal class SendWriteGroupsTaskCommand : BaseRequest
    {
        public SendWriteGroupsTaskCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, Dictionary<int, int> groups)
        {
            SystemName = SystemNameDali8;
            Command = "Dali8_WriteGroups";
            Sin0 = moduleSin0;
            Sin1 = moduleSin1;
            Sin2 = moduleSin2;
            SubNet = subNet;
            Groups = groups;
        }

        /// <summary>
        /// The dictionary passed in is stored by reference, not copied, so the caller's later
        /// changes show up in the JSON. Json.NET writes the int keys as strings, for example
        /// {"1":3}.
        /// </summary>
        public Dictionary<int, int> Groups { get; private set; }

        public override string GetSerializedObject()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public override void UpdateFromSerializedObject(string jSonText)
        {
            // Json.NET builds obj through the constructor, matching the "groups" parameter to the
            // "Groups" key. Sin0–Sin2 and SubNet then arrive through their public setters.
            var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<SendWriteGroupsTaskCommand>(jSonText);
            // Only these five values are copied over; this instance's SystemName and Command stay
            // as they were.
            Sin0 = obj.Sin0;
            Sin1 = obj.Sin1;
            Sin2 = obj.Sin2;
            SubNet = obj.SubNet;
            Groups = obj.Groups;
        }
    }
}
