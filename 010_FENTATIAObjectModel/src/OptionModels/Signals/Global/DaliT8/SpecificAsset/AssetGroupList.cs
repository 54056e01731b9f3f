/*
 * Stores a list of integer ids as an asset. Its JSON array text, for example [3,7], is the
 * formatted text in both directions.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset
{
	public class AssetGroupList : AssetObject
	{
		public AssetGroupList(string name, bool isPersistent, bool isCopyable) : base(name, nameof(AssetGroupList), isPersistent, isCopyable)
		{
			Ids = new List<int>();
		}

		public override string GetAsFormattedText()
		{
			return JsonConvert.SerializeObject(Ids);
		}

		public override void SetFromFormattedText(string encodedSource)
		{
			// The modified flag is set before parsing. If the text is not a JSON integer array,
			// the exception is only written to the console and the previous Ids stay in place. The
			// text null sets Ids to null.
			State |= AssetState.ContentModified;
			try
			{
				Ids = JsonConvert.DeserializeObject<List<int>>(encodedSource);
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
		}

		protected override void OnSave()
		{

		}

		protected override void OnCopyValueFrom(Asset source)
		{
			AssetGroupList s = source as AssetGroupList;

			if (s == null)
				return;

			// The list is duplicated, so adding an id to one copy leaves the source unchanged.
			Ids = s.Ids == null ? null : new List<int>(s.Ids);
		}

		public void SetDefault(FENTATIA.Localization.Interfaces.ILocalizationKey key)
		{
			LocalizationKey = key;
		}

		public List<int> Ids { get; set; }


		public override void LiveDataClean()
		{

		}

		public override void LiveDataStore()
		{

		}
	}
}
