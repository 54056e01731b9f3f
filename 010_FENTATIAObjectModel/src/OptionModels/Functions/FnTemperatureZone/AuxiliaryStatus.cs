/*
 * Holds the live auxiliary stage status of a control as four read-only assets and moves them
 * between those assets, AuxiliaryStatusJSon and a list of register tags. Values come in through
 * OnUpdateFromSerializedObject and go out through OnGetSerializedParameter, while OnGetTagInfo
 * names each asset with the caller's prefix. All three methods must cover the same four values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Live status of the auxiliary stage of a control: its state, the delay running and the
    /// auxiliary probe's temperature with its invalid mark. Read-only, read from the controller.
    /// </summary>
    public class AuxiliaryStatus : FunctionOptionBase
    {
        public const string AssetAuxState = "AuxState";
        public const string AssetAuxDelayLive = "AuxDelayLive";
        public const string AssetAuxTemp = "AuxTemp";
        public const string AssetAuxTempInv = "AuxTempInv";

        public AssetInt AuxState => GetManagedAsset(AssetAuxState) as AssetInt;
        public AssetInt AuxDelayLive => GetManagedAsset(AssetAuxDelayLive) as AssetInt;
        public AssetDouble AuxTemp => GetManagedAsset(AssetAuxTemp) as AssetDouble;
        public AssetBool AuxTempInv => GetManagedAsset(AssetAuxTempInv) as AssetBool;

        public AuxiliaryStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Every asset here is created with false, false where the parameter classes pass true,
            // true; the numbers are passed as they stand, e.g. 0, 2 and 0 for AuxState and 0,
            // 86399 and 0 for AuxDelayLive.
            AddManagedAsset(new AssetInt(AssetAuxState, false, false, 0, 2, 0, FormatEnum.Enum, "", Keys.Status.AuxState));
            AddManagedAsset(new AssetInt(AssetAuxDelayLive, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.AuxDelayLive));
            AddManagedAsset(new AssetDouble(AssetAuxTemp, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.AuxTemp));
            // AuxTempInv takes the localization key of AuxTemp and is given no numbers or format,
            // only a single false after the two flags.
            AddManagedAsset(new AssetBool(AssetAuxTempInv, false, false, false, Keys.Status.AuxTemp));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new AuxiliaryStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                AuxState = AuxState.Value,
                AuxDelayLive = AuxDelayLive.Value,
                AuxTemp = AuxTemp.Value,
                AuxTempInv = AuxTempInv.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its property at 0, 0.0 or false, and that
            // value reaches the asset; a missing "ati" therefore reads as false for AuxTempInv.
            AuxiliaryStatusJSon js = JsonConvert.DeserializeObject<AuxiliaryStatusJSon>(info.SerializedContent);

            AuxState.UpdateLiveData(js.AuxState);
            AuxDelayLive.UpdateLiveData(js.AuxDelayLive);
            AuxTemp.UpdateLiveData(js.AuxTemp);
            AuxTempInv.UpdateLiveData(js.AuxTempInv);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // With customDesc "Z2" the tags are "Z2AuxState", "Z2AuxDelayLive", "Z2AuxTemp" and
            // "Z2AuxTempInv".
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetAuxState, AuxState),
                new TagJsonInfo(customDesc + AssetAuxDelayLive, AuxDelayLive),
                new TagJsonInfo(customDesc + AssetAuxTemp, AuxTemp),
                new TagJsonInfo(customDesc + AssetAuxTempInv, AuxTempInv)
            };
        }
    }

    /// <summary>
    /// Json of an auxiliary stage status; the keys are the register tags of the gateways.
    /// </summary>
    public class AuxiliaryStatusJSon : JSonParameter
    {
        public AuxiliaryStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("as")] public int AuxState { get; set; }
        [JsonProperty("ad")] public int AuxDelayLive { get; set; }
        [JsonProperty("at")] public double AuxTemp { get; set; }
        [JsonProperty("ati")] public bool AuxTempInv { get; set; }
    }
}
