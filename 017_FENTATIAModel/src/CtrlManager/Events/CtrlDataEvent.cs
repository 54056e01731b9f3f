/*
 * Event model with no payload beyond the Name it passes to BaseEventModel.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class CtrlDataEvent : BaseEventModel
    {
        public static string Name = "UWP.Model.CntrlManager.Events.CtrlDataEvent";

        public CtrlDataEvent() : base(Name) { }
    }
}
