/*
 * Event carrying one log message from the Excel import, tagged with the import state and severity.
 * It is stamped with the local time at construction.
 */
using System;
using FENTATIA.Events;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Excel.Events
{
    public class ExcelLogEvent : BaseEventModel
    {
        public static string Name = "FENTATIA.Model.Excel.Events.ExcelLogEvent";

        public ExcelLogEvent(ExcelState state, LogEnum level, string log) : base(Name)
        {
            State = state;
            Log = log;
            Level = level;
            // DateTime.Now gives local time, and the setter is internal, so outside the assembly
            // the stamp stays at its creation value.
            TimeStamp = DateTime.Now;
        }

        public DateTime TimeStamp { get; internal set; }
        public LogEnum Level { get; set; }
        public string Log { get; set; }
        public ExcelState State { get; set; }
    }
}
