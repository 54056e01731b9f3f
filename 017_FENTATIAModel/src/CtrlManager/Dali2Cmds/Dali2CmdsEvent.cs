/*
 * Wraps a MsgBodyDali2CmdsProgress in a base event model, passing the static Name string to the
 * base constructor as its name.
 */
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.Dali2Cmds
{
	public class Dali2CmdsEvent : FENTATIA.Events.BaseEventModel
	{
		// EventMessage name
		public static string Name = "FENTATIA.Model.CtrlManager.Dali2Cmds.Dali2CmdsEvent";
		public MsgBodyDali2CmdsProgress Progress;
		public Dali2CmdsEvent(MsgBodyDali2CmdsProgress p) : base(Name) { Progress = p; }
	}
}
