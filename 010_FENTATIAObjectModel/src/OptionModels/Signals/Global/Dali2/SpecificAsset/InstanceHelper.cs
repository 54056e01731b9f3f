using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset
{
	/// <summary>
	/// Base of the DALI-2 instance records: Type is the instance type of the device (0 generic,
	/// 1 push button, 2 absolute input, 3 occupancy, 4 light sensor), which picks the record class.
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

		[JsonProperty("idx")]
		public int Index { get; set; }

		[JsonProperty("en")]
		public bool Enabled { get; set; }

		[JsonProperty("ef")]
		public int EvtFilter { get; set; }

		[JsonProperty("cnts")]
		public IList<int> Cnts { get; set; }
	}

	public class RecordInstPushButton : RecordInstBase
	{
		public RecordInstPushButton() { Type = (int)TypeEnum.PushButton; }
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
