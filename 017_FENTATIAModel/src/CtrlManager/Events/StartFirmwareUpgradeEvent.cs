/*
 * Event model carrying one read-only Executed flag, set at construction and sent with its Name to
 * BaseEventModel.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class StartFirmwareUpgradeEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.StartFirmwareUpgradeEvent";

        public bool Executed { get; }
        public StartFirmwareUpgradeEvent(bool executed) : base(Name)
        {
            Executed = executed;
        }
    }
}
