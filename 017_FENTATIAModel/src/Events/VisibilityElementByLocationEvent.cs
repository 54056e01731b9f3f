using FENTATIA.Events;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Events
{
    /// <summary>
    /// A location (with the locations under it) is shown or hidden in the element lists.
    /// </summary>
    public class VisibilityElementByLocationEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.Events.VisibilityElementByLocationEvent";

        public VisibilityElementByLocationEvent(ILocation location, bool visibility) : base(Name)
        {
            Location = location;
            Visibility = visibility;
        }

        public ILocation Location { get; }

        public bool Visibility { get; }
    }
}
