/*
 * Event mapping ids to status flag text. Add keeps the first text given for an id and silently
 * ignores later ones, where a bare Dictionary.Add would throw on the duplicate key.
 */
using System.Collections.Generic;
using FENTATIA.Events;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class LiveDataStatusFlagsUpdateEvent : BaseEventModel
    {
        public LiveDataStatusFlagsUpdateEvent() : base(Name)
        {
            ItemList = new Dictionary<int, string>();
        }

        public IDictionary<int, string> ItemList { get; private set; }

        public void Add(int id, string text)
        {
            if (!ItemList.ContainsKey(id))
            {
                ItemList.Add(id, text);
            }
        }
        public static string Name = "FENTATIA.Model.Parameters.v2.Events.LiveDataStatusFlagsUpdateEvent";
    }
}
