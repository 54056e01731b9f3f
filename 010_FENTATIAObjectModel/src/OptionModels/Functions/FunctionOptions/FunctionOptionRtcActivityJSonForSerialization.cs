using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    /// <summary>
    /// Defines a class that represents a Rtc activity canale serialized
    /// </summary>
    public class FunctionOptionRtcActivityJSonForSerialization
    {
        /// <summary>
        /// Instantiate a new instance
        /// </summary>
        public FunctionOptionRtcActivityJSonForSerialization()
        {
            // Commands starts as an empty list, so a new instance serializes "commands" as an
            // empty array rather than null. When Json.NET fills an existing instance, the list it
            // reads may be added to this one or may replace it, depending on the serializer
            // settings.
            Commands = new List<CommandForSerialization>();
        }

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the index
        /// </summary>
        [JsonProperty("index")]
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the unique ID
        /// </summary>
        [JsonProperty("uniqueId")]
        public int ParameterId { get; set; }

        /// <summary>
        /// Gets or sets the owner ID
        /// </summary>
        [JsonProperty("ownerId")]
        public int OwnerId { get; set; }

        /// <summary>
        /// Gets or sets the system name
        /// </summary>
        [JsonProperty("systemName")]
        public string SystemName { get; set; }

        /// <summary>
        /// Gets or sets the value indicating where the activity is enable or not
        /// </summary>
        [JsonProperty("enable")]
        public bool Enable { get; set; }

        /// <summary>
        /// Gets or sets the daytime
        /// </summary>
        [JsonProperty("daytime")]
        public int DayTime { get; set; }

        /// <summary>
        /// Gets or sets the month days
        /// </summary>
        [JsonProperty("monthdays")]
        public int MonthDays { get; set; }

        /// <summary>
        /// Gets or sets the months
        /// </summary>
        [JsonProperty("months")]
        public int Months { get; set; }

        /// <summary>
        /// Gets or sets the week days
        /// </summary>
        [JsonProperty("weekDays")]
        public int WeekDays { get; set; }

        /// <summary>
        /// Gets or sets the canale output
        /// </summary>
        [JsonProperty("output")]
        public int Output { get; set; }

        /// <summary>
        /// Gets or sets the commands
        /// </summary>
        [JsonProperty("commands")]
        public List<CommandForSerialization> Commands { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }
        #endregion
    }
}
