using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset
{
	/// <summary>
	/// A DALI-2 control device as a scan reports it: its gateway, short address, GTIN and
	/// identification number (one byte per item) and bus counters. Keys beyond gs, ga, sa, idx,
	/// cnts, gtin and id are chosen: no file names them.
	/// </summary>
	public class RecordDevice
	{
		[JsonProperty("gs")]
		public int GwSin { get; set; }

		[JsonProperty("ga")]
		public int GwSa { get; set; }

		[JsonProperty("sa")]
		public int DaliSa { get; set; }

		[JsonProperty("rdn")]
		public int DaliRdn { get; set; }

		/// <summary>
		/// The number of input instances of the device.
		/// </summary>
		[JsonProperty("ni")]
		public int Instances { get; set; }

		[JsonProperty("gtin")]
		public IList<int> Gtin { get; set; }

		[JsonProperty("id")]
		public IList<int> Id { get; set; }

		/// <summary>
		/// Firmware and hardware versions, DALI standard versions and control device part, one
		/// byte per item.
		/// </summary>
		[JsonProperty("fw")]
		public IList<int> Fw { get; set; }

		[JsonProperty("hw")]
		public IList<int> Hw { get; set; }

		[JsonProperty("std")]
		public IList<int> Std { get; set; }

		[JsonProperty("ctrl")]
		public IList<int> Ctrl { get; set; }

		[JsonProperty("cnts")]
		public IList<int> Cnts { get; set; }

		/// <summary>
		/// LED modes of the six LEDs of the PIR devices IsCalmeto recognises.
		/// </summary>
		public int CalmetoPirLed1 { get; set; }
		public int CalmetoPirLed2 { get; set; }
		public int CalmetoPirLed3 { get; set; }
		public int CalmetoPirLed4 { get; set; }
		public int CalmetoPirLed5 { get; set; }
		public int CalmetoPirLed6 { get; set; }

		/// <summary>
		/// The GTIN bytes read most significant first; 0 without a GTIN.
		/// </summary>
		public ulong GetGtin()
		{
			ulong gtin = 0;
			if (Gtin == null) return gtin;
			foreach (var b in Gtin) gtin = (gtin << 8) | (byte)b;
			return gtin;
		}

		/// <summary>
		/// A missing list counts as all zeros.
		/// </summary>
		public static bool ListIsAllZeros(IList<int> list)
		{
			return list == null || list.All(b => b == 0);
		}

		public static bool ListIsEqual(IList<int> a, IList<int> b)
		{
			if (a == null || b == null) return a == b;
			return a.SequenceEqual(b);
		}
	}
}
