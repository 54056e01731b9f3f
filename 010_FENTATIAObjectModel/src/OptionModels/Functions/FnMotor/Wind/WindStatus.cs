/*
 * Holds the live wind-control status as non-persistent, non-copyable assets: state, measured wind,
 * low and high set points, each wind value with its Inv flag, and a delay and current interval.
 * OnGetSerializedParameter sends the doubles as one-decimal invariant strings.
 * OnUpdateFromSerializedObject parses them back with OptionHelper.DoubleFromString and pushes
 * every field as live data. OnGetTagInfo exposes five of the nine assets under fixed tag names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Assets;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind
{
    /// <summary>
    /// Elaborazione dello stato attuale di lavoro della funzione di controllo del vento.
    /// </summary>
    
    public class WindStatus : FunctionOptionBase
    {
        /// <summary>
        /// Each constant is the name used both to register an asset and to look it up.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetWind = "Wind";
        public const string AssetWindInv = "WindInv";
        public const string AssetSpLow = "SpLow";
        public const string AssetSpLowInv = "SpLowInv";
        public const string AssetSpHigh = "SpHigh";
        public const string AssetSpHighInv = "SpHighInv";
        public const string AssetDelay = "Delay";
        /// <summary>
        /// This name ends in a space, so any lookup has to use this exact string to find the asset.
        /// </summary>
        public const string AssetCurrentInterval = "CurrentInterval ";

        /// <summary>
        /// The assets are resolved on each access and cast with as, giving null if the name or type
        /// does not match a registered asset.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetDouble Wind => GetManagedAsset(AssetWind) as AssetDouble;
        public AssetBool WindInv => GetManagedAsset(AssetWindInv) as AssetBool;
        public AssetDouble SpLow => GetManagedAsset(AssetSpLow) as AssetDouble;
        public AssetBool SpLowInv => GetManagedAsset(AssetSpLowInv) as AssetBool;
        public AssetDouble SpHigh => GetManagedAsset(AssetSpHigh) as AssetDouble;
        public AssetBool SpHighInv => GetManagedAsset(AssetSpHighInv) as AssetBool;
        public AssetInt Delay => GetManagedAsset(AssetDelay) as AssetInt;
        public AssetInt CurrentInterval => GetManagedAsset(AssetCurrentInterval) as AssetInt;

        public WindStatus(int id, int ownerId, string systemName, ILocalizationKey locKey) : base(id, ownerId,
            systemName, locKey)
        {
            // All assets here are built with false, false, which the tables and controls in these
            // files use for persistence and copying, so none of this status is stored or copied.
            AssetInt aState = new AssetInt(AssetState, false, false, 0, 0, 2, FormatEnum.Frozen,
                String.Empty, Keys.Function.Generic.Parameters.State);

            // Wind, SpLow and SpHigh share the bounds 0 and 20 and the "EngSpeMetSec" unit.
            AssetDouble aAct_wind = new AssetDouble(AssetWind, false, false, 0, 20,
                0, FormatEnum.WindSpeed, "EngSpeMetSec", Keys.Function.Motor.Status.Wind.Var);
            AssetBool aWindInv = new AssetBool(AssetWindInv, false, false, false, Keys.Function.Motor.Status.Wind.Var);

            AssetDouble aSpLow = new AssetDouble(AssetSpLow, false, false, 0, 20,
                0, FormatEnum.WindSpeed, "EngSpeMetSec", Keys.Function.Motor.Status.Control.SpLow);
            AssetBool aSpLowInv = new AssetBool(AssetSpLowInv, false, false, false, Keys.Function.Motor.Status.Control.SpLow);

            AssetDouble aSpHigh = new AssetDouble(AssetSpHigh, false, false, 0, 20,
                0, FormatEnum.WindSpeed, "EngSpeMetSec", Keys.Function.Motor.Status.Control.SpHigh);
            AssetBool aSpHighInv = new AssetBool(AssetSpHighInv, false, false, false, Keys.Function.Motor.Status.Control.SpHigh);

            // 60 * 60 * 24 - 1 is 86399, one second short of a full day.
            AssetInt aDelay = new AssetInt(AssetDelay, false, false, 0, 60 * 60 * 24 - 1, 0,
                FormatEnum.Frozen, "EngTimeSec", Keys.Function.Motor.Status.Control.Delay);

            AssetInt aCurrentInterval = new AssetInt(AssetCurrentInterval, false, false, 0, 0, 0,
                FormatEnum.Int, String.Empty, Keys.Function.Motor.Status.Control.CurrentInterval);

            // Registration must finish before any property above is read, because they resolve
            // through these registered assets.
            AddManagedAsset(aState);
            
            AddManagedAsset(aAct_wind);
            AddManagedAsset(aWindInv);

            AddManagedAsset(aSpLow);
            AddManagedAsset(aSpLowInv);
            
            AddManagedAsset(aSpHigh);
            AddManagedAsset(aSpHighInv);

            AddManagedAsset(aDelay);
            AddManagedAsset(aCurrentInterval);
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Each double is cut to one decimal with a dot before sending: a wind of 7.36 goes out
            // as "7.4", so precision beyond one decimal is lost in the round trip.
            return new WindStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,

                Wind = Wind.Value.ToString("0.#", CultureInfo.InvariantCulture),
                WindInv = WindInv.Value,

                SpLow = SpLow.Value.ToString("0.#", CultureInfo.InvariantCulture),
                SpLowInv = SpLowInv.Value,

                SpHigh = SpHigh.Value.ToString("0.#", CultureInfo.InvariantCulture),
                SpHighInv = SpHighInv.Value,

                Delay = Delay.Value,
                CurrentInterval = CurrentInterval.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // The JSON carries the doubles as strings, so they go through
            // OptionHelper.DoubleFromString rather than being read as numbers.
            WindStatusJSon ext = JsonConvert.DeserializeObject<WindStatusJSon>(info.SerializedContent);

            State.UpdateLiveData(ext.State);

            // Every field is applied through UpdateLiveData, matching the live, non-persistent
            // nature of these assets.
            this.Wind.UpdateLiveData(OptionHelper.DoubleFromString(ext.Wind));
            WindInv.UpdateLiveData(ext.WindInv);

            SpLow.UpdateLiveData(OptionHelper.DoubleFromString(ext.SpLow));
            SpLowInv.UpdateLiveData(ext.SpLowInv);

            SpHigh.UpdateLiveData(OptionHelper.DoubleFromString(ext.SpHigh));
            SpHighInv.UpdateLiveData(ext.SpHighInv);

            Delay.UpdateLiveData(ext.Delay);
            CurrentInterval.UpdateLiveData(ext.CurrentInterval);
        }

        /// <summary>
        /// Only state, wind, low, high and delay get tags; the Inv flags and CurrentInterval are
        /// not exposed.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            List<TagJsonInfo> result = new();
            // The first argument is the tag name, and the second is the asset that supplies its
            // value.
            result.Add(new TagJsonInfo("WindState", State));
            result.Add(new TagJsonInfo("WindValue", Wind));
            result.Add(new TagJsonInfo("WindLow", SpLow));
            result.Add(new TagJsonInfo("WindHigh", SpHigh));
            result.Add(new TagJsonInfo("WindDelayLive", Delay));
            return result;
        }
    }

    /// <summary>
    /// Rappresentazione del JSon dei dati di stato per il controllo del vento (funzione - motor).
    /// </summary>
    public class WindStatusJSon : JSonParameter
    {
        /// <summary>
        /// The constants feed the JsonProperty attributes below, so each key is written once and
        /// the attribute and the constant cannot drift apart.
        /// </summary>
        public const string FieldState = "s";
        public const string FieldWind = "w";
        public const string FieldWindInv = "wi";
        public const string FieldSpLow = "sl";
        public const string FieldSpLowInv = "sli";
        public const string FieldSpHigh = "sh";
        public const string FieldSpHighInv = "shi";
        public const string FieldDelay = "d";
        public const string FieldCurrentInterval = "i";

        public WindStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty(FieldState)]
        public int State { get; set; }

        [JsonProperty(FieldWind)]
        public string Wind { get; set; }

        [JsonProperty(FieldWindInv)]
        public bool WindInv { get; set; }

        [JsonProperty(FieldSpLow)]
        public string SpLow { get; set; }

        [JsonProperty(FieldSpLowInv)]
        public bool SpLowInv { get; set; }

        [JsonProperty(FieldSpHigh)]
        public string SpHigh { get; set; }

        [JsonProperty(FieldSpHighInv)]
        public bool SpHighInv { get; set; }

        [JsonProperty(FieldDelay)]
        public int Delay { get; set; }

        [JsonProperty(FieldCurrentInterval)]
        public int CurrentInterval { get; set; }
    }
}
