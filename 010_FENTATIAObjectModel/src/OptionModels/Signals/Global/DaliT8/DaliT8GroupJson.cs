/*
 * Carries a DaliT8 group's settings for Json.NET, mapping each property to a short JSON key, such
 * as b for Booked and s for the member id list.
 */
using Newtonsoft.Json;
using System.Collections;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8
{
	public class DaliT8GroupJson : JSonParameter
	{
		public DaliT8GroupJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{

		}

		[JsonProperty("b")]
		public int Booked { get; set; }

		[JsonProperty("e")]
		public bool Enable { get; set; }

		[JsonProperty("lm")]
		public int LevelMin { get; set; }

		[JsonProperty("lx")]
		public int LevelMax { get; set; }

		[JsonProperty("fr")]
		public int FadeRate { get; set; }

		[JsonProperty("ft")]
		public int FadeTime { get; set; }

		[JsonProperty("tm")]
		public int TcMin { get; set; }

		[JsonProperty("tx")]
		public int TcMax { get; set; }

		/// <summary>
		/// This property is typed as a non-generic IList, so the List&lt;int&gt; from
		/// AssetGroupList is written as a plain array of ids.
		/// </summary>
		[JsonProperty("s")]
		public IList Ids { get; set; }
	}
}
