/*
 * Wraps a MsgBodyDali2GwError payload in a base event model, handing the static Name string to the
 * base constructor as its name.
 */
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.Dali2Cmds
{
	public class Dali2GwErrorEvent : FENTATIA.Events.BaseEventModel
	{
		// EventMessage name
		public static string Name = "FENTATIA.Model.CtrlManager.Dali2Cmds.Dali2GwErrorEvent";
		public MsgBodyDali2GwError Msg;
		public Dali2GwErrorEvent(MsgBodyDali2GwError p) : base(Name) { Msg = p; }
	}
}
