/*
 * Event that carries a parsed DaliT8Message together with the caller's cmdToDo. The constructor
 * sets both and passes the static Name to BaseEventModel.
 */
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager.DaliT8.CntrlNotifies;

namespace FENTATIA.Model.CtrlManager.DaliT8.Events
{
    public class DaliT8MessageEvent : BaseEventModel
    {
        public DaliT8Message Notify;

        public DaliT8MessageEvent(DaliT8Message notify, int cmdToDo)
            : base(Name)
        {
            CmdToDo = cmdToDo;
            Notify = notify;
        }

        public int CmdToDo { get; set; }

        public static string Name = "UWP.Model.CtrlManager.DaliT8.Events.DaliT8MessageEvent";
    }
}
