/*
 * Declares the Modbus manager window's one action key, Open, in ManagerWindow.Actions. The Actions
 * scope has its own Key, StringKey, AllKey and AllKeys, and ManagerWindow has a matching set. The
 * key's text equals its field name through the implicit conversion.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Windows
	{
		public static partial class Modbus 
		{
			public static partial class ManagerWindow
			{
			
				public static partial class Actions
				{
					/// <summary>
					/// Typed as Actions.Key; its text matches the Open keys of the other Actions
					/// classes.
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
				/// No keys are declared at window level here, so no key field precedes this
				/// instance in this declaration.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
