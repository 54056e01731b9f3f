/*
 * Carries a DaliT8 signal's settings for Json.NET under short keys. The record in t8 is written as
 * a nested value rather than a scalar.
 */
using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8
{
	public class DaliT8SignalJson : JSonParameter
	{
		public DaliT8SignalJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{

		}

		[JsonProperty("e")]
		public bool Enable { get; set; }

		[JsonProperty("t8")]
		public DaliT8Record DaliT8 { get; set; }

		[JsonProperty("sa")]
		public int Sa { get; set; }

		[JsonProperty("b")]
		public int Booked { get; set; }
	}
}
