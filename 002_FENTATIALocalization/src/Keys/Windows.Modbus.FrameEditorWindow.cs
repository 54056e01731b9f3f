/*
 * Declares the frame editor window's keys in two scopes: WindowTitle on FrameEditorWindow and Open
 * on its nested Actions class. Each scope has its own Key, StringKey and AllKey types and its own
 * AllKeys instance, and each key's text equals its field name.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Windows 
	{
		public static partial class Modbus 
		{
			public static partial class FrameEditorWindow 
			{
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
				/// <summary>
				/// Built after WindowTitle, the only key that precedes it in this declaration.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
				public static partial class Actions 
				{
					/// <summary>
					/// This Key is Actions.Key, not the FrameEditorWindow.Key used by WindowTitle,
					/// although both derive from BaseKey.
					/// </summary>
					public static readonly Key Open = "Open"; // "Open";

					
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
}
