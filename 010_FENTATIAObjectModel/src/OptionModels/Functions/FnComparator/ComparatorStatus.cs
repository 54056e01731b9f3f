/*
 * Reflects the comparator's running state as fourteen read-only assets and converts them to and
 * from ComparatorStatusJson. Incoming messages are parsed and each field is pushed into its asset
 * with UpdateLiveData. Outgoing messages are built from the assets' current values. Besides the
 * mode, references, percentages and delays also found in ComparatorAction, it carries the state
 * and flags, the input value, the absolute hysteresis values, and the running delay counters
 * alongside the delays in use.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnComparator
{
    /// <summary>
    /// Live, read-only status of the comparator: state, flags, mode, running delays, the input value and the references in use.
    /// </summary>
    public class ComparatorStatus : FunctionOptionBase
    {
        /// <summary>
        /// Each constant is at once the registration name, the getter's lookup key and, in
        /// OnGetTagInfo, the tag name.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetMode = "Mode";
        public const string AssetDelayOnLive = "DelayOnLive";
        public const string AssetDelayOffLive = "DelayOffLive";
        public const string AssetInputValue = "InputValue";
        public const string AssetRefHigh = "RefHigh";
        public const string AssetRefHighHys = "RefHighHys";
        public const string AssetRefHighHysPer = "RefHighHysPer";
        public const string AssetRefLow = "RefLow";
        public const string AssetRefLowHys = "RefLowHys";
        public const string AssetRefLowHysPer = "RefLowHysPer";
        public const string AssetRefDelayOn = "RefDelayOn";
        public const string AssetRefDelayOff = "RefDelayOff";

        /// <summary>
        /// Getters cast with as, so a name registered with another asset type gives null rather
        /// than an exception.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt Mode => GetManagedAsset(AssetMode) as AssetInt;
        public AssetInt DelayOnLive => GetManagedAsset(AssetDelayOnLive) as AssetInt;
        public AssetInt DelayOffLive => GetManagedAsset(AssetDelayOffLive) as AssetInt;
        public AssetDouble InputValue => GetManagedAsset(AssetInputValue) as AssetDouble;
        public AssetDouble RefHigh => GetManagedAsset(AssetRefHigh) as AssetDouble;
        public AssetDouble RefHighHys => GetManagedAsset(AssetRefHighHys) as AssetDouble;
        public AssetDouble RefHighHysPer => GetManagedAsset(AssetRefHighHysPer) as AssetDouble;
        public AssetDouble RefLow => GetManagedAsset(AssetRefLow) as AssetDouble;
        public AssetDouble RefLowHys => GetManagedAsset(AssetRefLowHys) as AssetDouble;
        public AssetDouble RefLowHysPer => GetManagedAsset(AssetRefLowHysPer) as AssetDouble;
        public AssetInt RefDelayOn => GetManagedAsset(AssetRefDelayOn) as AssetInt;
        public AssetInt RefDelayOff => GetManagedAsset(AssetRefDelayOff) as AssetInt;

        public ComparatorStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags are shown in Hex over the 0 to 0 range, as in the calendar status.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Mode shares ComparatorAction's 0 to 9 range.
            AddManagedAsset(new AssetInt(AssetMode, false, false, 0, 9, 0, FormatEnum.Int, "", Localization.Keys.Function.Comparator.Status.Mode));
            // The running delays are seconds from 0 to 86399, the same bounds as RefDelayOn and
            // RefDelayOff below.
            AddManagedAsset(new AssetInt(AssetDelayOnLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Comparator.Status.DelayOnLive));
            AddManagedAsset(new AssetInt(AssetDelayOffLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Comparator.Status.DelayOffLive));
            // Input, references and absolute hysteresis share the plus or minus 1e15 range with
            // three decimals.
            AddManagedAsset(new AssetDouble(AssetInputValue, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Status.InputValue));
            AddManagedAsset(new AssetDouble(AssetRefHigh, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Status.RefHigh));
            AddManagedAsset(new AssetDouble(AssetRefHighHys, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Status.RefHighHys));
            // Only the two percentage assets are held to 0 to 100.
            AddManagedAsset(new AssetDouble(AssetRefHighHysPer, false, false, 0, 100, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Status.RefHighHysPer));
            AddManagedAsset(new AssetDouble(AssetRefLow, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Status.RefLow));
            AddManagedAsset(new AssetDouble(AssetRefLowHys, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Status.RefLowHys));
            AddManagedAsset(new AssetDouble(AssetRefLowHysPer, false, false, 0, 100, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Status.RefLowHysPer));
            AddManagedAsset(new AssetInt(AssetRefDelayOn, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Comparator.Status.RefDelayOn));
            AddManagedAsset(new AssetInt(AssetRefDelayOff, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Comparator.Status.RefDelayOff));
        }

        /// <summary>
        /// Carries all fourteen values with this option's identifiers. For example, InputValue 21.5
        /// and RefHigh 25 appear as "vi":21.5 and "rh":25.0.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new ComparatorStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Mode = Mode.Value,
                DelayOnLive = DelayOnLive.Value,
                DelayOffLive = DelayOffLive.Value,
                InputValue = InputValue.Value,
                RefHigh = RefHigh.Value,
                RefHighHys = RefHighHys.Value,
                RefHighHysPer = RefHighHysPer.Value,
                RefLow = RefLow.Value,
                RefLowHys = RefLowHys.Value,
                RefLowHysPer = RefLowHysPer.Value,
                RefDelayOn = RefDelayOn.Value,
                RefDelayOff = RefDelayOff.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its property at 0, and that 0 is pushed into
            // the asset. The JSON literal null makes st null and the first call below throws
            // NullReferenceException.
            ComparatorStatusJson st = JsonConvert.DeserializeObject<ComparatorStatusJson>(info.SerializedContent);

            // Updates run in declaration order; if one call throws, the assets before it keep
            // their new values and the rest keep their old ones.
            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            Mode.UpdateLiveData(st.Mode);
            DelayOnLive.UpdateLiveData(st.DelayOnLive);
            DelayOffLive.UpdateLiveData(st.DelayOffLive);
            InputValue.UpdateLiveData(st.InputValue);
            RefHigh.UpdateLiveData(st.RefHigh);
            RefHighHys.UpdateLiveData(st.RefHighHys);
            RefHighHysPer.UpdateLiveData(st.RefHighHysPer);
            RefLow.UpdateLiveData(st.RefLow);
            RefLowHys.UpdateLiveData(st.RefLowHys);
            RefLowHysPer.UpdateLiveData(st.RefLowHysPer);
            RefDelayOn.UpdateLiveData(st.RefDelayOn);
            RefDelayOff.UpdateLiveData(st.RefDelayOff);
        }

        /// <summary>
        /// customDesc is not applied here, unlike CarHeatingStatus, so every comparator lists the
        /// same fourteen bare tag names.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetMode, Mode),
                new TagJsonInfo(AssetDelayOnLive, DelayOnLive),
                new TagJsonInfo(AssetDelayOffLive, DelayOffLive),
                new TagJsonInfo(AssetInputValue, InputValue),
                new TagJsonInfo(AssetRefHigh, RefHigh),
                new TagJsonInfo(AssetRefHighHys, RefHighHys),
                new TagJsonInfo(AssetRefHighHysPer, RefHighHysPer),
                new TagJsonInfo(AssetRefLow, RefLow),
                new TagJsonInfo(AssetRefLowHys, RefLowHys),
                new TagJsonInfo(AssetRefLowHysPer, RefLowHysPer),
                new TagJsonInfo(AssetRefDelayOn, RefDelayOn),
                new TagJsonInfo(AssetRefDelayOff, RefDelayOff),
            };
        }
    }

    /// <summary>
    /// Json of ComparatorStatus: the controller's short keys.
    /// </summary>
    public class ComparatorStatusJson : JSonParameter
    {
        /// <summary>
        /// The identifiers pass straight to the JSonParameter base.
        /// </summary>
        public ComparatorStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Keys: s state, f flags, m mode, dn and df the running delays, vi the input, rh and rl
        /// the references, rhh and rlh their hysteresis, rhp and rlp the percentages, and rdn and
        /// rdf the delays in use.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("m")]
        public int Mode { get; set; }

        [JsonProperty("dn")]
        public int DelayOnLive { get; set; }

        [JsonProperty("df")]
        public int DelayOffLive { get; set; }

        [JsonProperty("vi")]
        public double InputValue { get; set; }

        [JsonProperty("rh")]
        public double RefHigh { get; set; }

        [JsonProperty("rhh")]
        public double RefHighHys { get; set; }

        [JsonProperty("rhp")]
        public double RefHighHysPer { get; set; }

        [JsonProperty("rl")]
        public double RefLow { get; set; }

        [JsonProperty("rlh")]
        public double RefLowHys { get; set; }

        [JsonProperty("rlp")]
        public double RefLowHysPer { get; set; }

        [JsonProperty("rdn")]
        public int RefDelayOn { get; set; }

        [JsonProperty("rdf")]
        public int RefDelayOff { get; set; }
    }
}
