/*
 * Keeps whether an LED output works as a guide light as one managed boolean asset and converts it
 * to and from a StandardGuideLedJson payload under the key "guideled". The constructor registers
 * the asset, and the two overrides copy its value across.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// LED output used as guide light.
    /// </summary>
    public class StandardGuideLed : SignalOptionBase
    {
        public const string AssetGuideLed = "GuideLed";

        public AssetBool GuideLed => GetManagedAsset(AssetGuideLed) as AssetBool;

        public StandardGuideLed(int id, int ownerId) : base(id, ownerId, "StdGuideLed", "")
        {
            AddManagedAsset(new AssetBool(AssetGuideLed, true, true, false));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A payload without the "guideled" key leaves the JSON property at false, which is
            // also the asset's last constructor argument, so it reads the same as an explicit
            // false.
            var json = JsonConvert.DeserializeObject<StandardGuideLedJson>(info.SerializedContent);
            GuideLed.Value = json.GuideLed;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new StandardGuideLedJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                GuideLed = GuideLed.Value,
            };
            return json;
        }
    }

    public class StandardGuideLedJson : JSonParameter
    {
        public StandardGuideLedJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("guideled")]
        public bool GuideLed { get; set; }
    }
}
