/*
 * JSON payload for TimerRecycleStatus, which carries the four live integers under short property
 * names.
 */
using System;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle
{
    public class TimerRecycleStatusJson : JSonParameter
    {

        /// <summary>
        /// Renaming any of these changes the JSON property name used both when TimerRecycleStatus
        /// serializes and when it deserializes through JsonConvert.
        /// </summary>
        public const string FieldState = "s";
        public const string FieldFlags = "f";
        public const string FieldTimerRecycleOnLive = "dn";
        public const string FieldTimerRecycleOffLive = "df";

        /// <summary>
        /// Only passes the option's identity to JSonParameter; the four values are set afterwards
        /// through the properties.
        /// </summary>
        public TimerRecycleStatusJson(string sysName, int ownerId, int uId)
            : base(sysName, ownerId, uId)
        {

        }

        [JsonProperty(PropertyName = TimerRecycleStatusJson.FieldState)]
        public int State { get; set; }

        [JsonProperty(PropertyName = TimerRecycleStatusJson.FieldFlags)]
        public int Flags { get; set; }

        [JsonProperty(PropertyName = TimerRecycleStatusJson.FieldTimerRecycleOnLive)]
        public int TimerRecycleOn { get; set; }

        [JsonProperty(PropertyName = TimerRecycleStatusJson.FieldTimerRecycleOffLive)]
        public int TimerRecycleOff { get; set; }
    }
}
