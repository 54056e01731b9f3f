/*
 * Holds the comparator's requested settings as seven editable assets and exchanges them with the
 * controller through ComparatorActionJson. OnGetSerializedParameter copies the asset values into
 * the message. OnUpdateFromSerializedObject writes incoming values straight into each asset's
 * Value rather than through UpdateLiveData, which the status classes use. The typed properties
 * reach the assets by the same name constants the constructor registers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnComparator
{
    /// <summary>
    /// The action request of the comparator: the comparison mode with its references, hystereses and delays; sent to the controller with its short keys.
    /// </summary>
    public class ComparatorAction : FunctionOptionBase
    {
        /// <summary>
        /// Asset name constants shared by registration and the getters below; renaming one changes
        /// the name the asset is registered and found under.
        /// </summary>
        public const string AssetMode = "Mode";
        public const string AssetRefHigh = "RefHigh";
        public const string AssetRefHighHysPer = "RefHighHysPer";
        public const string AssetRefLow = "RefLow";
        public const string AssetRefLowHysPer = "RefLowHysPer";
        public const string AssetDelayOn = "DelayOn";
        public const string AssetDelayOff = "DelayOff";

        /// <summary>
        /// Getters cast with as, so an asset registered under this name with another type gives
        /// null.
        /// </summary>
        public AssetInt Mode => GetManagedAsset(AssetMode) as AssetInt;
        public AssetDouble RefHigh => GetManagedAsset(AssetRefHigh) as AssetDouble;
        public AssetDouble RefHighHysPer => GetManagedAsset(AssetRefHighHysPer) as AssetDouble;
        public AssetDouble RefLow => GetManagedAsset(AssetRefLow) as AssetDouble;
        public AssetDouble RefLowHysPer => GetManagedAsset(AssetRefLowHysPer) as AssetDouble;
        public AssetInt DelayOn => GetManagedAsset(AssetDelayOn) as AssetInt;
        public AssetInt DelayOff => GetManagedAsset(AssetDelayOff) as AssetInt;

        public ComparatorAction(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Unlike the status assets, these are created with both flags true. Mode takes 0 to 9,
            // defaulting to 0.
            AddManagedAsset(new AssetInt(AssetMode, true, true, 0, 9, 0, FormatEnum.Int, "", Localization.Keys.Function.Comparator.Parameters.Mode));
            // References span plus or minus 1e15 with three decimals and default to 0; the
            // hysteresis percentages below are held to 0 to 100.
            AddManagedAsset(new AssetDouble(AssetRefHigh, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Parameters.RefHigh));
            AddManagedAsset(new AssetDouble(AssetRefHighHysPer, true, true, 0, 100, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Parameters.RefHighHysPer));
            AddManagedAsset(new AssetDouble(AssetRefLow, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Parameters.RefLow));
            AddManagedAsset(new AssetDouble(AssetRefLowHysPer, true, true, 0, 100, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Parameters.RefLowHysPer));
            // Delays are seconds from 0 to 86399, one second short of a day.
            AddManagedAsset(new AssetInt(AssetDelayOn, true, true, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Comparator.Parameters.DelayOn));
            AddManagedAsset(new AssetInt(AssetDelayOff, true, true, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Comparator.Parameters.DelayOff));
        }

        /// <summary>
        /// Example: Mode 2, RefHigh 30 and DelayOn 60 serialize as "mo":2, "hi":30.0 and "on":60
        /// beside the other keys.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new ComparatorActionJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Mode = Mode.Value,
                RefHigh = RefHigh.Value,
                RefHighHysPer = RefHighHysPer.Value,
                RefLow = RefLow.Value,
                RefLowHysPer = RefLowHysPer.Value,
                DelayOn = DelayOn.Value,
                DelayOff = DelayOff.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Missing keys come back as 0, so a partial message sets the absent settings to 0
            // instead of leaving their earlier values. The JSON literal null makes st null and the
            // first assignment throws NullReferenceException.
            ComparatorActionJson st = JsonConvert.DeserializeObject<ComparatorActionJson>(info.SerializedContent);

            // Assignments follow declaration order; if one throws, the settings before it already
            // hold their new values.
            Mode.Value = st.Mode;
            RefHigh.Value = st.RefHigh;
            RefHighHysPer.Value = st.RefHighHysPer;
            RefLow.Value = st.RefLow;
            RefLowHysPer.Value = st.RefLowHysPer;
            DelayOn.Value = st.DelayOn;
            DelayOff.Value = st.DelayOff;
        }
    }

    /// <summary>
    /// Json of ComparatorAction: the controller's short keys.
    /// </summary>
    public class ComparatorActionJson : JSonParameter
    {
        public ComparatorActionJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Keys: mo mode, hi and lo the references, hiy and loy their hysteresis percentages, and
        /// on and off the delays.
        /// </summary>
        [JsonProperty("mo")]
        public int Mode { get; set; }

        [JsonProperty("hi")]
        public double RefHigh { get; set; }

        [JsonProperty("hiy")]
        public double RefHighHysPer { get; set; }

        [JsonProperty("lo")]
        public double RefLow { get; set; }

        [JsonProperty("loy")]
        public double RefLowHysPer { get; set; }

        [JsonProperty("on")]
        public int DelayOn { get; set; }

        [JsonProperty("off")]
        public int DelayOff { get; set; }
    }
}
