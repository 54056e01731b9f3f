using System.Collections.Generic;

namespace FENTATIA.Remote.Tasks.MessageBodies
{
    /// <summary>
    /// A parameter as the controller sends it: its id, its value as JSON text and, for a
    /// calendar, the activities added, changed or removed on the controller.
    /// </summary>
    public class ParameterJson
    {
        public class Parameter
        {
            public int Id { get; set; }
            public string Value { get; set; }
            public List<Activity> Activities { get; set; }
        }

        /// <summary>
        /// One calendar activity. Action is "added", "modified" or "removed"; the dates are days
        /// of the year counted from 1, the times seconds from midnight, ActiveDays one bit a week
        /// day.
        /// </summary>
        public class Activity
        {
            public int ActivityId { get; set; }
            public string Action { get; set; }
            public string Name { get; set; }
            public int BeginDate { get; set; }
            public int EndDate { get; set; }
            public int StartTime { get; set; }
            public int Duration { get; set; }
            public int ActiveDays { get; set; }
            public double BeginValue { get; set; }
            public double EndValue { get; set; }
            public double ThroughEnable { get; set; }
        }
    }
}
