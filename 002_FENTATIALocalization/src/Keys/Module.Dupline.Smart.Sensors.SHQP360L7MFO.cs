/*
 * Defines the localization keys for SHQP360L7MFO: a top-level Description, a Settings group of
 * titles, labels and tooltips, a LedWorkMode group of six mode names, and a LedBrightness group of
 * three levels. Each group carries its own Key, StringKey and AllKey, and within a group the field
 * type Key resolves to the innermost declaration, so keys from different groups are separate types
 * under BaseKey.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Module
	{
		public static partial class Dupline
		{
			public static partial class Smart
			{
				public static class SHQP360L7MFO
				{
					public static readonly Key Description = "Description";

					/// <summary>
					/// Assigned after Description because static initializers run in textual order.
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

					/// <summary>
					/// These fields match the SHQP360L7MF Settings list name for name, yet they use
					/// this class's own Key type and are not shared with it.
					/// </summary>
					public static class Settings
					{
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
						/// <summary>
						/// FlashModeToolTip capitalizes ToolTip while TooltipFilterA and
						/// TooltipFilterB do not; each literal keeps its field's exact casing.
						/// </summary>
						public static readonly Key FlashModeToolTip = "FlashModeToolTip";

						/// <summary>
						/// Built once all eighteen Settings keys above are assigned.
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

					/// <summary>
					/// Same six modes as in SHQP360L7MF; each literal here becomes a
					/// LedWorkMode.Key.
					/// </summary>
					public static class LedWorkMode
					{
						public static readonly Key Off = "Off";
						public static readonly Key Fastoutput = "Fastoutput";
						public static readonly Key Presence = "Presence";
						public static readonly Key Movement = "Movement";
						public static readonly Key Alarm = "Alarm";
						public static readonly Key GuideLed = "GuideLed";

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

					/// <summary>
					/// Three brightness levels, typed with LedBrightness.Key rather than the
					/// Settings or LedWorkMode key types.
					/// </summary>
					public static class LedBrightness
					{
						/// <summary>
						/// Each string converts through the implicit operator below, so no old resx
						/// key is attached.
						/// </summary>
						public static readonly Key Low = "Low";
						public static readonly Key High = "High";
						public static readonly Key Auto = "Auto";

						/// <summary>
						/// Placed after Low, High and Auto so their initializers run before this
						/// AllKey is constructed.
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
							/// <summary>
							/// Passes false to AllKeysBase, the same argument every AllKey in these
							/// classes uses.
							/// </summary>
							public AllKey() : base(false) { }
						}
					}
				}
			}
		}
	}
}
