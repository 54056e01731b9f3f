
/*
 * Event published under the static Name that carries only an Err flag, fixed at construction and
 * read-only afterwards.
 */
namespace FENTATIA.Model.CtrlManager.Dali2Cmds
{
	public class Dali2EndTaskCmdsEvent : FENTATIA.Events.BaseEventModel
	{
		// EventMessage name
		public static string Name = "FENTATIA.Model.CtrlManager.Dali2Cmds.Dali2EndTaskCmdsEvent";
		public bool Err { get; }
		public Dali2EndTaskCmdsEvent(bool err) : base(Name) { Err = err; }
	}
}
