using System.Collections.Generic;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset
{
	/// <summary>
	/// Settings of a DALI type 8 control gear, exchanged as Json text.
	/// </summary>
	public class DaliT8Record
	{
		public DaliT8Record()
		{
			// A notification without a record leaves Index negative, and the view model skips it.
			Index = -1;
		}

		public int Index { get; set; }
		public int Rdn { get; set; }
		public int Sa { get; set; }
		public int OldSa { get; set; }
		public int Cnterr { get; set; }
		public int Groups { get; set; }
		public IList<int> Types { get; set; }
		public int PhyMin { get; set; }
		public int Min { get; set; }
		public int Max { get; set; }
		public int PowerOn { get; set; }
		public int System { get; set; }
		public int FadeTime { get; set; }
		public int FadeRate { get; set; }
		public int TcPhyMin { get; set; }
		public int TcPhyMax { get; set; }
		public int TcMin { get; set; }
		public int TcMax { get; set; }
		public int TcPowerOn { get; set; }
		public int TcSystem { get; set; }

		public string GetSerializedObject()
		{
			return JsonConvert.SerializeObject(this);
		}

		/// <summary>
		/// Overwrites the fields present in the Json text; the others keep their values.
		/// </summary>
		public void UpdateFromSerializedObject(string jSonText)
		{
			JsonConvert.PopulateObject(jSonText, this);
		}
	}
}
