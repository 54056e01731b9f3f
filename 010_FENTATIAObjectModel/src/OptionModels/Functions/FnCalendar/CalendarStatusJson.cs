/*
 * Carries a calendar function's status as a JSON parameter, with Newtonsoft.Json writing each
 * property under the short name held in its Field constant.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar
{
    public class CalendarStatusJson : JSonParameter
    {
        public const string FieldState = "s";
        public const string FieldFlags = "f";
        public const string FieldNextTime = "nt";
        public const string FieldNextActivity = "na";
        public const string FieldTimerDisable = "td";

        public CalendarStatusJson(string sysName, int ownerId, int uId)
            : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty(FieldState)]
        public int State { get; set; }

        [JsonProperty(FieldFlags)]
        public int Flags { get; set; }

        [JsonProperty(FieldNextTime)]
        public int NextTime { get; set; }

        /// <summary>
        /// NextActivity is the only text field; the other four are integers.
        /// </summary>
        [JsonProperty(FieldNextActivity)]
        public string NextActivity { get; set; }

        [JsonProperty(FieldTimerDisable)]
        public int TimerDisable { get; set; }
    }
}
