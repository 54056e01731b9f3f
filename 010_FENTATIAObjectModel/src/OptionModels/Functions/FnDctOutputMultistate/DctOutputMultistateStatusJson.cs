/*
 * Wire form of the multistate status, with each live value stored as an int under a one- or
 * two-letter JSON key. The keys are public constants, so other code can read or build the same
 * JSON without repeating the strings.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate
{
    public class DctOutputMultistateStatusJson : JSonParameter
    {
        #region Constants

        public const string FieldState = "s";
        public const string FieldFlags = "f";
        public const string FieldValueForce = "vf";
        public const string FieldValueDisable = "vd";
        public const string FieldValueOutput = "vo";
        /// <summary>
        /// "tr" belongs to TimerRefreshLive and "td" to TimerDisableLive; swapping the attributes
        /// would silently exchange the two timers on deserialization.
        /// </summary>
        public const string FieldTimerRefresh = "tr";
        public const string FieldTimerDisable = "td";

        #endregion

        /// <summary>
        /// All parameters go to JSonParameter; this type adds no state beyond the properties below.
        /// </summary>
        public DctOutputMultistateStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        #region Public properties

        [JsonProperty(FieldState)]
        public int State { get; set; }

        [JsonProperty(FieldFlags)]
        public int Flags { get; set; }

        [JsonProperty(FieldValueForce)]
        public int ValueForce { get; set; }

        [JsonProperty(FieldValueDisable)]
        public int ValueDisable { get; set; }

        [JsonProperty(FieldValueOutput)]
        public int ValueOutput { get; set; }

        [JsonProperty(FieldTimerRefresh)]
        public int TimerRefreshLive { get; set; }

        [JsonProperty(FieldTimerDisable)]
        public int TimerDisableLive { get; set; }
        #endregion
    }
}
