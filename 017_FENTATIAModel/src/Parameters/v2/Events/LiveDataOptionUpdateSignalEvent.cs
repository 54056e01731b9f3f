/*
 * Event collecting signal ids into a set that starts empty, where Add skips ids already present;
 * the public setter lets callers replace the whole set.
 */
using System.Collections.Generic;
using FENTATIA.Events;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class LiveDataOptionUpdateSignalEvent : BaseEventModel
    {
        public LiveDataOptionUpdateSignalEvent() : base(Name)
        {
            Signals = new HashSet<int>();
        }

        public HashSet<int> Signals { get; set; }

        public void Add(int id)
        {
            if (!Signals.Contains(id))
            {
                Signals.Add(id);
            }
        }
        public static string Name = "FENTATIA.Model.Parameters.v2.Events.OptionUpdateSignal";
    }
}
