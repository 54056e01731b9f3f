/*
 * Wraps a MsgBodyDali2GwScanProgress payload in a base event model whose name comes from the
 * static Name string passed to the base constructor.
 */
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.Dali2Cmds
{
	public class Dali2GwScanProgressEvent : FENTATIA.Events.BaseEventModel
	{
		// EventMessage name
		public static string Name = "FENTATIA.Model.CtrlManager.Dali2Cmds.Dali2GwScanProgressEvent";
		public MsgBodyDali2GwScanProgress Msg;
		public Dali2GwScanProgressEvent(MsgBodyDali2GwScanProgress p) : base(Name) { Msg = p; }
	}
}
