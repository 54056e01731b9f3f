/*
 * Event under a fixed Name key carrying two counts from its constructor: num becomes Discovered
 * and got becomes GotInfo.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.WorkSpace.Events
{
    public class DiscoveryCntrlEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.WorkSpace.Events.DiscoveryCntrlEvent";


        public DiscoveryCntrlEvent(int num, int got) : base(Name)
        {
            Discovered = num;
            GotInfo = got;
        }

        public int Discovered { get; internal set; }

        public int GotInfo { get; internal set; }
    }
}
