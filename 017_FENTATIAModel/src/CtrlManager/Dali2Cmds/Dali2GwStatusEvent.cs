/*
 * Wraps a MsgBodyDali2GwStatus payload in a base event model, giving the static Name string to the
 * base constructor as its name.
 */
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.Dali2Cmds
{
	public class Dali2GwStatusEvent : FENTATIA.Events.BaseEventModel
	{
		// EventMessage name
		public static string Name = "FENTATIA.Model.CtrlManager.Dali2Cmds.Dali2GwStatusEvent";
		public MsgBodyDali2GwStatus Msg;
		public Dali2GwStatusEvent(MsgBodyDali2GwStatus p) : base(Name) { Msg = p; }
	}
}
