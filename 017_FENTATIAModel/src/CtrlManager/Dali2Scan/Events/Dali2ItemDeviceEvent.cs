/*
 * Event that wraps one RecordDevice under the static Name given to BaseEventModel. The constructor
 * leaves CmdToDo unset, so it stays 0 until assigned.
 */
using FENTATIA.Events;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset;

namespace FENTATIA.Model.CtrlManager.Dali2Scan.Events
{
    public class Dali2ItemDeviceEvent : BaseEventModel
    {
        public RecordDevice Dev;

        public Dali2ItemDeviceEvent(RecordDevice dev)
            : base(Name)
        {
            Dev = dev;
        }

        public int CmdToDo { get; set; }

        public static string Name = "UWP.Model.CtrlManager.Dali2.Events.Dali2ItemDeviceEvent";
    }
}
