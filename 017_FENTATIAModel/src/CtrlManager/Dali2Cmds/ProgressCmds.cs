/*
 * Task and step counters that Newtonsoft.Json maps to the short JSON keys tt, td, ss and sd when
 * reading or writing.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.Dali2cmds
{
	public class ProgressCmds
	{
		[JsonProperty("tt")] public int TastTot { get; set; }
		[JsonProperty("td")] public int TaskDone { get; set; }
		[JsonProperty("ss")] public int StepTot { get; set; }
		[JsonProperty("sd")] public int StepDone { get; set; }
	}
}
