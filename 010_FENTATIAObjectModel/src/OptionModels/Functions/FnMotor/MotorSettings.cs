/*
 * Holds a motor's five timing values as managed double assets and moves them between those assets
 * and a compact JSON form. The constructor registers the assets under the Asset... names, and the
 * typed getters look them up again by the same names. OnGetSerializedParameter copies the current
 * values into a MotorSettingsJSon. OnUpdateFromSerializedObject parses one back and pushes each
 * value through UpdateLiveData. OnGetTagInfo pairs each asset name with its asset.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor
{
    /// <summary>
    /// Timings of the motor: run times from 0 to 100% and back, the free run allowed past the
    /// end, the pause before reversing and the tilt time. Stored with the project, written to and
    /// read from the controller with the register tags of the gateways.
    /// </summary>
    public class MotorSettings : FunctionOptionBase
    {
        /// <summary>
        /// These names both register the assets in the constructor and fetch them in the getters
        /// and the tag list, so the two uses stay in step only through these constants.
        /// </summary>
        public const string AssetTime0To100 = "Time0To100";
        public const string AssetTime100To0 = "Time100To0";
        public const string AssetMaxFreeTime = "MaxFreeTime";
        public const string AssetTimeReverse = "TimeReverse";
        public const string AssetTimeTilt = "TimeTilt";

        /// <summary>
        /// "as" gives null instead of throwing when the named asset is missing or is not an
        /// AssetDouble.
        /// </summary>
        public AssetDouble Time0To100 => GetManagedAsset(AssetTime0To100) as AssetDouble;
        public AssetDouble Time100To0 => GetManagedAsset(AssetTime100To0) as AssetDouble;
        public AssetDouble MaxFreeTime => GetManagedAsset(AssetMaxFreeTime) as AssetDouble;
        public AssetDouble TimeReverse => GetManagedAsset(AssetTimeReverse) as AssetDouble;
        public AssetDouble TimeTilt => GetManagedAsset(AssetTimeTilt) as AssetDouble;

        public MotorSettings(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // All five assets use one decimal place (Dp1) and the EngTimeSec unit.
            AddManagedAsset(new AssetDouble(AssetTime0To100, true, true, 1, 600, 60, FormatEnum.Dp1, "EngTimeSec", Keys.Function.Motor.Parameters.Time0To100));
            AddManagedAsset(new AssetDouble(AssetTime100To0, true, true, 1, 600, 60, FormatEnum.Dp1, "EngTimeSec", Keys.Function.Motor.Parameters.Time100To0));
            AddManagedAsset(new AssetDouble(AssetMaxFreeTime, true, true, 1, 600, 120, FormatEnum.Dp1, "EngTimeSec", Keys.Function.Motor.Parameters.MaxFreeTime));
            AddManagedAsset(new AssetDouble(AssetTimeReverse, true, true, 0.1, 5, 1, FormatEnum.Dp1, "EngTimeSec", Keys.Function.Motor.Parameters.TimeReverse));
            AddManagedAsset(new AssetDouble(AssetTimeTilt, true, true, 0, 5, 0, FormatEnum.Dp1, "EngTimeSec", Keys.Function.Motor.Parameters.TimeTilt));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The JSON carries the system name, owner id and parameter id along with the five
            // timing values.
            return new MotorSettingsJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Time0To100 = Time0To100.Value,
                Time100To0 = Time100To0.Value,
                MaxFreeTime = MaxFreeTime.Value,
                TimeReverse = TimeReverse.Value,
                TimeTilt = TimeTilt.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its property at 0.0, and that 0 is then pushed
            // into the asset. Content of "null" gives a null object, and the next line throws.
            MotorSettingsJSon ms = JsonConvert.DeserializeObject<MotorSettingsJSon>(info.SerializedContent);

            // Each asset is updated in turn, in the same order as the JSON fields.
            Time0To100.UpdateLiveData(ms.Time0To100);
            Time100To0.UpdateLiveData(ms.Time100To0);
            MaxFreeTime.UpdateLiveData(ms.MaxFreeTime);
            TimeReverse.UpdateLiveData(ms.TimeReverse);
            TimeTilt.UpdateLiveData(ms.TimeTilt);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // One entry per asset, named by the same constants as the assets.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetTime0To100, Time0To100),
                new TagJsonInfo(AssetTime100To0, Time100To0),
                new TagJsonInfo(AssetMaxFreeTime, MaxFreeTime),
                new TagJsonInfo(AssetTimeReverse, TimeReverse),
                new TagJsonInfo(AssetTimeTilt, TimeTilt)
            };
        }
    }

    /// <summary>
    /// Json of the motor settings; the keys are the register tags of the gateways.
    /// </summary>
    public class MotorSettingsJSon : JSonParameter
    {
        /// <summary>
        /// Passes the identity on to JSonParameter; the properties below are filled by object
        /// initializers or by Json.NET.
        /// </summary>
        public MotorSettingsJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These short keys are the names written and read. Renaming one means content written
        /// under the old key is no longer read into that property.
        /// </summary>
        [JsonProperty("t0")] public double Time0To100 { get; set; }
        [JsonProperty("t1")] public double Time100To0 { get; set; }
        [JsonProperty("ft")] public double MaxFreeTime { get; set; }
        [JsonProperty("tr")] public double TimeReverse { get; set; }
        [JsonProperty("tt")] public double TimeTilt { get; set; }
    }
}
