using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Scheme = FENTATIA.Localization.Keys.Dali2.Instance.Evt.Scheme;
using Priority = FENTATIA.Localization.Keys.Dali2.Instance.Evt.Priority;
using LedMode = FENTATIA.Localization.Keys.Dali2.Instance.Calmeto.Pir.LedMode;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset
{
	/// <summary>
	/// Base of the DALI-2 instance records: Type is the instance type of the device (0 generic,
	/// 1 push button, 2 absolute input, 3 occupancy, 4 light sensor), which picks the record class.
	/// Keys beyond gs, ga, sa, idx, en, ef, cnts, gtin and id are chosen: no file names them.
	/// </summary>
	public class InstanceHelper
	{
		public enum TypeEnum
		{
			Base = 0,
			PushButton = 1,
			AnalogInput = 2,
			Pir = 3,
			Lux = 4,
		}

		[JsonProperty("typ")]
		public int Type { get; set; }

		public TypeEnum GetTypeEnum() => (TypeEnum)Type;

		/// <summary>
		/// The event schemes an instance reports its events with (0 to 4).
		/// </summary>
		public static IDictionary<int, string> GetSchemeList()
		{
			return Map(Scheme.S0, Scheme.S1, Scheme.S2, Scheme.S3, Scheme.S4);
		}

		/// <summary>
		/// The event priorities, 2 (highest) to 5 (lowest); 0 and 1 are not given to instances.
		/// </summary>
		public static IDictionary<int, string> GetPriorityList()
		{
			return new Dictionary<int, string>
			{
				{ 2, Priority.P2.Localize() }, { 3, Priority.P3.Localize() }, { 4, Priority.P4.Localize() }, { 5, Priority.P5.Localize() }
			};
		}

		/// <summary>
		/// The instance groups 0 to 31, and 255 for an instance in no group.
		/// </summary>
		public static IDictionary<int, string> GetGroupList()
		{
			var map = new Dictionary<int, string>();
			for (int g = 0; g < 32; g++)
				map.Add(g, g.ToString());
			map.Add(255, "-");
			return map;
		}

		/// <summary>
		/// The modes of the presence detector's LEDs (0 to 14).
		/// </summary>
		public static IDictionary<int, string> GetCalmetoPirLedModeList()
		{
			return Map(LedMode.S0, LedMode.S1, LedMode.S2, LedMode.S3, LedMode.S4, LedMode.S5, LedMode.S6, LedMode.S7,
				LedMode.S8, LedMode.S9, LedMode.S10, LedMode.S11, LedMode.S12, LedMode.S13, LedMode.S14);
		}

		private static IDictionary<int, string> Map(params ResourceLoader.Keys.Key[] keys)
		{
			var map = new Dictionary<int, string>();
			for (int i = 0; i < keys.Length; i++)
				map.Add(i, keys[i].Localize());
			return map;
		}

		/// <summary>
		/// Decodes an instance record into the class of its type; an unknown type gives the base
		/// record.
		/// </summary>
		public static RecordInstBase GetFromSerializedObject(string jSonText)
		{
			var obj = JObject.Parse(jSonText);
			switch ((TypeEnum)(obj["typ"]?.Value<int>() ?? 0))
			{
				case TypeEnum.PushButton: return obj.ToObject<RecordInstPushButton>();
				case TypeEnum.AnalogInput: return obj.ToObject<RecordInstAnalogInput>();
				case TypeEnum.Pir: return obj.ToObject<RecordInstPir>();
				case TypeEnum.Lux: return obj.ToObject<RecordInstLux>();
				default: return obj.ToObject<RecordInstBase>();
			}
		}
	}

	/// <summary>
	/// A DALI-2 input instance as a scan reports it: its device (gateway and short address), its
	/// index on the device, whether it is enabled, its event filter and bus counters.
	/// </summary>
	public class RecordInstBase : InstanceHelper
	{
		[JsonProperty("gs")]
		public int GwSin { get; set; }

		[JsonProperty("ga")]
		public int GwSa { get; set; }

		[JsonProperty("sa")]
		public int DaliSa { get; set; }

		[JsonProperty("rdn")]
		public int DaliRdn { get; set; }

		[JsonProperty("idx")]
		public int Index { get; set; }

		[JsonProperty("en")]
		public bool Enabled { get; set; }

		[JsonProperty("ef")]
		public int EvtFilter { get; set; }

		/// <summary>
		/// Event scheme (GetSchemeList) and priority (GetPriorityList).
		/// </summary>
		[JsonProperty("es")]
		public int EvtScheme { get; set; }

		[JsonProperty("ep")]
		public int EvtPriority { get; set; }

		/// <summary>
		/// The instance groups (GetGroupList): 255 is no group.
		/// </summary>
		[JsonProperty("g0")]
		public int Group0 { get; set; } = 255;

		[JsonProperty("g1")]
		public int Group1 { get; set; } = 255;

		[JsonProperty("g2")]
		public int Group2 { get; set; } = 255;

		[JsonProperty("res")]
		public int Resolution { get; set; }

		[JsonProperty("st")]
		public int Status { get; set; }

		[JsonProperty("cnts")]
		public IList<int> Cnts { get; set; }
	}

	public class RecordInstPushButton : RecordInstBase
	{
		public RecordInstPushButton() { Type = (int)TypeEnum.PushButton; }

		/// <summary>
		/// The push button timers in the device's units (20 ms; stuck in 1 s), with the lowest
		/// short and double press times the device allows. A double press time of 0 is off.
		/// </summary>
		[JsonProperty("tsh")]
		public int TimerShort { get; set; }

		[JsonProperty("tshm")]
		public int TimerShortMin { get; set; }

		[JsonProperty("tdb")]
		public int TimerDouble { get; set; }

		[JsonProperty("tdbm")]
		public int TimerDoubleMin { get; set; }

		[JsonProperty("trp")]
		public int TimerRepeat { get; set; }

		[JsonProperty("tst")]
		public int TimerStuck { get; set; }
	}

	public class RecordInstAnalogInput : RecordInstBase
	{
		public RecordInstAnalogInput() { Type = (int)TypeEnum.AnalogInput; }
	}

	public class RecordInstPir : RecordInstBase
	{
		public RecordInstPir() { Type = (int)TypeEnum.Pir; }
	}

	public class RecordInstLux : RecordInstBase
	{
		public RecordInstLux() { Type = (int)TypeEnum.Lux; }
	}
}
