/*
 * Holds the astronomical clock's live status as seven managed integer assets and copies them to
 * and from an AstronomicalClockStatusJson. The constructor registers the assets under the name
 * constants and every accessor reads by the same name, so the accessors only work after
 * construction has registered them. Serialization and deserialization copy all seven values one to
 * one, and OnGetTagInfo publishes each value under its asset name.
 */
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using GenericParameterKeys = FENTATIA.Localization.Keys.Function.Generic.Parameters;
using ClockStatusKeys = FENTATIA.Localization.Keys.Function.AstronomicalClock.Parameters.Status;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    /// <summary>
    /// Unlike the compass option, its assets are all created with both boolean constructor
    /// arguments set to false.
    /// </summary>
    public class AstronomicalClockStatus : FunctionOptionBase
    {
        #region - [Constants] -

        /// <summary>
        /// The asset names also serve as tag names in OnGetTagInfo, so changing a value renames the
        /// published tag as well.
        /// </summary>
        public const String AssetState = "State";
        public const String AssetFlags = "Flags";
        public const String AssetSunriseTime = "SunriseTime";
        public const String AssetSunsetTime = "SunsetTime";
        public const String AssetSunriseEvent = "SunriseEvent";
        public const String AssetSunsetEvent = "SunsetEvent";
        public const String AssetTimerDisable = "TimerDisableLive";
        #endregion - [Constants] -

        #region - [Asset accessors] -

        /// <summary>
        /// Actual function state
        /// </summary>
        public AssetInt State
        {
            // The as cast yields null if no AssetInt is registered under "State"; the methods
            // below use .Value without checking.
            get
            {
                return GetManagedAsset(AssetState) as AssetInt;
            }
        }

        /// <summary>
        /// Actual function flags
        /// </summary>
        public AssetInt Flags
        {
            get
            {
                return GetManagedAsset(AssetFlags) as AssetInt;
            }
        }

        /// <summary>
        /// Sunrise event time
        /// </summary>
        public AssetInt SunRiseTime
        {
            // Held as a count of seconds from 0 to 86399 and shown as a duration; 23400, for
            // example, is 6 × 3600 + 30 × 60, which reads as 6 h 30 min.
            get
            {
                return GetManagedAsset(AssetSunriseTime) as AssetInt;
            }
        }

        /// <summary>
        /// Sunset event time
        /// </summary>
        public AssetInt SunSetTime
        {
            get
            {
                return GetManagedAsset(AssetSunsetTime) as AssetInt;
            }
        }

        /// <summary>
        /// Timestamp of the last sunrise event
        /// </summary>
        public AssetInt SunRiseEvent
        {
            // Limited to the same 0 to 86399 seconds as the time assets.
            get
            {
                return GetManagedAsset(AssetSunriseEvent) as AssetInt;
            }
        }

        /// <summary>
        /// Timestamp of the last sunset event
        /// </summary>
        public AssetInt SunSetEvent
        {
            get
            {
                return GetManagedAsset(AssetSunsetEvent) as AssetInt;
            }
        }

        /// <summary>
        /// Function disable timer cycle remain time
        /// </summary>
        public AssetInt TimerDisable
        {
            // Remaining disable time in seconds, 0 to 86399, the same range as the TimerDisable
            // option in AstronomicalClockOptionHelper.
            get
            {
                return GetManagedAsset(AssetTimerDisable) as AssetInt;
            }
        }
        #endregion - [Asset accessors] -

        #region - [ Construction & Inits ] -

        /// <summary>
        /// Builds all seven assets as locals, then registers them in the order they are declared.
        /// </summary>
        public AstronomicalClockStatus(Int32 id, Int32 ownerId, String systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AssetInt state = new AssetInt(AssetState, false, false,
                0, 0, 1, FormatEnum.NumberInt, "", GenericParameterKeys.State);

            AssetInt flags = new AssetInt(AssetFlags, false, false,
                0, 0, 0, FormatEnum.NumberInt, "", GenericParameterKeys.Flags);

            // Sunrise, sunset and timer assets share the 0 to 86399 range in the seconds unit.
            AssetInt sunriseTime = new AssetInt(AssetSunriseTime, false, false,
                0, 86399, 0, FormatEnum.Duration, "EngTimeSec", ClockStatusKeys.TimeSunrise);

            AssetInt sunsetTime = new AssetInt(AssetSunsetTime, false, false,
                0, 86399, 0, FormatEnum.Duration, "EngTimeSec", ClockStatusKeys.TimeSunset);

            AssetInt sunriseEvent = new AssetInt(AssetSunriseEvent, false, false,
                0, 86399, 0, FormatEnum.Duration, "EngTimeSec", ClockStatusKeys.EventSunrise);

            AssetInt sunsetEvent = new AssetInt(AssetSunsetEvent, false, false,
                0, 86399, 0, FormatEnum.Duration, "EngTimeSec", ClockStatusKeys.EventSunset);

            AssetInt timerDisable = new AssetInt(AssetTimerDisable, false, false,
                0, 86399, 0, FormatEnum.Duration, "EngTimeSec", ClockStatusKeys.DisableTimer);

            AddManagedAsset(state);
            AddManagedAsset(flags);
            AddManagedAsset(sunriseTime);
            AddManagedAsset(sunsetTime);
            AddManagedAsset(sunriseEvent);
            AddManagedAsset(sunsetEvent);
            AddManagedAsset(timerDisable);
        }
        #endregion - [ Construction & Inits ] -

        #region - [ Protected Methods ] -

        /// <summary>
        /// Init
        /// </summary>
        protected override void OnInit()
        {
        }

        /// <summary>
        /// Gets a parameter representing the function option for serialization
        /// </summary>
        /// <returns>Serializable parameter.</returns>
        /// <remarks>
        /// Json implementation.
        /// </remarks>
        protected override JSonParameter OnGetSerializedParameter()
        {
            // The JSON object takes the option's system name, owner id and parameter id, and is
            // then filled with the seven current values.
            AstronomicalClockStatusJson status = new AstronomicalClockStatusJson
                (
                    this.Identifier.SystemName,
                    this.Identifier.OwnerId,
                    this.ParameterId.Value
                );

            status.State = State.Value;
            status.Flags = Flags.Value;
            status.SunRiseTime = SunRiseTime.Value;
            status.SunSetTime = SunSetTime.Value;
            status.SunRiseEvent = SunRiseEvent.Value;
            status.SunSetEvent = SunSetEvent.Value;
            status.TimerDisable = TimerDisable.Value;

            return status;
        }

        /// <summary>
        /// Updates the assets from the serialized content
        /// </summary>
        /// <param name="info">Deserialization info.</param>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Assigns every JSON field back to its asset in the same order
            // OnGetSerializedParameter writes them; a field added on one side needs the matching
            // line on the other.
            AstronomicalClockStatusJson status = JsonConvert.DeserializeObject<AstronomicalClockStatusJson>(info.SerializedContent);

            State.Value = status.State;
            Flags.Value = status.Flags;
            SunRiseTime.Value = status.SunRiseTime;
            SunSetTime.Value = status.SunSetTime;
            SunRiseEvent.Value = status.SunRiseEvent;
            SunSetEvent.Value = status.SunSetEvent;
            TimerDisable.Value = status.TimerDisable;
        }

        /// <summary>
        /// Gets the tags information
        /// </summary>
        /// <param name="customDesc">additional description.</param>
        /// <returns>Tag informations list.</returns>
        protected override IList<TagJsonInfo> OnGetTagInfo(String customDesc)
        {
            // Unlike the compass, the tags here use the asset name constants, so each tag name
            // equals its asset name.
            List<TagJsonInfo> tag = new List<TagJsonInfo>();

            tag.Add(new TagJsonInfo(AssetState, State));
            tag.Add(new TagJsonInfo(AssetFlags, Flags));
            tag.Add(new TagJsonInfo(AssetSunriseTime, SunRiseTime));
            tag.Add(new TagJsonInfo(AssetSunsetTime, SunSetTime));
            tag.Add(new TagJsonInfo(AssetSunriseEvent, SunRiseEvent));
            tag.Add(new TagJsonInfo(AssetSunsetEvent, SunSetEvent));
            tag.Add(new TagJsonInfo(AssetTimerDisable, TimerDisable));

            return tag;
        }

        #endregion - [  Protected Methods ] -
    }
}
