/*
 * Event model that reports a storage device's raw type code and whether it is mounted. Both values
 * are read-only after construction.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class NotifyMassStorageEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.NotifyMassStorageEvent";

        public NotifyMassStorageEvent(int deviceType, bool isMounted) : base(Name)
        {
            DeviceType = deviceType;
            IsMounted = isMounted;
        }

        public int DeviceType { get; }

        public bool IsMounted { get; }
    }
}
