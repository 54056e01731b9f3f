/*
 * Holds five fan coil settings as assets registered in the constructor and moves them to and from
 * a compact JSON object. Writing copies each asset's value into a FanCoilParametersJSon tagged
 * with the option's system name, owner and parameter id, and the base class turns that object into
 * text. Reading parses the same type and pushes each value to its asset's live data. The tag list
 * exports the five assets under their asset names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Fan coil of a temperature zone's heating or cooling: how many speeds it has, the offset from
    /// the setpoint at which each speed starts, and the delay between speed changes. Stored with the
    /// project, written to and read from the controller with short keys.
    /// </summary>
    public class FanCoilParameters : FunctionOptionBase
    {
        /// <summary>
        /// Each name is both the lookup key for the getter below and the tag name exported by
        /// OnGetTagInfo, so renaming one also renames its exported tag.
        /// </summary>
        public const string AssetSpeedNumber = "SpeedNumber";
        public const string AssetSpeedOffset1 = "SpeedOffset1";
        public const string AssetSpeedOffset2 = "SpeedOffset2";
        public const string AssetSpeedOffset3 = "SpeedOffset3";
        public const string AssetFanCoilDelay = "FanCoilDelay";

        /// <summary>
        /// The asset is looked up on every access, and the as cast yields null only if an asset of
        /// another type were registered under the name.
        /// </summary>
        public AssetInt SpeedNumber => GetManagedAsset(AssetSpeedNumber) as AssetInt;
        public AssetDouble SpeedOffset1 => GetManagedAsset(AssetSpeedOffset1) as AssetDouble;
        public AssetDouble SpeedOffset2 => GetManagedAsset(AssetSpeedOffset2) as AssetDouble;
        public AssetDouble SpeedOffset3 => GetManagedAsset(AssetSpeedOffset3) as AssetDouble;
        public AssetInt FanCoilDelay => GetManagedAsset(AssetFanCoilDelay) as AssetInt;

        /// <summary>
        /// The editor offers offsets and delays from 0 to 10, offsets in steps of 0.1.
        /// </summary>
        public FanCoilParameters(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The arguments run persistent, copyable, minimum, maximum, then default, so the speed
            // count ranges from 1 to 3 and defaults to 3.
            AddManagedAsset(new AssetInt(AssetSpeedNumber, true, true, 1, 3, 3, FormatEnum.Integer));
            // The defaults rise by 0.5 per speed (0.5, 1, 1.5) and show one decimal.
            AddManagedAsset(new AssetDouble(AssetSpeedOffset1, true, true, 0, 10, 0.5, FormatEnum.Dp1, "EngTempC"));
            AddManagedAsset(new AssetDouble(AssetSpeedOffset2, true, true, 0, 10, 1, FormatEnum.Dp1, "EngTempC"));
            AddManagedAsset(new AssetDouble(AssetSpeedOffset3, true, true, 0, 10, 1.5, FormatEnum.Dp1, "EngTempC"));
            AddManagedAsset(new AssetInt(AssetFanCoilDelay, true, true, 0, 10, 2, FormatEnum.EngineeringTimeSecond, "EngTimeSec"));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new FanCoilParametersJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                SpeedNumber = SpeedNumber.Value,
                SpeedOffset1 = SpeedOffset1.Value,
                SpeedOffset2 = SpeedOffset2.Value,
                SpeedOffset3 = SpeedOffset3.Value,
                FanCoilDelay = FanCoilDelay.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A parse error, or a null result that fails at the first UpdateLiveData, throws to
            // the base UpdateFromSerializedObject, which logs it. A key absent from the text
            // leaves its property at 0, and that 0 is applied.
            var fc = JsonConvert.DeserializeObject<FanCoilParametersJSon>(info.SerializedContent);

            SpeedNumber.UpdateLiveData(fc.SpeedNumber);
            SpeedOffset1.UpdateLiveData(fc.SpeedOffset1);
            SpeedOffset2.UpdateLiveData(fc.SpeedOffset2);
            SpeedOffset3.UpdateLiveData(fc.SpeedOffset3);
            FanCoilDelay.UpdateLiveData(fc.FanCoilDelay);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetSpeedNumber, SpeedNumber),
                new TagJsonInfo(AssetSpeedOffset1, SpeedOffset1),
                new TagJsonInfo(AssetSpeedOffset2, SpeedOffset2),
                new TagJsonInfo(AssetSpeedOffset3, SpeedOffset3),
                new TagJsonInfo(AssetFanCoilDelay, FanCoilDelay)
            };
        }
    }

    /// <summary>
    /// Json of the fan coil parameters; the keys are the register tags of the gateways.
    /// </summary>
    public class FanCoilParametersJSon : JSonParameter
    {
        public FanCoilParametersJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Writing and reading both use these keys, so changing one alters the text in both
        /// directions.
        /// </summary>
        [JsonProperty("n")] public int SpeedNumber { get; set; }
        [JsonProperty("s1")] public double SpeedOffset1 { get; set; }
        [JsonProperty("s2")] public double SpeedOffset2 { get; set; }
        [JsonProperty("s3")] public double SpeedOffset3 { get; set; }
        [JsonProperty("de")] public int FanCoilDelay { get; set; }
    }
}
