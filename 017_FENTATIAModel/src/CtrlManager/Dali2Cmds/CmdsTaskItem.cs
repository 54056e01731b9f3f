/*
 * Carries one task: a GwSin value, a Typ string and a CmdDali list that the constructor starts
 * empty, so callers can add commands at once.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.Dali2Cmds;

namespace FENTATIA.Model.CtrlManager.Dali2Cmds
{
	public class CmdsTaskItem
	{
		public int GwSin { get; set; }
		/// <summary>
		/// These four ints stay -1 unless a caller sets them.
		/// </summary>
		public int GearSa { get; set; } = -1;
		public int GearSaNew { get; set; } = -1;
		public int DevSa { get; set; } = -1;
		public int InstIndex { get; set; } = -1;
		public CmdsTaskItem(int gwSin, string typ = "")
		{
			GwSin = gwSin;
			Typ = typ;
			Cmds = new List<CmdDali>();
		}
		public string Typ { get; set; }
		public IList<CmdDali> Cmds { get; set; }
	}
}
