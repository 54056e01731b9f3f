/*
 * Mirrors a motor function's live rain automation readings as four assets that are filled from
 * controller data. OnUpdateFromSerializedObject parses a RainStatusJSon and writes each value into
 * its asset, and OnGetSerializedParameter builds the same shape back from the assets. OnGetTagInfo
 * pairs each asset with the fixed tag name it is read under. The asset names, the JSON keys and
 * the tag names are three separate sets of strings, and each must stay consistent on its own.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor
{
    /// <summary>
    /// Live status of the motor's rain automation: its state, the rain input and the on and off
    /// delays running. Read-only, read from the controller with the register tags of the gateways.
    /// </summary>
    public class RainStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names are used only by the constructor and the properties. The tag names in
        /// OnGetTagInfo are written out separately and do not follow from them.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetRain = "Rain";
        public const string AssetDelayOn = "DelayOn";
        public const string AssetDelayOff = "DelayOff";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetBool Rain => GetManagedAsset(AssetRain) as AssetBool;
        public AssetInt DelayOn => GetManagedAsset(AssetDelayOn) as AssetInt;
        public AssetInt DelayOff => GetManagedAsset(AssetDelayOff) as AssetInt;

        public RainStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Unlike RainControl's settings, every asset here passes false for both flags, which
            // matches the read-only role given in the summary.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Frozen, String.Empty, Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetBool(AssetRain, false, false, false, Keys.Function.Motor.Status.Rain.Var));
            // 60 * 60 * 24 - 1 evaluates to 86399 seconds, one second short of a full day, which
            // is the same figure the sequence timers use.
            AddManagedAsset(new AssetInt(AssetDelayOn, false, false, 0, 60 * 60 * 24 - 1, 0, FormatEnum.Frozen, "EngTimeSec", Keys.Function.Motor.Status.Control.DelayOn));
            AddManagedAsset(new AssetInt(AssetDelayOff, false, false, 0, 60 * 60 * 24 - 1, 0, FormatEnum.Frozen, "EngTimeSec", Keys.Function.Motor.Status.Control.DelayOff));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new RainStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Rain = Rain.Value,
                DelayOn = DelayOn.Value,
                DelayOff = DelayOff.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its property at 0 or false, and that default
            // is pushed into the asset like any other value.
            RainStatusJSon ext = JsonConvert.DeserializeObject<RainStatusJSon>(info.SerializedContent);

            State.UpdateLiveData(ext.State);
            Rain.UpdateLiveData(ext.Rain);
            DelayOn.UpdateLiveData(ext.DelayOn);
            DelayOff.UpdateLiveData(ext.DelayOff);
        }

        /// <summary>
        /// customDesc is ignored, so each of the four assets is always reported under the same
        /// fixed tag, whatever the caller passes.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo("RainState", State),
                new TagJsonInfo("RainValue", Rain),
                new TagJsonInfo("RainDelayOnLive", DelayOn),
                new TagJsonInfo("RainDelayOffLive", DelayOff)
            };
        }
    }

    /// <summary>
    /// Json of the rain automation status; the keys are the register tags of the gateways.
    /// </summary>
    public class RainStatusJSon : JSonParameter
    {
        public RainStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// "dOn" and "dOff" match RainControlJSon's keys, but the two classes are separate types
        /// and never read each other's content.
        /// </summary>
        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("r")] public bool Rain { get; set; }
        [JsonProperty("dOn")] public int DelayOn { get; set; }
        [JsonProperty("dOff")] public int DelayOff { get; set; }
    }
}
