/*
 * Holds the system function's live status as nine typed assets and moves it between those assets
 * and a compact JSON object. The constructor registers each asset under its name constant, and
 * every property looks it up again by that name, so the name and the type must agree in both
 * places. Content from the controller is deserialized into SystemStatusJson and passed into the
 * assets with UpdateLiveData. The reverse path copies each asset's current value into a new
 * SystemStatusJson. OnGetTagInfo pairs the same names with the assets for tag lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSystem
{
    /// <summary>
    /// Live, read-only status of the system function: state, the diagnostic flags, the time left
    /// of the Modbus timeouts and the controller's four short load indices.
    /// </summary>
    public class SystemStatus : FunctionOptionBase
    {
        /// <summary>
        /// The constructor registers the assets under these names, the getters look them up by
        /// them, and OnGetTagInfo uses them as tag names, so renaming one changes all three.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTimeoutModbusRtu1 = "TimeoutModbusRtu1";
        public const string AssetTimeoutModbusRtu2 = "TimeoutModbusRtu2";
        public const string AssetTimeoutModbusTcp = "TimeoutModbusTcp";
        public const string AssetIndexShort1 = "IndexShort1";
        public const string AssetIndexShort2 = "IndexShort2";
        public const string AssetIndexShort3 = "IndexShort3";
        public const string AssetIndexShort4 = "IndexShort4";

        /// <summary>
        /// Each access is a fresh lookup cast with as, so a missing asset, or one of another type,
        /// gives null here rather than an exception.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt TimeoutModbusRtu1 => GetManagedAsset(AssetTimeoutModbusRtu1) as AssetInt;
        public AssetInt TimeoutModbusRtu2 => GetManagedAsset(AssetTimeoutModbusRtu2) as AssetInt;
        public AssetInt TimeoutModbusTcp => GetManagedAsset(AssetTimeoutModbusTcp) as AssetInt;
        public AssetDouble IndexShort1 => GetManagedAsset(AssetIndexShort1) as AssetDouble;
        public AssetDouble IndexShort2 => GetManagedAsset(AssetIndexShort2) as AssetDouble;
        public AssetDouble IndexShort3 => GetManagedAsset(AssetIndexShort3) as AssetDouble;
        public AssetDouble IndexShort4 => GetManagedAsset(AssetIndexShort4) as AssetDouble;

        public SystemStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // All nine assets pass false for both flags, as in the other status classes, whereas
            // AlgorithmParameters passes true. State and Flags both show in hex.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // The timeouts run from -1 to 86399, one second short of a day (24 × 3600 − 1), and
            // start at -1, so they read -1 until the first update.
            AddManagedAsset(new AssetInt(AssetTimeoutModbusRtu1, false, false, -1, 86399, -1, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.System.Parameters.TimeoutModbusRtu1));
            AddManagedAsset(new AssetInt(AssetTimeoutModbusRtu2, false, false, -1, 86399, -1, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.System.Parameters.TimeoutModbusRtu2));
            AddManagedAsset(new AssetInt(AssetTimeoutModbusTcp, false, false, -1, 86399, -1, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.System.Parameters.TimeoutModbusTcp));
            AddManagedAsset(new AssetDouble(AssetIndexShort1, false, false, 0, 0, 0, FormatEnum.Dp2, "", Localization.Keys.Function.System.Parameters.IndexShort1));
            AddManagedAsset(new AssetDouble(AssetIndexShort2, false, false, 0, 0, 0, FormatEnum.Dp2, "", Localization.Keys.Function.System.Parameters.IndexShort2));
            AddManagedAsset(new AssetDouble(AssetIndexShort3, false, false, 0, 0, 0, FormatEnum.Dp2, "", Localization.Keys.Function.System.Parameters.IndexShort3));
            AddManagedAsset(new AssetDouble(AssetIndexShort4, false, false, 0, 0, 0, FormatEnum.Dp2, "", Localization.Keys.Function.System.Parameters.IndexShort4));
        }

        // The load indices as the detail panels show them.
        public string GetIndex1() => AssetHelper.GetFormattedValue(IndexShort1);
        /// <summary>
        /// Index n reads IndexShort n. Each call fetches and formats the asset anew, so the text
        /// follows the latest live update.
        /// </summary>
        public string GetIndex2() => AssetHelper.GetFormattedValue(IndexShort2);
        public string GetIndex3() => AssetHelper.GetFormattedValue(IndexShort3);
        public string GetIndex4() => AssetHelper.GetFormattedValue(IndexShort4);

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Copies each asset's current Value into a new SystemStatusJson, identified by the
            // system name, the owner id and the parameter id. The JsonProperty names keep the
            // output to short keys such as "s" and "t1".
            return new SystemStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                TimeoutModbusRtu1 = TimeoutModbusRtu1.Value,
                TimeoutModbusRtu2 = TimeoutModbusRtu2.Value,
                TimeoutModbusTcp = TimeoutModbusTcp.Value,
                IndexShort1 = IndexShort1.Value,
                IndexShort2 = IndexShort2.Value,
                IndexShort3 = IndexShort3.Value,
                IndexShort4 = IndexShort4.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key absent from the content leaves its property at 0, and that 0 is still passed
            // to UpdateLiveData below.
            SystemStatusJson st = JsonConvert.DeserializeObject<SystemStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            TimeoutModbusRtu1.UpdateLiveData(st.TimeoutModbusRtu1);
            TimeoutModbusRtu2.UpdateLiveData(st.TimeoutModbusRtu2);
            TimeoutModbusTcp.UpdateLiveData(st.TimeoutModbusTcp);
            IndexShort1.UpdateLiveData(st.IndexShort1);
            IndexShort2.UpdateLiveData(st.IndexShort2);
            IndexShort3.UpdateLiveData(st.IndexShort3);
            IndexShort4.UpdateLiveData(st.IndexShort4);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Tag names here are the bare asset names, such as "TimeoutModbusTcp", with no prefix;
            // the temperature system options put customDesc in front instead.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetTimeoutModbusRtu1, TimeoutModbusRtu1),
                new TagJsonInfo(AssetTimeoutModbusRtu2, TimeoutModbusRtu2),
                new TagJsonInfo(AssetTimeoutModbusTcp, TimeoutModbusTcp),
                new TagJsonInfo(AssetIndexShort1, IndexShort1),
                new TagJsonInfo(AssetIndexShort2, IndexShort2),
                new TagJsonInfo(AssetIndexShort3, IndexShort3),
                new TagJsonInfo(AssetIndexShort4, IndexShort4),
            };
        }
    }

    /// <summary>
    /// Json of SystemStatus: the controller's short keys.
    /// </summary>
    public class SystemStatusJson : JSonParameter
    {
        /// <summary>
        /// The three identity values go straight to JSonParameter. The nine data properties start
        /// at 0 and are set afterwards, by the object initializer or by the deserializer.
        /// </summary>
        public SystemStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// State and Flags use "s" and "f", the same keys as TemperatureSystemStatusJSon.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        // The keys of the timeouts and load indices are chosen: no file names them.
        [JsonProperty("t1")]
        public int TimeoutModbusRtu1 { get; set; }

        [JsonProperty("t2")]
        public int TimeoutModbusRtu2 { get; set; }

        [JsonProperty("tt")]
        public int TimeoutModbusTcp { get; set; }

        /// <summary>
        /// The four indices are doubles, matching the AssetDouble properties they are copied to and
        /// from.
        /// </summary>
        [JsonProperty("i1")]
        public double IndexShort1 { get; set; }

        [JsonProperty("i2")]
        public double IndexShort2 { get; set; }

        [JsonProperty("i3")]
        public double IndexShort3 { get; set; }

        [JsonProperty("i4")]
        public double IndexShort4 { get; set; }
    }
}
