/*
 * Event carrying one flag, LockPanelEditor, set from the constructor's canSelect argument and
 * published under the fixed Name constant.
 */
using FENTATIA.Events;

namespace FENTATIA.UI.ModuleManager.Events
{
    public class ModuleManagerCanSelectEvent : BaseEventModel
    {
        public ModuleManagerCanSelectEvent(bool canSelect) : base(Name) {
            LockPanelEditor = canSelect;
        }

        public bool LockPanelEditor { get; set; }

        public const string Name = "FENTATIA.UI.ModuleManager.Events.ModuleManagerCanSelectEvent";
    }
}
