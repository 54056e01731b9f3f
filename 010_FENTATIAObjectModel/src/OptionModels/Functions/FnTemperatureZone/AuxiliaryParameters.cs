/*
 * Holds the auxiliary stage settings of a control as seven managed assets and moves them between
 * those assets, a JSON object with short keys and a list of register tags. The constructor
 * registers each asset under a name constant, and the typed properties look the asset up by that
 * same constant on every access. OnGetSerializedParameter copies the current values into
 * AuxiliaryParametersJSon, OnUpdateFromSerializedObject reads such JSON back into the assets, and
 * OnGetTagInfo pairs each asset with a tag made of the caller's prefix and its name. All three
 * methods cover the same seven values, so a new value must be added to each of them and to the
 * JSON class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Auxiliary stage of a control: the thresholds above and below the set point with their
    /// hysteresis and delay, and what the stage does above, below and with no valid probe (see
    /// TemperatureZoneEnum.GetMapAuxAction). Stored with the project, written to and read from the
    /// controller with the register tags of the gateways.
    /// </summary>
    public class AuxiliaryParameters : FunctionOptionBase
    {
        /// <summary>
        /// Each constant is the name its asset is registered under and, after the customDesc
        /// prefix, its tag name in OnGetTagInfo, so renaming one changes both.
        /// </summary>
        public const string AssetAuxHigh = "AuxHigh";
        public const string AssetAuxLow = "AuxLow";
        public const string AssetAuxHys = "AuxHys";
        public const string AssetAuxDelay = "AuxDelay";
        public const string AssetAuxOn = "AuxOn";
        public const string AssetAuxOff = "AuxOff";
        public const string AssetAuxNull = "AuxNull";

        /// <summary>
        /// The cast uses as, so if the asset registered under the name is of another type the
        /// property returns null and the first .Value on it throws; AuxHigh, AuxLow and AuxHys must
        /// stay AssetDouble and the rest AssetInt, matching the constructor.
        /// </summary>
        public AssetDouble AuxHigh => GetManagedAsset(AssetAuxHigh) as AssetDouble;
        public AssetDouble AuxLow => GetManagedAsset(AssetAuxLow) as AssetDouble;
        public AssetDouble AuxHys => GetManagedAsset(AssetAuxHys) as AssetDouble;
        public AssetInt AuxDelay => GetManagedAsset(AssetAuxDelay) as AssetInt;
        public AssetInt AuxOn => GetManagedAsset(AssetAuxOn) as AssetInt;
        public AssetInt AuxOff => GetManagedAsset(AssetAuxOff) as AssetInt;
        public AssetInt AuxNull => GetManagedAsset(AssetAuxNull) as AssetInt;

        public AuxiliaryParameters(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The numbers are passed to the asset as they stand; in every call the third lies
            // between the first two, e.g. 2 between 0 and 50 for AuxHigh, while AuxDelay's 60
            // equals its second.
            AddManagedAsset(new AssetDouble(AssetAuxHigh, true, true, 0, 50, 2, FormatEnum.Dp1, "EngTempC", Keys.Parameters.Aux.AuxHigh));
            AddManagedAsset(new AssetDouble(AssetAuxLow, true, true, 0, 50, 1, FormatEnum.Dp1, "EngTempC", Keys.Parameters.Aux.AuxLow));
            AddManagedAsset(new AssetDouble(AssetAuxHys, true, true, 0, 10, 0.5, FormatEnum.Dp1, "EngTempC", Keys.Parameters.Aux.AuxHys));
            AddManagedAsset(new AssetInt(AssetAuxDelay, true, true, 0, 60, 60, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.Parameters.Aux.AuxDelay));
            AddManagedAsset(new AssetInt(AssetAuxOn, true, true, 0, 2, 1, FormatEnum.Enum, "", Keys.Parameters.Aux.AuxOn));
            AddManagedAsset(new AssetInt(AssetAuxOff, true, true, 0, 2, 0, FormatEnum.Enum, "", Keys.Parameters.Aux.AuxOff));
            AddManagedAsset(new AssetInt(AssetAuxNull, true, true, 0, 2, 0, FormatEnum.Enum, "", Keys.Parameters.Aux.AuxNull));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new AuxiliaryParametersJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                AuxHigh = AuxHigh.Value,
                AuxLow = AuxLow.Value,
                AuxHys = AuxHys.Value,
                AuxDelay = AuxDelay.Value,
                AuxOn = AuxOn.Value,
                AuxOff = AuxOff.Value,
                AuxNull = AuxNull.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Newtonsoft leaves a property at 0 or 0.0 when its key is missing from the content,
            // and that default is pushed into the asset like any other value; content that is the
            // JSON literal null makes js null and the next line throw.
            AuxiliaryParametersJSon js = JsonConvert.DeserializeObject<AuxiliaryParametersJSon>(info.SerializedContent);

            AuxHigh.UpdateLiveData(js.AuxHigh);
            AuxLow.UpdateLiveData(js.AuxLow);
            AuxHys.UpdateLiveData(js.AuxHys);
            AuxDelay.UpdateLiveData(js.AuxDelay);
            AuxOn.UpdateLiveData(js.AuxOn);
            AuxOff.UpdateLiveData(js.AuxOff);
            AuxNull.UpdateLiveData(js.AuxNull);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // With customDesc "Zone1" the tags are "Zone1AuxHigh", "Zone1AuxLow" and so on; an
            // empty prefix leaves the bare asset names.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetAuxHigh, AuxHigh),
                new TagJsonInfo(customDesc + AssetAuxLow, AuxLow),
                new TagJsonInfo(customDesc + AssetAuxHys, AuxHys),
                new TagJsonInfo(customDesc + AssetAuxDelay, AuxDelay),
                new TagJsonInfo(customDesc + AssetAuxOn, AuxOn),
                new TagJsonInfo(customDesc + AssetAuxOff, AuxOff),
                new TagJsonInfo(customDesc + AssetAuxNull, AuxNull)
            };
        }
    }

    /// <summary>
    /// Json of the auxiliary parameters; the keys are the register tags of the gateways.
    /// </summary>
    public class AuxiliaryParametersJSon : JSonParameter
    {
        public AuxiliaryParametersJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The attribute names are the JSON keys and must be unique within this class; "hy" also
        /// appears in ControlParametersJSon without clashing, since each class is read on its own.
        /// </summary>
        [JsonProperty("hi")] public double AuxHigh { get; set; }
        [JsonProperty("lo")] public double AuxLow { get; set; }
        [JsonProperty("hy")] public double AuxHys { get; set; }
        [JsonProperty("de")] public int AuxDelay { get; set; }
        [JsonProperty("ahi")] public int AuxOn { get; set; }
        [JsonProperty("alo")] public int AuxOff { get; set; }
        [JsonProperty("anu")] public int AuxNull { get; set; }
    }
}
