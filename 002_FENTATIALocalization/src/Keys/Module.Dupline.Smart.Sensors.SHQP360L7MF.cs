/*
 * Defines the localization keys for SHQP360L7MF in three nested groups: a top-level Description, a
 * Settings group of titles, labels and tooltips, and a LedWorkMode group of mode names. Every
 * group declares its own Key, StringKey and AllKey types and its own AllKeys instance, so each
 * field is typed by the Key of its innermost group.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Module
	{
		public static partial class Dupline
		{
			public static partial class Smart
			{
				public static partial class SHQP360L7MF
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str) { }

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false) { }
					}

					/// <summary>
					/// Settings.Key is a type distinct from SHQP360L7MF.Key; both derive from
					/// BaseKey, but a key from one group cannot be assigned to a variable typed
					/// with the other group's Key.
					/// </summary>
					public static class Settings
					{
						/// <summary>
						/// Each literal here equals its field name, so adding an entry means
						/// repeating the name as the string.
						/// </summary>
						public static readonly Key PyroTitle = "PyroTitle";
						public static readonly Key PresenceTitle = "PresenceTitle";
						public static readonly Key MovementTitle = "MovementTitle";
						public static readonly Key AlarmTitle = "AlarmTitle";
						public static readonly Key LedWorkModeTitle = "LedWorkModeTitle";
						public static readonly Key PulseNumber = "PulseNumber";
						public static readonly Key TimeWindow = "TimeWindow";
						public static readonly Key Sensitivity = "Sensitivity";
						public static readonly Key TooltipFilterA = "TooltipFilterA";
						public static readonly Key TooltipFilterB = "TooltipFilterB";
						public static readonly Key Pyro1 = "Pyro1";
						public static readonly Key Pyro2 = "Pyro2";
						public static readonly Key Pyro3 = "Pyro3";
						public static readonly Key BlueLed = "BlueLed";
						public static readonly Key WhiteLed = "WhiteLed";
						public static readonly Key Brightness = "Brightness";
						public static readonly Key FlashMode = "FlashMode";
						public static readonly Key FlashModeToolTip = "FlashModeToolTip";

						/// <summary>
						/// Declared after all eighteen Settings fields, so each is already assigned
						/// when this AllKey is built, since static initializers run in textual
						/// order.
						/// </summary>
						public static readonly AllKey AllKeys = new AllKey();

						public class Key : BaseKey
						{
							public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

							public static implicit operator Key(string key) => new Key(key);
						}

						public class StringKey : BaseStringKey
						{
							public StringKey(string key, string str = null) : base(key, str) { }

							public static implicit operator StringKey(string key) => new StringKey(key);
						}

						public class AllKey : AllKeysBase
						{
							public AllKey() : base(false) { }
						}
					}

					public static class LedWorkMode
					{
						/// <summary>
						/// Six mode names, each converted through LedWorkMode.Key's implicit
						/// operator rather than the outer Key's.
						/// </summary>
						public static readonly Key Off = "Off";
						public static readonly Key Fastoutput = "Fastoutput";
						public static readonly Key Presence = "Presence";
						public static readonly Key Movement = "Movement";
						public static readonly Key Alarm = "Alarm";
						public static readonly Key GuideLed = "GuideLed";

						/// <summary>
						/// Constructed after the six mode keys above; moving this line higher would
						/// build it before those fields are assigned.
						/// </summary>
						public static readonly AllKey AllKeys = new AllKey();

						public class Key : BaseKey
						{
							public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

							/// <summary>
							/// Names only the key, so oldResxKey stays null for every field above.
							/// </summary>
							public static implicit operator Key(string key) => new Key(key);
						}

						public class StringKey : BaseStringKey
						{
							public StringKey(string key, string str = null) : base(key, str) { }

							public static implicit operator StringKey(string key) => new StringKey(key);
						}

						public class AllKey : AllKeysBase
						{
							public AllKey() : base(false) { }
						}
					}
				}
			}
		}
	}
}
