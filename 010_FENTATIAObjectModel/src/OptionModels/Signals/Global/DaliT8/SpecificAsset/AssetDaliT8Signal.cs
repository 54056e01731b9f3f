/*
 * Wraps a DaliT8Record as an asset whose text form is the record's own serialized text.
 * GetAsFormattedText returns that text, and SetFromFormattedText feeds text back into the existing
 * record.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset
{
	public class AssetDaliT8Signal : AssetObject
	{
		public AssetDaliT8Signal(string name, bool isPersistent, bool isCopyable) : base(name, nameof(AssetDaliT8Signal), isPersistent, isCopyable)
		{
			Record = new DaliT8Record();
		}

		public override string GetAsFormattedText()
		{
			return Record.GetSerializedObject();
		}

		public override void SetFromFormattedText(string encodedSource)
		{
			// The asset is flagged as modified before the record is updated, so the flag stays set
			// even if the update throws.
			State |= AssetState.ContentModified;
			Record.UpdateFromSerializedObject(encodedSource);
		}

		protected override void OnSave()
		{

		}

		protected override void OnCopyValueFrom(Asset source)
		{
			AssetDaliT8Signal s = source as AssetDaliT8Signal;

			if (s == null)
				return;

			// The record is duplicated through its serialized text, so each asset edits its own
			// record.
			Record = new DaliT8Record();
			Record.UpdateFromSerializedObject(s.Record.GetSerializedObject());
		}

		public void SetDefault(FENTATIA.Localization.Interfaces.ILocalizationKey key)
		{
			LocalizationKey = key;
		}

		/// <summary>
		/// The public setter lets callers replace the record. The constructor makes sure it starts
		/// out non-null.
		/// </summary>
		public DaliT8Record Record { get; set; }


		public override void LiveDataClean()
		{

		}

		public override void LiveDataStore()
		{

		}
	}

}
