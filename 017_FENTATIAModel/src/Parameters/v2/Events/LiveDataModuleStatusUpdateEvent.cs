/*
 * Event collecting the ids of modules whose status changed. The set starts empty and Add ignores
 * an id already present, so each id appears once.
 */
using System.Collections.Generic;
using FENTATIA.Events;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class LiveDataModuleStatusUpdateEvent : BaseEventModel
    {
        public LiveDataModuleStatusUpdateEvent() : base(Name)
        {
            ItemList = new HashSet<int>();
        }

        public HashSet<int> ItemList { get; private set; }

        public void Add(int id)
        {
            if (!ItemList.Contains(id))
            {
                ItemList.Add(id);
            }
        }
        public static string Name = "FENTATIA.Model.Parameters.v2.Events.LiveDataModuleStatusUpdateEvent";
    }
}
