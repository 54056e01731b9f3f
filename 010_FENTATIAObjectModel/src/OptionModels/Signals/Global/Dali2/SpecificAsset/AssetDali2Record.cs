using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset
{
	/// <summary>
	/// Asset holding a DALI-2 scan record (device, instance or gear), stored as Json text with the
	/// record's own type, so a colour temperature gear or a push button instance comes back as such.
	/// </summary>
	public class AssetDali2Record<T> : AssetObject where T : class, new()
	{
		private static readonly JsonSerializerSettings Typed = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

		public AssetDali2Record(string name, bool isPersistent, bool isCopyable = true)
			: base(name, typeof(T).Name, isPersistent, isCopyable)
		{
			Record = new T();
		}

		public T Record { get; set; }

		public override string GetAsFormattedText()
		{
			return JsonConvert.SerializeObject(Record, typeof(T), Typed);
		}

		public override void SetFromFormattedText(string encodedSource)
		{
			State |= AssetState.ContentModified;
			Record = JsonConvert.DeserializeObject<T>(encodedSource, Typed) ?? new T();
		}

		/// <summary>
		/// Copies the record through its text, so the two assets do not share one record.
		/// </summary>
		protected override void OnCopyValueFrom(Asset source)
		{
			if (source is AssetDali2Record<T> s)
				SetFromFormattedText(s.GetAsFormattedText());
		}

		public override void LiveDataClean()
		{
		}

		public override void LiveDataStore()
		{
		}
	}
}
