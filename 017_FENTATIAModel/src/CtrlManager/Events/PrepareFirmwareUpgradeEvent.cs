/*
 * Event model carrying one read-only Executed flag, set at construction and sent with its Name to
 * BaseEventModel.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class PrepareFirmwareUpgradeEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.PrepareFirmwareUpgradeEvent";

        public bool Executed { get; }
        public PrepareFirmwareUpgradeEvent(bool executed) : base(Name)
        {
            Executed = executed;
        }
    }
}
