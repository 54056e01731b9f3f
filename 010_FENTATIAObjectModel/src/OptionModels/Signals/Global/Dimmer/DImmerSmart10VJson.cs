/*
 * Carries DimmerSmart10V settings for Json.NET. lid and ot use the same keys as DimmerSmartJson,
 * and the six point values go under p0 to p5 in the order PointOff, Point10, Point30, Point50,
 * Point70, Point90.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dimmer
{
	public class DimmerSmart10VJson : JSonParameter
	{
		public DimmerSmart10VJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
		{

		}

		[JsonProperty("lid")]
		public int LightOptId { get; set; }

		[JsonProperty("ot")]
		public int OutputType { get; set; }

		[JsonProperty("p0")]
		public double PointOff { get; set; }

		[JsonProperty("p1")]
		public double Point10 { get; set; }

		[JsonProperty("p2")]
		public double Point30 { get; set; }

		[JsonProperty("p3")]
		public double Point50 { get; set; }

		[JsonProperty("p4")]
		public double Point70 { get; set; }

		[JsonProperty("p5")]
		public double Point90 { get; set; }
	}
}
