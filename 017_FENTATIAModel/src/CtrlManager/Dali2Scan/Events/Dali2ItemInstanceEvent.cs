/*
 * Event that carries one RecordInstBase under the static Name given to BaseEventModel. The
 * constructor never sets CmdToDo, so it holds 0 until someone assigns it.
 */
using FENTATIA.Events;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;

namespace FENTATIA.Model.CtrlManager.Dali2Scan.Events
{
    public class Dali2ItemInstanceEvent : BaseEventModel
    {
        public RecordInstBase Inst;

        public Dali2ItemInstanceEvent(RecordInstBase inst)
            : base(Name)
        {
            Inst = inst;
        }

        public int CmdToDo { get; set; }

        public static string Name = "UWP.Model.CtrlManager.Dali2.Events.Dali2ItemInstanceEvent";
    }
}
