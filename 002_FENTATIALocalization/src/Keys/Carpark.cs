/*
 * Declares localization key names as read-only static fields inside nested static classes under
 * Carpark, each written as a string literal that an implicit conversion turns into a key object.
 * Every class, the outer one included, declares its own Key, StringKey and AllKey types, so a
 * field typed Key takes the type of its innermost enclosing class. Each class also creates exactly
 * one AllKey, and every AllKey passes false to AllKeysBase. Each class builds its field objects
 * once, in the order they are written, when its static fields are initialized.
 */
namespace FENTATIA.Localization.Keys
{
	using FENTATIA.Localization;
	/// <summary>
	/// Outer scope for every key group; its own Key, StringKey and AllKey types are hidden inside
	/// each nested class by that class's types of the same names.
	/// </summary>
	public static class Carpark 
	{
		/// <summary>
		/// Typed as Carpark.AllKey below; Carpark.AllKeys and Carpark.Actions.AllKeys are separate
		/// objects of separate classes, even though both derive from AllKeysBase.
		/// </summary>
		public static readonly AllKey AllKeys = new AllKey();

		/// <summary>
		/// Holds no key fields of its own; its only field is AllKeys, and its key strings live in
		/// SwitchTo.
		/// </summary>
		public static class Actions 
		{
			public static readonly AllKey AllKeys = new AllKey();

			/// <summary>
			/// Ten numbered keys, Configuration1 to Configuration10, each holding a string
			/// identical to its field name.
			/// </summary>
			public static class SwitchTo 
			{
				/// <summary>
				/// The literal goes through SwitchTo.Key's implicit operator, so this field equals
				/// new SwitchTo.Key("Configuration1") with oldResxKey left null.
				/// </summary>
				public static readonly Key Configuration1 = "Configuration1";
				public static readonly Key Configuration2 = "Configuration2";
				public static readonly Key Configuration3 = "Configuration3";
				public static readonly Key Configuration4 = "Configuration4";
				public static readonly Key Configuration5 = "Configuration5";
				public static readonly Key Configuration6 = "Configuration6";
				public static readonly Key Configuration7 = "Configuration7";
				public static readonly Key Configuration8 = "Configuration8";
				public static readonly Key Configuration9 = "Configuration9";
				public static readonly Key Configuration10 = "Configuration10";
				/// <summary>
				/// Written after the ten keys, so by textual-order static initialization those
				/// fields already hold their objects when this AllKey is built; moving it above
				/// them would reverse that order.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();

				/// <summary>
				/// Each scope has its own Key class, so a SwitchTo key is a different type from an
				/// Actions or Carpark key, and a parameter typed as one will not accept the others.
				/// </summary>
				public class Key : BaseKey
				{
					/// <summary>
					/// Passes both arguments to BaseKey unchanged; any check on key or oldResxKey
					/// is left to the base constructor.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

					/// <summary>
					/// Runs for every string-initialized field above. It always calls the
					/// one-argument constructor, so keys made this way never carry an oldResxKey,
					/// and each conversion creates a new object.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Counterpart of Key built on BaseStringKey, pairing a key with an optional str
				/// value.
				/// </summary>
				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }

					/// <summary>
					/// Supplies only the key string, so str keeps its default of null; call the
					/// constructor directly when a str value is needed.
					/// </summary>
					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				/// <summary>
				/// Adds nothing to AllKeysBase beyond fixing its constructor argument to false.
				/// </summary>
				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}

			/// <summary>
			/// Within Actions, but outside SwitchTo, an unqualified Key means this class;
			/// SwitchTo's fields resolve to SwitchTo.Key instead.
			/// </summary>
			public class Key : BaseKey
			{
				/// <summary>
				/// Same forwarding as every Key constructor here: key and oldResxKey go straight to
				/// BaseKey.
				/// </summary>
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				/// <summary>
				/// Forwards key and str to BaseStringKey with no change.
				/// </summary>
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Hidden by the nested classes' own Key types, so code inside them must write Carpark.Key
		/// to reach this one.
		/// </summary>
		public class Key : BaseKey
		{
			public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

			public static implicit operator Key(string key)
			{
				// Creates a fresh Carpark.Key on each conversion, with no oldResxKey.
				return new Key(key);
			}
		}

		public class StringKey : BaseStringKey
		{
			public StringKey(string key, string str = null) : base(key, str) { }

			public static implicit operator StringKey(string key)
			{
				return new StringKey(key);
			}
		}

		public class AllKey : AllKeysBase
		{
			public AllKey() : base(false)
			{
			}
		}

		/// <summary>
		/// Seventeen command keys; ReadPeakData and ReadAllChartSelected each have a matching Stop
		/// key held as a separate field.
		/// </summary>
		public static class CommandV8 
		{
			/// <summary>
			/// Typed as CommandV8.Key because name lookup picks the nearest enclosing Key, so a
			/// field added here never becomes a Carpark.Key.
			/// </summary>
			public static readonly Key SelectAll = "SelectAll";
			public static readonly Key UnSelectAll = "UnSelectAll";
			public static readonly Key UpdateDiagnostic = "UpdateDiagnostic";
			public static readonly Key CalibrateSensor = "CalibrateSensor";
			public static readonly Key ReadSettings = "ReadSettings";
			public static readonly Key WriteSettings = "WriteSettings";
			public static readonly Key FilterExpanderTitle = "FilterExpanderTitle";
			public static readonly Key EnableStaticReferenceChart = "EnableStaticReferenceChart";
			public static readonly Key EnableDynamicReferenceChart = "EnableDynamicReferenceChart";
			public static readonly Key EnableMeasureChart = "EnableMeasureChart";
			public static readonly Key EnableCrossTalkChart = "EnableCrossTalkChart";
			public static readonly Key ReadPeakData = "ReadPeakData";
			public static readonly Key ReadPeakDataStop = "ReadPeakDataStop";
			public static readonly Key CopyChartToClipboard = "CopyChartToClipboard";
			public static readonly Key CopyChartToFile = "CopyChartToFile";
			public static readonly Key ReadAllChartSelected = "ReadAllChartSelected";
			public static readonly Key ReadAllChartSelectedStop = "ReadAllChartSelectedStop";
			/// <summary>
			/// Created after all seventeen keys above it, by textual order.
			/// </summary>
			public static readonly AllKey AllKeys = new AllKey();

			/// <summary>
			/// The implicit operator of this class is what turns each CommandV8 literal above into
			/// an object.
			/// </summary>
			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Thirty parameter keys; HeaderParameterV8 repeats every one of them in the same order and
		/// adds three more.
		/// </summary>
		public static class ParameterV8 
		{
			/// <summary>
			/// Holds the same string as HeaderParameterV8.Name, but as its own ParameterV8.Key
			/// object, so the two fields are neither the same instance nor the same type.
			/// </summary>
			public static readonly Key Name = "Name";
			public static readonly Key SIN = "SIN";
			public static readonly Key LLP = "LLP";
			public static readonly Key FilterMeas = "FilterMeas";
			public static readonly Key NearPeakOut = "NearPeakOut";
			public static readonly Key TotalPeakOut = "TotalPeakOut";
			public static readonly Key PeakMissed = "PeakMissed";
			public static readonly Key TotalPeak = "TotalPeak";
			public static readonly Key AreaNumSample = "AreaNumSample";
			public static readonly Key AreaMinDiffValue = "AreaMinDiffValue";
			public static readonly Key MaskWidth = "MaskWidth";
			public static readonly Key NearPositionSample = "NearPositionSample";
			public static readonly Key NearPeakValue = "NearPeakValue";
			public static readonly Key NearMaskPeak = "NearMaskPeak";
			public static readonly Key FarPositionSample = "FarPositionSample";
			public static readonly Key FarPeakValue = "FarPeakValue";
			public static readonly Key CrossTalkLevel = "CrossTalkLevel";
			public static readonly Key CrossTalkCounter = "CrossTalkCounter";
			public static readonly Key EnableNoPeakCheck = "EnableNoPeakCheck";
			public static readonly Key EnableLocalCal = "EnableLocalCal";
			public static readonly Key DisableLed = "DisableLed";
			public static readonly Key EnableAutoCalAmp = "EnableAutoCalAmp";
			public static readonly Key EnableLockLedOccupied = "EnableLockLedOccupied";
			public static readonly Key EnableLockLedNotOccupied = "EnableLockLedNotOccupied";
			public static readonly Key EnableLockStatusOccupied = "EnableLockStatusOccupied";
			public static readonly Key EnableLockStatusNotOccupied = "EnableLockStatusNotOccupied";
			public static readonly Key EnableDemoCaseMode = "EnableDemoCaseMode";
			public static readonly Key PowVoltage = "PowVoltage";
			public static readonly Key DupVoltage = "DupVoltage";
			public static readonly Key Temperature = "Temperature";
			/// <summary>
			/// Last field of the class, initialized once all thirty keys exist.
			/// </summary>
			public static readonly AllKey AllKeys = new AllKey();

			/// <summary>
			/// Keeps parameter keys a distinct type from the header keys even where both hold the
			/// same string.
			/// </summary>
			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Thirty-three keys: ParameterV8's thirty in the same order, with PartNumber inserted
		/// after Name and two title keys appended at the end.
		/// </summary>
		public static class HeaderParameterV8 
		{
			public static readonly Key Name = "Name";
			/// <summary>
			/// Present only in this class; ParameterV8 has no PartNumber field.
			/// </summary>
			public static readonly Key PartNumber = "PartNumber";
			public static readonly Key SIN = "SIN";
			public static readonly Key LLP = "LLP";
			public static readonly Key FilterMeas = "FilterMeas";
			public static readonly Key NearPeakOut = "NearPeakOut";
			public static readonly Key TotalPeakOut = "TotalPeakOut";
			public static readonly Key PeakMissed = "PeakMissed";
			public static readonly Key TotalPeak = "TotalPeak";
			public static readonly Key AreaNumSample = "AreaNumSample";
			public static readonly Key AreaMinDiffValue = "AreaMinDiffValue";
			public static readonly Key MaskWidth = "MaskWidth";
			public static readonly Key NearPositionSample = "NearPositionSample";
			public static readonly Key NearPeakValue = "NearPeakValue";
			public static readonly Key NearMaskPeak = "NearMaskPeak";
			public static readonly Key FarPositionSample = "FarPositionSample";
			public static readonly Key FarPeakValue = "FarPeakValue";
			public static readonly Key CrossTalkLevel = "CrossTalkLevel";
			public static readonly Key CrossTalkCounter = "CrossTalkCounter";
			public static readonly Key EnableNoPeakCheck = "EnableNoPeakCheck";
			public static readonly Key EnableLocalCal = "EnableLocalCal";
			public static readonly Key DisableLed = "DisableLed";
			public static readonly Key EnableAutoCalAmp = "EnableAutoCalAmp";
			public static readonly Key EnableLockLedOccupied = "EnableLockLedOccupied";
			public static readonly Key EnableLockLedNotOccupied = "EnableLockLedNotOccupied";
			public static readonly Key EnableLockStatusOccupied = "EnableLockStatusOccupied";
			public static readonly Key EnableLockStatusNotOccupied = "EnableLockStatusNotOccupied";
			public static readonly Key EnableDemoCaseMode = "EnableDemoCaseMode";
			public static readonly Key PowVoltage = "PowVoltage";
			public static readonly Key DupVoltage = "DupVoltage";
			public static readonly Key Temperature = "Temperature";
			/// <summary>
			/// TitleMultiEditing and TitleReferenceEditing have no counterpart in ParameterV8.
			/// </summary>
			public static readonly Key TitleMultiEditing = "TitleMultiEditing";
			public static readonly Key TitleReferenceEditing = "TitleReferenceEditing";
			/// <summary>
			/// Declared after all thirty-three keys, so they are initialized first.
			/// </summary>
			public static readonly AllKey AllKeys = new AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Ten keys; FilterMeas0 and FilterMeas1, like Peak0 and Peak1, differ only by their
		/// trailing digit, both in field name and in string.
		/// </summary>
		public static class ComboLabelParameterV8 
		{
			/// <summary>
			/// The string "FilterMeas0" is not the same text as ParameterV8.FilterMeas's
			/// "FilterMeas", so the two are separate keys.
			/// </summary>
			public static readonly Key FilterMeas0 = "FilterMeas0";
			public static readonly Key FilterMeas1 = "FilterMeas1";
			public static readonly Key Disable = "Disable";
			public static readonly Key Enable = "Enable";
			public static readonly Key Measures = "Measures";
			public static readonly Key Points = "Points";
			public static readonly Key Samples = "Samples";
			public static readonly Key Peak0 = "Peak0";
			public static readonly Key Peak1 = "Peak1";
			public static readonly Key Auto = "Auto";
			public static readonly AllKey AllKeys = new AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Five keys; the four after Title carry the prefixes P1_ to P4_ in both field name and
		/// string.
		/// </summary>
		public static class ChartList 
		{
			/// <summary>
			/// Title holds the same text as TooltipDiagnostic.Title, but as a ChartList.Key object
			/// of a different type.
			/// </summary>
			public static readonly Key Title = "Title";
			public static readonly Key P1_Measure128 = "P1_Measure128";
			public static readonly Key P2_Reference128 = "P2_Reference128";
			public static readonly Key P3_CrossTalk = "P3_CrossTalk";
			public static readonly Key P4_History = "P4_History";
			public static readonly AllKey AllKeys = new AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Fourteen keys; NearPeakOut, TotalPeakOut, PeakMissed and TotalPeak reuse strings from
		/// the parameter classes, here as ChartTitle.Key objects.
		/// </summary>
		public static class ChartTitle 
		{
			public static readonly Key Measure = "Measure";
			public static readonly Key Reference = "Reference";
			public static readonly Key CrossTalk = "CrossTalk";
			public static readonly Key Mask = "Mask";
			public static readonly Key Peak = "Peak";
			public static readonly Key FarAnalysis = "FarAnalysis";
			public static readonly Key NearPeakOut = "NearPeakOut";
			public static readonly Key TotalPeakOut = "TotalPeakOut";
			public static readonly Key PeakMissed = "PeakMissed";
			public static readonly Key TotalPeak = "TotalPeak";
			public static readonly Key Status = "Status";
			public static readonly Key Area = "Area";
			/// <summary>
			/// X_AxisTitle and KX_AxisTitle are two separate strings, and so two separate keys.
			/// </summary>
			public static readonly Key X_AxisTitle = "X_AxisTitle";
			public static readonly Key KX_AxisTitle = "KX_AxisTitle";
			/// <summary>
			/// Initialized after all fourteen keys, by textual order.
			/// </summary>
			public static readonly AllKey AllKeys = new AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Nine keys, with Title first and eight diagnostic entries after it.
		/// </summary>
		public static class TooltipDiagnostic 
		{
			public static readonly Key Title = "Title";
			public static readonly Key SensorIsPresent = "SensorIsPresent";
			public static readonly Key PowVoltageDropError = "PowVoltageDropError";
			public static readonly Key DuplineVoltageDrop = "DuplineVoltageDrop";
			public static readonly Key BaseHolderFault = "BaseHolderFault";
			public static readonly Key LocalButtonFault = "LocalButtonFault";
			public static readonly Key CalibrationError = "CalibrationError";
			public static readonly Key SensorElementDamaged = "SensorElementDamaged";
			public static readonly Key CrossTalkError = "CrossTalkError";
			/// <summary>
			/// Built after the nine keys declared above it.
			/// </summary>
			public static readonly AllKey AllKeys = new AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Twenty-six keys: each of six operations has Request, RequestError, Replay and
		/// ReplayError, while SmartDupline has only Request and Replay. For example, ReadSettings
		/// contributes four fields, and six operations times four plus two gives twenty-six.
		/// </summary>
		public static class LogLive 
		{
			public static readonly Key ReadSettingsRequest = "ReadSettingsRequest";
			public static readonly Key ReadSettingsRequestError = "ReadSettingsRequestError";
			public static readonly Key ReadSettingsReplay = "ReadSettingsReplay";
			public static readonly Key ReadSettingsReplayError = "ReadSettingsReplayError";
			public static readonly Key ReadDiagnosticRequest = "ReadDiagnosticRequest";
			public static readonly Key ReadDiagnosticRequestError = "ReadDiagnosticRequestError";
			public static readonly Key ReadDiagnosticReplay = "ReadDiagnosticReplay";
			public static readonly Key ReadDiagnosticReplayError = "ReadDiagnosticReplayError";
			public static readonly Key ReadPeakRequest = "ReadPeakRequest";
			public static readonly Key ReadPeakRequestError = "ReadPeakRequestError";
			public static readonly Key ReadPeakReplay = "ReadPeakReplay";
			public static readonly Key ReadPeakReplayError = "ReadPeakReplayError";
			public static readonly Key WriteSettingsRequest = "WriteSettingsRequest";
			public static readonly Key WriteSettingsRequestError = "WriteSettingsRequestError";
			public static readonly Key WriteSettingsReplay = "WriteSettingsReplay";
			public static readonly Key WriteSettingsReplayError = "WriteSettingsReplayError";
			public static readonly Key ReadChartDataRequest = "ReadChartDataRequest";
			public static readonly Key ReadChartDataRequestError = "ReadChartDataRequestError";
			public static readonly Key ReadChartDataReplay = "ReadChartDataReplay";
			public static readonly Key ReadChartDataReplayError = "ReadChartDataReplayError";
			public static readonly Key CalibrationRequest = "CalibrationRequest";
			public static readonly Key CalibrationRequestError = "CalibrationRequestError";
			public static readonly Key CalibrationReplay = "CalibrationReplay";
			public static readonly Key CalibrationReplayError = "CalibrationReplayError";
			/// <summary>
			/// SmartDupline has no Error variants, unlike the six operations above it.
			/// </summary>
			public static readonly Key SmartDuplineRequest = "SmartDuplineRequest";
			public static readonly Key SmartDuplineReplay = "SmartDuplineReplay";
			/// <summary>
			/// Placing new operation keys above this field keeps them initialized before AllKeys is
			/// built.
			/// </summary>
			public static readonly AllKey AllKeys = new AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Fourteen keys: seven whose names start with Is, plus module, description and tab title
		/// keys.
		/// </summary>
		public static class Info 
		{
			public static readonly Key SelectedModules = "SelectedModules";
			public static readonly Key RemainingModules = "RemainingModules";
			public static readonly Key IsReadingSettings = "IsReadingSettings";
			public static readonly Key IsWritingSettings = "IsWritingSettings";
			public static readonly Key IsReadingDiagnostic = "IsReadingDiagnostic";
			public static readonly Key IsReadingPeak = "IsReadingPeak";
			public static readonly Key IsReadingChart = "IsReadingChart";
			public static readonly Key IsCalibrating = "IsCalibrating";
			public static readonly Key IsSmartDuplineFrame = "IsSmartDuplineFrame";
			public static readonly Key SensorHolderDescription = "SensorHolderDescription";
			public static readonly Key SensorDescription = "SensorDescription";
			public static readonly Key TabSensorTitle = "TabSensorTitle";
			public static readonly Key TabSensorChartTitle = "TabSensorChartTitle";
			public static readonly Key TabSensorLogTitle = "TabSensorLogTitle";
			/// <summary>
			/// Created after the fourteen keys, in textual order.
			/// </summary>
			public static readonly AllKey AllKeys = new AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}

		/// <summary>
		/// Groups five nested message classes; it declares no keys of its own, only AllKeys, and
		/// each nested class holds a separate AllKeys of its own type.
		/// </summary>
		public static class UserMessages 
		{
			public static readonly AllKey AllKeys = new AllKey();

			/// <summary>
			/// Declares only AllKeys and its three key types, with no key fields.
			/// </summary>
			public static class ActionResults 
			{
				public static readonly AllKey AllKeys = new AllKey();

				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }

					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}

			/// <summary>
			/// One key, whose string matches its field name exactly.
			/// </summary>
			public static class Errors 
			{
				public static readonly Key DiscoveryNeededBeforeLineAddressing = "DiscoveryNeededBeforeLineAddressing";
				/// <summary>
				/// Initialized after DiscoveryNeededBeforeLineAddressing, by textual order.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();

				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }

					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}

			/// <summary>
			/// Like ActionResults, holds only AllKeys and the three key types.
			/// </summary>
			public static class Infos 
			{
				public static readonly AllKey AllKeys = new AllKey();

				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }

					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}

			/// <summary>
			/// Two keys; CalibrateSensor repeats the string of CommandV8.CalibrateSensor but is a
			/// separate Questions.Key object.
			/// </summary>
			public static class Questions 
			{
				public static readonly Key ResetCarparkAddresses = "ResetCarparkAddresses";
				public static readonly Key CalibrateSensor = "CalibrateSensor";
				/// <summary>
				/// Built after both question keys.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();

				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }

					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}

			/// <summary>
			/// Two keys whose long strings match their field names exactly.
			/// </summary>
			public static class Warnings 
			{
				public static readonly Key DistanceWillBeWrittenIntoAllSelectedSensors = "DistanceWillBeWrittenIntoAllSelectedSensors";
				public static readonly Key ModulesNotCompatibleWithSelectedLocation = "ModulesNotCompatibleWithSelectedLocation";
				/// <summary>
				/// Created after both warning keys, by textual order.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();

				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }

					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}

			/// <summary>
			/// Type for fields declared directly in UserMessages; each of the five nested classes
			/// uses its own Key instead.
			/// </summary>
			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				public static implicit operator Key(string key)
				{
					// Each conversion makes a new UserMessages.Key with no oldResxKey.
					return new Key(key);
				}
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }

				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			/// <summary>
			/// Like every AllKey here, it only passes false to AllKeysBase.
			/// </summary>
			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}
	}
}
