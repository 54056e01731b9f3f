using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSequence
{
    /// <summary>
    /// The steps of the sequence, held as the Json text the step editor writes; saved with the project and sent to the controller.
    /// </summary>
    public class SequenceSteps : FunctionOptionBase
    {
        public const string AssetSteps = "Steps";

        public AssetString Steps => GetManagedAsset(AssetSteps) as AssetString;

        public SequenceSteps(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetString(AssetSteps, true, true, string.Empty, Localization.Keys.Function.Sequence.Parameters.Steps));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The controller takes the steps as an array of {"id", "d", "fid", "a"} (017's ApiNotes),
            // without the .NET types the stored text keeps for the commands.
            JArray sts = string.IsNullOrEmpty(Steps.Value) ? new JArray() : JArray.Parse(Steps.Value);
            foreach (JToken type in sts.SelectTokens("$..['$type']").ToList())
                type.Parent.Remove();
            return new SequenceStepsJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Steps = sts,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            SequenceStepsJson st = JsonConvert.DeserializeObject<SequenceStepsJson>(info.SerializedContent);

            Steps.Value = st.Steps == null || st.Steps.Count == 0 ? string.Empty : st.Steps.ToString(Formatting.None);
        }
    }

    /// <summary>
    /// Json of SequenceSteps: the controller's short keys.
    /// </summary>
    public class SequenceStepsJson : JSonParameter
    {
        public SequenceStepsJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("sts")]
        public JArray Steps { get; set; }
    }
}
