using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset
{
	/// <summary>
	/// Settings of a DALI type 8 control gear, exchanged as Json text.
	/// </summary>
	public class DaliT8Record
	{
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
