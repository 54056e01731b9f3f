/*
 * Holds the live fan coil status of a control as four read-only assets and carries them between
 * those assets, FanCoilStatusJSon and a list of register tags prefixed by the caller.
 * OnUpdateFromSerializedObject pushes incoming JSON into the assets, OnGetSerializedParameter
 * sends their values back out, and OnGetTagInfo names each asset. All three methods and the JSON
 * class must list the same four values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Live status of the fan coil of a control: mode, speed running, analog output and the delay
    /// running. Read-only, read from the controller with the register tags of the gateways.
    /// </summary>
    public class FanCoilStatus : FunctionOptionBase
    {
        public const string AssetFanCoilMode = "FanCoilMode";
        public const string AssetFanCoilState = "FanCoilState";
        public const string AssetFanCoilAnalog = "FanCoilAnalog";
        public const string AssetFanCoilDelayLive = "FanCoilDelayLive";

        /// <summary>
        /// All four are AssetInt, so each cast matches the constructor; changing a registered type
        /// without changing its cast makes the property return null.
        /// </summary>
        public AssetInt FanCoilMode => GetManagedAsset(AssetFanCoilMode) as AssetInt;
        public AssetInt FanCoilState => GetManagedAsset(AssetFanCoilState) as AssetInt;
        public AssetInt FanCoilAnalog => GetManagedAsset(AssetFanCoilAnalog) as AssetInt;
        public AssetInt FanCoilDelayLive => GetManagedAsset(AssetFanCoilDelayLive) as AssetInt;

        public FanCoilStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The numbers are passed to AssetInt as they stand: 0, 5 and 0 for FanCoilMode, 0, 7
            // and 0 for FanCoilState, 0, 100 and 0 for FanCoilAnalog, and 0, 86399 and 0 for
            // FanCoilDelayLive.
            AddManagedAsset(new AssetInt(AssetFanCoilMode, false, false, 0, 5, 0, FormatEnum.Enum, "", Keys.Status.FanCoilMode));
            AddManagedAsset(new AssetInt(AssetFanCoilState, false, false, 0, 7, 0, FormatEnum.Enum, "", Keys.Status.FanCoilState));
            AddManagedAsset(new AssetInt(AssetFanCoilAnalog, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Status.FanCoilAnalog));
            AddManagedAsset(new AssetInt(AssetFanCoilDelayLive, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.FanCoilDelayLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new FanCoilStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                FanCoilMode = FanCoilMode.Value,
                FanCoilState = FanCoilState.Value,
                FanCoilAnalog = FanCoilAnalog.Value,
                FanCoilDelayLive = FanCoilDelayLive.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A missing key leaves its property at 0, and that 0 is written to the asset; content
            // that is the JSON literal null makes js null and the next line throw.
            FanCoilStatusJSon js = JsonConvert.DeserializeObject<FanCoilStatusJSon>(info.SerializedContent);

            FanCoilMode.UpdateLiveData(js.FanCoilMode);
            FanCoilState.UpdateLiveData(js.FanCoilState);
            FanCoilAnalog.UpdateLiveData(js.FanCoilAnalog);
            FanCoilDelayLive.UpdateLiveData(js.FanCoilDelayLive);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // With customDesc "Fc1" the tags are "Fc1FanCoilMode", "Fc1FanCoilState",
            // "Fc1FanCoilAnalog" and "Fc1FanCoilDelayLive".
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetFanCoilMode, FanCoilMode),
                new TagJsonInfo(customDesc + AssetFanCoilState, FanCoilState),
                new TagJsonInfo(customDesc + AssetFanCoilAnalog, FanCoilAnalog),
                new TagJsonInfo(customDesc + AssetFanCoilDelayLive, FanCoilDelayLive)
            };
        }
    }

    /// <summary>
    /// Json of a fan coil status; the keys are the register tags of the gateways.
    /// </summary>
    public class FanCoilStatusJSon : JSonParameter
    {
        public FanCoilStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("fm")] public int FanCoilMode { get; set; }
        [JsonProperty("fs")] public int FanCoilState { get; set; }
        [JsonProperty("fa")] public int FanCoilAnalog { get; set; }
        [JsonProperty("fd")] public int FanCoilDelayLive { get; set; }
    }
}
