/*
 * Event that wraps one RecordGearBase under the static Name given to BaseEventModel. The
 * constructor does not touch CmdToDo, so it is 0 until a caller sets it.
 */
using FENTATIA.Events;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;

namespace FENTATIA.Model.CtrlManager.Dali2Scan.Events
{
    public class Dali2ItemGearEvent : BaseEventModel
    {
        public RecordGearBase Gear;

        public Dali2ItemGearEvent(RecordGearBase gear)
            : base(Name)
        {
            Gear = gear;
        }

        public int CmdToDo { get; set; }

        public static string Name = "UWP.Model.CtrlManager.Dali2.Events.Dali2ItemGearEvent";
    }
}
