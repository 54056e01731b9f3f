/*
 * Mirrors the nine live values of one car heating function as managed assets and moves them to and
 * from CarHeatingStatusJSon, whose short property names form the message keys.
 * OnUpdateFromSerializedObject parses an incoming message and refreshes every asset with
 * UpdateLiveData. OnGetSerializedParameter builds the message back from the assets' current
 * values. OnGetTagInfo lists the same nine assets as tags under a caller-supplied prefix. Each
 * getter finds its asset by the constant the constructor registered it with, so constants,
 * registrations and getters must stay in step.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.CarHeating;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating
{
    /// <summary>
    /// Live status of the car heating: state, flags, outdoor temperature with its invalid mark, the
    /// time the car is next needed, the heating advance the algorithm computed and the comparator,
    /// manual and disable timers running. Read-only, read from the controller with the register tags.
    /// </summary>
    public class CarHeatingStatus : FunctionOptionBase
    {
        /// <summary>
        /// These constants also form the tag suffixes; for example customDesc "Car1." plus
        /// AssetState gives the tag "Car1.State".
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTemperature = "Temperature";
        public const string AssetTemperatureInv = "TemperatureInv";
        public const string AssetNextReadyTime = "NextReadyTime";
        public const string AssetAdvanceTimeAlgorithm = "AdvanceTimeAlgorithm";
        public const string AssetTimerComparator = "TimerComparator";
        public const string AssetTimerManual = "TimerManual";
        public const string AssetTimerDisable = "TimerDisable";

        /// <summary>
        /// Getters cast with as, so an asset registered under this name with another type gives
        /// null rather than an exception.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetDouble Temperature => GetManagedAsset(AssetTemperature) as AssetDouble;
        public AssetBool TemperatureInv => GetManagedAsset(AssetTemperatureInv) as AssetBool;
        public AssetInt NextReadyTime => GetManagedAsset(AssetNextReadyTime) as AssetInt;
        public AssetInt AdvanceTimeAlgorithm => GetManagedAsset(AssetAdvanceTimeAlgorithm) as AssetInt;
        public AssetInt TimerComparator => GetManagedAsset(AssetTimerComparator) as AssetInt;
        public AssetInt TimerManual => GetManagedAsset(AssetTimerManual) as AssetInt;
        public AssetInt TimerDisable => GetManagedAsset(AssetTimerDisable) as AssetInt;

        public CarHeatingStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State uses the 0 to 0 range with no format, while Flags is shown in Hexadecimal.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Temperature is held from -50 to 100 with one decimal, wider than the -40 to 40 the
            // car heating temperature options allow.
            AddManagedAsset(new AssetDouble(AssetTemperature, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.Temperature));
            AddManagedAsset(new AssetBool(AssetTemperatureInv, false, false, false, Keys.Status.Temperature));
            // NextReadyTime is shown in Epoch format over 0 to int.MaxValue.
            AddManagedAsset(new AssetInt(AssetNextReadyTime, false, false, 0, int.MaxValue, 0, FormatEnum.Epoch, "", Keys.Status.NextReadyTime));
            // The algorithm's advance and the three running timers below are all seconds from 0 to
            // 86399.
            AddManagedAsset(new AssetInt(AssetAdvanceTimeAlgorithm, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.AdvanceTimeAlgorithm));
            AddManagedAsset(new AssetInt(AssetTimerComparator, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.TimerComparator));
            AddManagedAsset(new AssetInt(AssetTimerManual, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.TimerManual));
            AddManagedAsset(new AssetInt(AssetTimerDisable, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.TimerDisable));
        }

        /// <summary>
        /// Copies each asset's current value into a new CarHeatingStatusJSon with this option's
        /// identifiers. For example, State 1 and Flags 0x201 serialize as "s":1 and "f":513.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new CarHeatingStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Temperature = Temperature.Value,
                TemperatureInv = TemperatureInv.Value,
                NextReadyTime = NextReadyTime.Value,
                AdvanceTimeAlgorithm = AdvanceTimeAlgorithm.Value,
                TimerComparator = TimerComparator.Value,
                TimerManual = TimerManual.Value,
                TimerDisable = TimerDisable.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Keys missing from the content leave their properties at 0, 0.0 or false, and those
            // defaults are written into the assets. The JSON literal null yields a null js, so the
            // next line throws NullReferenceException.
            CarHeatingStatusJSon js = JsonConvert.DeserializeObject<CarHeatingStatusJSon>(info.SerializedContent);

            // Assets are updated one by one in declaration order; if a call throws partway, the
            // assets before it keep their new values.
            State.UpdateLiveData(js.State);
            Flags.UpdateLiveData(js.Flags);
            Temperature.UpdateLiveData(js.Temperature);
            TemperatureInv.UpdateLiveData(js.TemperatureInv);
            NextReadyTime.UpdateLiveData(js.NextReadyTime);
            AdvanceTimeAlgorithm.UpdateLiveData(js.AdvanceTimeAlgorithm);
            TimerComparator.UpdateLiveData(js.TimerComparator);
            TimerManual.UpdateLiveData(js.TimerManual);
            TimerDisable.UpdateLiveData(js.TimerDisable);
        }

        /// <summary>
        /// Unlike the calendar and comparator status, tag names here get customDesc in front. A
        /// null or empty customDesc gives the bare asset names.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetState, State),
                new TagJsonInfo(customDesc + AssetFlags, Flags),
                new TagJsonInfo(customDesc + AssetTemperature, Temperature),
                new TagJsonInfo(customDesc + AssetTemperatureInv, TemperatureInv),
                new TagJsonInfo(customDesc + AssetNextReadyTime, NextReadyTime),
                new TagJsonInfo(customDesc + AssetAdvanceTimeAlgorithm, AdvanceTimeAlgorithm),
                new TagJsonInfo(customDesc + AssetTimerComparator, TimerComparator),
                new TagJsonInfo(customDesc + AssetTimerManual, TimerManual),
                new TagJsonInfo(customDesc + AssetTimerDisable, TimerDisable)
            };
        }
    }

    /// <summary>
    /// Json of the car heating status; the keys are the register tags of the gateways.
    /// </summary>
    public class CarHeatingStatusJSon : JSonParameter
    {
        /// <summary>
        /// The identifiers pass straight to the JSonParameter base.
        /// </summary>
        public CarHeatingStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Keys: s state, f flags, t temperature, ti its invalid mark, nt next ready time, at the
        /// algorithm advance, and tc, tm and td the comparator, manual and disable timers.
        /// </summary>
        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("f")] public int Flags { get; set; }
        [JsonProperty("t")] public double Temperature { get; set; }
        [JsonProperty("ti")] public bool TemperatureInv { get; set; }
        [JsonProperty("nt")] public int NextReadyTime { get; set; }
        [JsonProperty("at")] public int AdvanceTimeAlgorithm { get; set; }
        [JsonProperty("tc")] public int TimerComparator { get; set; }
        [JsonProperty("tm")] public int TimerManual { get; set; }
        [JsonProperty("td")] public int TimerDisable { get; set; }
    }
}
