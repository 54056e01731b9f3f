/*
 * Holds the live status of a timer-recycle function as four integer assets: state, flags, and the
 * live on and off times. The constructor registers each asset under a name constant, and the
 * properties fetch them back by that name. The same assets are copied to and from
 * TimerRecycleStatusJson for serialization and are listed as tag info. Because each getter uses an
 * as cast, it yields null if the stored asset is not an AssetInt.
 */
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle
{
    public class TimerRecycleStatus : FunctionOptionBase
    {

          /// <summary>
          /// Looks up the asset registered as AssetState; the same by-name lookup is used by the
          /// three properties below.
          /// </summary>
          public AssetInt State
        {
            get
            {
                return base.GetManagedAsset(AssetState) as AssetInt;
            }
        }

        public AssetInt Flags
        {
            get
            {
                return base.GetManagedAsset(AssetFlags) as AssetInt;
            }
        }

        public AssetInt TimerRecycleOn
        {
            get
            {
                return base.GetManagedAsset(AssetTimerRecycleOn) as AssetInt;
            }
        }

        public AssetInt TimerRecycleOff
        {
            get
            {
                return base.GetManagedAsset(AssetTimerRecycleOff) as AssetInt;
            }
        }

        public TimerRecycleStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The live on and off assets use 86399 as one bound, the same figure that
            // TimerRecycleOptionHelper passes for the configurable durations.
            AssetInt state = new AssetInt(AssetState, false, false, 0, 0, 1, FormatEnum.Hex, "", Keys.Function.Generic.Parameters.State);
            AssetInt flag = new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Keys.Function.Generic.Parameters.Flags);
            AssetInt okn = new AssetInt(AssetTimerRecycleOn, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Keys.Function.Timer.Recycle.State.TimerRecycleOnLive);
            AssetInt okf = new AssetInt(AssetTimerRecycleOff, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Keys.Function.Timer.Recycle.State.TimerRecycleOffLive);

            this.AddManagedAsset(state);
            this.AddManagedAsset(flag);
            this.AddManagedAsset(okn);
            this.AddManagedAsset(okf);
        }

        /// <summary>
        /// No extra setup is needed, because all assets are created in the constructor.
        /// </summary>
        protected override void OnInit()
        {

        }

        /// <summary>
        /// Copies each asset's current Value into the JSON object, under the short field names
        /// defined in TimerRecycleStatusJson.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            TimerRecycleStatusJson p = new TimerRecycleStatusJson(this.Identifier.SystemName, this.Identifier.OwnerId, this.ParameterId.Value);

            p.State = this.State.Value;
            p.Flags = this.Flags.Value;
            p.TimerRecycleOn = this.TimerRecycleOn.Value;
            p.TimerRecycleOff = this.TimerRecycleOff.Value;

            return p;
        }

        /// <summary>
        /// Invoked to update internal parameters not directly relevant to Base
        /// used during initial deserialization
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Each asset's live data is updated from the payload. Unlike FunctionOptionString,
            // this method never checks info.LiveDataStore and never calls LiveDataStore.
            TimerRecycleStatusJson comp = JsonConvert.DeserializeObject<TimerRecycleStatusJson>(info.SerializedContent);

            this.State.UpdateLiveData(comp.State);
            this.Flags.UpdateLiveData(comp.Flags);
            this.TimerRecycleOn.UpdateLiveData(comp.TimerRecycleOn);
            this.TimerRecycleOff.UpdateLiveData(comp.TimerRecycleOff);
        }

    



        /// <summary>
        /// customDesc is not used. Each tag is named by its asset constant, not by the option's
        /// system name.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            List<TagJsonInfo> retVal = new List<TagJsonInfo>();

            retVal.Add(new TagJsonInfo(TimerRecycleStatus.AssetState, this.State));
            retVal.Add(new TagJsonInfo(TimerRecycleStatus.AssetFlags, this.Flags));
            retVal.Add(new TagJsonInfo(TimerRecycleStatus.AssetTimerRecycleOn, this.TimerRecycleOn));
            retVal.Add(new TagJsonInfo(TimerRecycleStatus.AssetTimerRecycleOff, this.TimerRecycleOff));

            return retVal;
        }



        /// <summary>
        /// These names key both the managed assets and the tag entries, so renaming one changes
        /// both lookups.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTimerRecycleOn = "TimerRecycleOnLive";
        public const string AssetTimerRecycleOff = "TimerRecycleOffLive";

    }
}
