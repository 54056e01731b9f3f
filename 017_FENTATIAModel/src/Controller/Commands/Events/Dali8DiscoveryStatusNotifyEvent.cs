/*
 * Immutable event carrying one snapshot of discovery progress: a task-state string and four
 * counters. All of them are set once in the constructor and are only read afterwards. The property
 * names match the counters of Dali8DiscoveryStatus.
 */
using FENTATIA.IO.Events;

namespace FENTATIA.Model.Controller.Commands.Events
{
    public class Dali8DiscoveryStatusNotifyEvent : ManagerEventModel
    {


        public string TaskState { get;
            private set;}

        public int DiscoveredItems { get;
            private set;}

        public int FullUpdatedItems { get;
            private set;}

        public int TaskCycles { get;
            private set;}

        public int NotifiedItems { get;
            private set;}

        public Dali8DiscoveryStatusNotifyEvent(string taskState, int discoveredItems, int fullUpdatedItems, int taskCycles, int notifiedItems)
            : base(Name)
        {
            this.DiscoveredItems = discoveredItems;
            this.FullUpdatedItems = fullUpdatedItems;
            this.NotifiedItems = notifiedItems;
            this.TaskState = taskState;
            this.TaskCycles = taskCycles;

        }

        /// <summary>
        /// The new modifier hides an inherited Name. The base(Name) call in the constructor
        /// resolves to this static field, so the base receives this full string.
        /// </summary>
        public static new string Name =
            "Model.Controller.Commands.Events.Dali8DiscoveryStatusNotifyEvent";
    }

   
}
