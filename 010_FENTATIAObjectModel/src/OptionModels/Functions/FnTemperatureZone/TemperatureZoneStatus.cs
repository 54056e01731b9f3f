/*
 * Holds the live, read-only measurements of a temperature zone as named assets and moves them
 * between those assets, a short-key JSON object and tag descriptors. The constructor registers
 * every asset under its constant name, and the typed properties fetch them back by that name on
 * each access. Serialization copies current values into TemperatureZoneStatusJSon. Deserialization
 * parses the controller's JSON and pushes each value in as live data. The tag list pairs each
 * asset with a prefixed tag name. A new field therefore needs a constant, an asset, a property, a
 * JSON key and a tag entry, kept in the same order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Live status of a temperature zone: state, flags, room and outdoor temperatures, humidity and
    /// CO2 with their invalid marks, and the disable time left. Read-only, read from the controller
    /// with the register tags of the gateways.
    /// </summary>
    public class TemperatureZoneStatus : FunctionOptionBase
    {
        /// <summary>
        /// The constructor, the properties and the tag names all key on these strings, so each must
        /// stay unique within this option.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTroom = "Troom";
        public const string AssetTroomInv = "TroomInv";
        public const string AssetToutdoor = "Toutdoor";
        public const string AssetToutdoorInv = "ToutdoorInv";
        public const string AssetHumidity = "Humidity";
        public const string AssetHumidityInv = "HumidityInv";
        public const string AssetCo2 = "Co2";
        public const string AssetCo2Inv = "Co2Inv";
        public const string AssetTimerDisableLive = "TimerDisableLive";

        /// <summary>
        /// Each property looks its asset up on every access and casts with as. If the name is not
        /// registered, or is registered with another asset type, the property yields null, and the
        /// next Value or UpdateLiveData call on it throws.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetDouble Troom => GetManagedAsset(AssetTroom) as AssetDouble;
        public AssetBool TroomInv => GetManagedAsset(AssetTroomInv) as AssetBool;
        public AssetDouble Toutdoor => GetManagedAsset(AssetToutdoor) as AssetDouble;
        public AssetBool ToutdoorInv => GetManagedAsset(AssetToutdoorInv) as AssetBool;
        public AssetDouble Humidity => GetManagedAsset(AssetHumidity) as AssetDouble;
        public AssetBool HumidityInv => GetManagedAsset(AssetHumidityInv) as AssetBool;
        public AssetInt Co2 => GetManagedAsset(AssetCo2) as AssetInt;
        public AssetBool Co2Inv => GetManagedAsset(AssetCo2Inv) as AssetBool;
        public AssetInt TimerDisableLive => GetManagedAsset(AssetTimerDisableLive) as AssetInt;

        /// <summary>
        /// Every asset passes false for both flags. Temperatures take -50 to 100 with one decimal,
        /// humidity 0 to 100, CO2 0 to 10000, and the disable time 0 to 86399 seconds, which is
        /// 23:59:59.
        /// </summary>
        public TemperatureZoneStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State is shown unformatted and Flags in hexadecimal, both with the generic labels
            // shared by other functions.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetDouble(AssetTroom, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.Troom));
            // Each invalid mark reuses the localization key of the value it qualifies, so the
            // value and its mark share one label.
            AddManagedAsset(new AssetBool(AssetTroomInv, false, false, false, Keys.Status.Troom));
            AddManagedAsset(new AssetDouble(AssetToutdoor, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.Toutdoor));
            AddManagedAsset(new AssetBool(AssetToutdoorInv, false, false, false, Keys.Status.Toutdoor));
            AddManagedAsset(new AssetDouble(AssetHumidity, false, false, 0, 100, 0, FormatEnum.Dp1, "EngPer", Keys.Status.Humidity));
            AddManagedAsset(new AssetBool(AssetHumidityInv, false, false, false, Keys.Status.Humidity));
            AddManagedAsset(new AssetInt(AssetCo2, false, false, 0, 10000, 0, FormatEnum.Integer, "EngPpm", Keys.Status.Co2));
            AddManagedAsset(new AssetBool(AssetCo2Inv, false, false, false, Keys.Status.Co2));
            AddManagedAsset(new AssetInt(AssetTimerDisableLive, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.TimerDisableLive));
        }

        /// <summary>
        /// Creates a fresh JSON object on every call from the assets' current values, identified by
        /// system name, owner id and ParameterId. Nothing is cached, so the result always reflects
        /// the latest live data.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new TemperatureZoneStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Troom = Troom.Value,
                TroomInv = TroomInv.Value,
                Toutdoor = Toutdoor.Value,
                ToutdoorInv = ToutdoorInv.Value,
                Humidity = Humidity.Value,
                HumidityInv = HumidityInv.Value,
                Co2 = Co2.Value,
                Co2Inv = Co2Inv.Value,
                TimerDisableLive = TimerDisableLive.Value
            };
        }

        /// <summary>
        /// Parses the whole payload once, then writes all eleven values. With Newtonsoft, a key
        /// absent from the payload leaves its property at 0 or false, and that default is written
        /// as live data like any received value.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            TemperatureZoneStatusJSon js = JsonConvert.DeserializeObject<TemperatureZoneStatusJSon>(info.SerializedContent);

            State.UpdateLiveData(js.State);
            Flags.UpdateLiveData(js.Flags);
            Troom.UpdateLiveData(js.Troom);
            TroomInv.UpdateLiveData(js.TroomInv);
            Toutdoor.UpdateLiveData(js.Toutdoor);
            ToutdoorInv.UpdateLiveData(js.ToutdoorInv);
            Humidity.UpdateLiveData(js.Humidity);
            HumidityInv.UpdateLiveData(js.HumidityInv);
            Co2.UpdateLiveData(js.Co2);
            Co2Inv.UpdateLiveData(js.Co2Inv);
            TimerDisableLive.UpdateLiveData(js.TimerDisableLive);
        }

        /// <summary>
        /// Each tag name is customDesc followed by the asset name; with the prefix "Zone1." the
        /// room temperature tag becomes "Zone1.Troom". The entries follow the same order as the
        /// JSON fields.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetState, State),
                new TagJsonInfo(customDesc + AssetFlags, Flags),
                new TagJsonInfo(customDesc + AssetTroom, Troom),
                new TagJsonInfo(customDesc + AssetTroomInv, TroomInv),
                new TagJsonInfo(customDesc + AssetToutdoor, Toutdoor),
                new TagJsonInfo(customDesc + AssetToutdoorInv, ToutdoorInv),
                new TagJsonInfo(customDesc + AssetHumidity, Humidity),
                new TagJsonInfo(customDesc + AssetHumidityInv, HumidityInv),
                new TagJsonInfo(customDesc + AssetCo2, Co2),
                new TagJsonInfo(customDesc + AssetCo2Inv, Co2Inv),
                new TagJsonInfo(customDesc + AssetTimerDisableLive, TimerDisableLive)
            };
        }
    }

    /// <summary>
    /// Json of the zone status; the keys are the register tags of the gateways.
    /// </summary>
    public class TemperatureZoneStatusJSon : JSonParameter
    {
        /// <summary>
        /// Only the identity goes through the constructor; the measurement properties are set by
        /// the object initializer when sending, or by Newtonsoft when receiving.
        /// </summary>
        public TemperatureZoneStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The wire keys are s for state, f for flags, tr and to for room and outdoor temperature,
        /// h for humidity, c for CO2 and td for time left; a trailing i marks the matching invalid
        /// flag. Changing an attribute string changes the wire format, but renaming a property does
        /// not.
        /// </summary>
        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("f")] public int Flags { get; set; }
        [JsonProperty("tr")] public double Troom { get; set; }
        [JsonProperty("tri")] public bool TroomInv { get; set; }
        [JsonProperty("to")] public double Toutdoor { get; set; }
        [JsonProperty("toi")] public bool ToutdoorInv { get; set; }
        [JsonProperty("h")] public double Humidity { get; set; }
        [JsonProperty("hi")] public bool HumidityInv { get; set; }
        [JsonProperty("c")] public int Co2 { get; set; }
        [JsonProperty("ci")] public bool Co2Inv { get; set; }
        [JsonProperty("td")] public int TimerDisableLive { get; set; }
    }
}
