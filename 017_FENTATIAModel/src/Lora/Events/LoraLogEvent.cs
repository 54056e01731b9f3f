/*
 * Log event that carries a level and a text, and is time-stamped with local time when it is
 * constructed.
 */
using System;
using FENTATIA.Events;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Lora.Events
{
    public class LoraLogEvent : BaseEventModel
    {
        /// <summary>
        /// Passed to the base constructor as the event's identifier.
        /// </summary>
        public static string Name = "UWP.Model.Lora.Events.LoraLogEvent";

        public LoraLogEvent(LogEnum level, string log) : base(Name)
        {
            Log = log;
            Level = level;
            TimeStamp = DateTime.Now;
        }

        public DateTime TimeStamp { get; internal set; }

        public LogEnum Level { get; set; }

        public string Log { get; set; }
    }
}
