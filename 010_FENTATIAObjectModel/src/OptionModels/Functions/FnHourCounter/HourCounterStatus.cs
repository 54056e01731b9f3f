/*
 * Holds the hour counter's status as five managed assets and moves them to and from the
 * controller's JSON. The constructor registers the assets under the Asset* names, and the
 * properties fetch them again by the same names and cast them with as, so an asset registered
 * under a name with another type reads as null. Incoming content is parsed into
 * HourCounterStatusJson and pushed into the assets as live data. Outgoing JSON and the tag list
 * are both built from the current asset values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter
{
    /// <summary>
    /// Live, read-only status of the hour counter: state, flags, lamp, the counted time in the chosen unit and in seconds.
    /// </summary>
    public class HourCounterStatus : FunctionOptionBase
    {
        /// <summary>
        /// Each name is used three times: to register the asset, to fetch it back and as the tag
        /// name in OnGetTagInfo, so renaming one also changes the published tag.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetLamp = "Lamp";
        public const string AssetValue = "Value";
        public const string AssetValueSec = "ValueSec";

        /// <summary>
        /// Looked up on every access, not cached; because of the as cast, an asset of another type
        /// gives null rather than an exception.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt Lamp => GetManagedAsset(AssetLamp) as AssetInt;
        public AssetDouble Value => GetManagedAsset(AssetValue) as AssetDouble;
        public AssetInt ValueSec => GetManagedAsset(AssetValueSec) as AssetInt;

        public HourCounterStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetLamp, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.HourCounter.Status.Lamp));
            // Value is a double shown with format Dp3, while ValueSec is an int whose bound
            // 2147483647 equals int.MaxValue, the largest count an int can hold.
            AddManagedAsset(new AssetDouble(AssetValue, false, false, 0, 999999999999999, 0, FormatEnum.Dp3, "", Localization.Keys.Function.HourCounter.Status.Value));
            AddManagedAsset(new AssetInt(AssetValueSec, false, false, 0, 2147483647, 0, FormatEnum.Int, "", Localization.Keys.Function.HourCounter.Status.ValueSec));
        }

        /// <summary>
        /// Builds the outgoing JSON: the option's identity (system name, owner id, parameter id)
        /// plus the current value of each asset under its short key.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new HourCounterStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Lamp = Lamp.Value,
                Value = Value.Value,
                ValueSec = ValueSec.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its property at 0, and that 0 is then passed
            // on to the asset.
            HourCounterStatusJson st = JsonConvert.DeserializeObject<HourCounterStatusJson>(info.SerializedContent);

            // UpdateLiveData is used here rather than assigning Value, unlike
            // IntruderMainDiagOptions, which overwrites its configured values.
            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            Lamp.UpdateLiveData(st.Lamp);
            Value.UpdateLiveData(st.Value);
            ValueSec.UpdateLiveData(st.ValueSec);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // One tag per asset, named by the same constants, in the order the assets are
            // registered.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetLamp, Lamp),
                new TagJsonInfo(AssetValue, Value),
                new TagJsonInfo(AssetValueSec, ValueSec),
            };
        }
    }

    /// <summary>
    /// Json of HourCounterStatus: the controller's short keys.
    /// </summary>
    public class HourCounterStatusJson : JSonParameter
    {
        public HourCounterStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These short keys form the wire format: renaming the C# property keeps the key, but
        /// editing the attribute breaks the match with the controller's data.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("l")]
        public int Lamp { get; set; }

        [JsonProperty("v")]
        public double Value { get; set; }

        [JsonProperty("sec")]
        public int ValueSec { get; set; }
    }
}
