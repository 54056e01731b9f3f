/*
 * Declares the LoRa module replacement window's title key, whose text equals its field name, along
 * with that window's own Key, StringKey and AllKey types and AllKeys instance.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Windows 
	{
		public static partial class ReplaceModuleLoRa 
		{
			public static partial class Window 
			{
				/// <summary>
				/// Shares its text with FrameEditorWindow.WindowTitle but has a different Key type.
				/// </summary>
				public static readonly Key WindowTitle = "WindowTitle"; // "WindowTitle";
			
				
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base (key, oldResxKey) { }

					public static implicit operator Key(string key) { return new Key(key); }
				}
				
				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base (key, str) { }

					public static implicit operator StringKey(string key) { return new StringKey(key); }
				}
				
				
				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false) { }
				}
				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
