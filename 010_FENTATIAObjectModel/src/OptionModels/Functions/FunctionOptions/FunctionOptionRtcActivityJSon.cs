using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    /// <summary>
    /// Defines a class that represents a Rtc activity canale
    /// </summary>
    public class FunctionOptionRtcActivityJSon : JSonParameter
    {
        /// <summary>
        /// Instantiate a new instance
        /// </summary>
        /// <param name="sysName">System name</param>
        /// <param name="ownerId">Owner ID</param>
        /// <param name="uId">Unique ID</param>
        public FunctionOptionRtcActivityJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the value indicating where the activity is enable or not
        /// </summary>
        [JsonProperty("enable")]
        public bool Enable { get; set; }

        /// <summary>
        /// Gets or sets the daytime
        /// </summary>
        [JsonProperty("dayTime")]
        public int DayTime { get; set; }

        /// <summary>
        /// Gets or sets the month days
        /// </summary>
        [JsonProperty("monthDays")]
        public int MonthDays { get; set; }

        /// <summary>
        /// Gets or sets the months
        /// </summary>
        [JsonProperty("months")]
        public int Months { get; set; }

        /// <summary>
        /// Gets or sets the week days
        /// </summary>
        [JsonProperty("weekDay")]
        public int WeekDays { get; set; }

        /// <summary>
        /// Gets or sets the canale output
        /// </summary>
        [JsonProperty("Output")]
        public int Output { get; set; }

        /// <summary>
        /// Gets or sets the index
        /// </summary>
        [JsonProperty("index")]
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the commands
        /// </summary>
        [JsonProperty("commands")]
        public string Commands { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }
        #endregion
    }
}
