/*
 * Two ints that Newtonsoft.Json maps to the JSON keys s and sa.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.Dali2ScanGws
{
	public class GwDali2
	{	
		[JsonProperty("s")]  public int Sin { get; set; }
		[JsonProperty("sa")] public int Sa { get; set; }
	}
}
