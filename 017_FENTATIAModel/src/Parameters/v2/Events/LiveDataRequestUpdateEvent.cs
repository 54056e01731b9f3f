/*
 * Event gathering item ids in a List that keeps insertion order; Add checks Contains first, so
 * duplicates are skipped at the cost of a linear scan.
 */
using System.Collections.Generic;
using FENTATIA.Events;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class LiveDataRequestUpdateEvent : BaseEventModel
    {
        public LiveDataRequestUpdateEvent() : base(Name)
        {
            ItemList = new List<int>();
        }

        public IList<int> ItemList { get; private set; }

        public void Add(int id)
        {
            if (!ItemList.Contains(id))
            {
                ItemList.Add(id);
            }
        }
        public static string Name = "FENTATIA.Model.Parameters.v2.Events.LiveDatarequestUpdateEvent";

    }
}
