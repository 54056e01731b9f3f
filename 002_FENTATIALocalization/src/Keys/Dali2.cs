/*
 * Declares string-valued Key fields, grouped by nested static classes into areas: column headers,
 * sources, devices, instances and their events, gear, messages, progress, discovery, commands,
 * fly-outs, and gateway diagnostics and errors. Each field is initialised from a string literal,
 * so Key must accept an implicit conversion from string. The classes have no methods. Their only
 * state is these read-only fields, set once by each class's static initialiser, so callers need no
 * particular order of calls. Short strings such as "Title", "Name", "Status" or "S0" recur in many
 * classes, so the holding class is what tells them apart in code.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

/// <summary>
/// Root holder. Being static, it cannot be instantiated or used as a type argument, and it only
/// scopes the nested classes. A key is reached by its full path, for example
/// Dali2.Instance.Evt.Pir.E00Occupied. Fields are static readonly rather than const, so none of
/// them can appear as a switch case label or an attribute argument. Changing a string literal
/// changes the entry that is looked up while every caller still compiles. Renaming a field does the
/// reverse.
/// </summary>
public static class Dali2
{
	/// <summary>
	/// Header keys for the top-level table plus a nested Groups class. Status and StatusTooltip
	/// exist both here and in Groups with the same strings, but they are separate fields.
	/// Dali2.Gear.Header is an unrelated class of the same simple name.
	/// </summary>
	public static class Header 
	{
		/// <summary>
		/// The same four field names and strings are repeated in Dali2.Field. Editing one set does
		/// not touch the other.
		/// </summary>
		public static readonly Key GwSin			= "GwSin";
		public static readonly Key GwSa				= "GwSa";
		public static readonly Key DaliSa			= "DaliSa";
		public static readonly Key DaliRdn			= "DaliRdn";

		public static readonly Key TypeName			= "TypeName";
		public static readonly Key UserName			= "UserName";

		public static readonly Key Index			= "Index";
		public static readonly Key Name				= "Name";
		public static readonly Key Sa				= "Sa";
		public static readonly Key SaProject		= "SaProject";
		public static readonly Key SaField			= "SaField";
		public static readonly Key Source			= "Source";
		/// <summary>
		/// Four entries here have a matching Tooltip field: Source, Status, LastCmd and Link.
		/// Index, Name, Sa, SaProject, SaField and Enabled have none, so code that builds a tooltip
		/// for every column cannot rely on a partner existing.
		/// </summary>
		public static readonly Key SourceTooltip	= "SourceTooltip";
		public static readonly Key Status			= "Status";
		public static readonly Key StatusTooltip	= "StatusTooltip";
		public static readonly Key LastCmd			= "LastCmd";
		public static readonly Key LastCmdTooltip	= "LastCmdTooltip";
		public static readonly Key Enabled			= "Enabled";

        /// <summary>
        /// The three Tab keys share the Tab prefix in both the field name and the string.
        /// </summary>
        public static readonly Key TabCmd           = "TabCmd";
        public static readonly Key TabGroups        = "TabGroups";
        public static readonly Key TabLogs          = "TabLogs";

        public static readonly Key Link             = "Link";
        public static readonly Key LinkTooltip      = "LinkTooltip";

		public static class Groups 
		{
            /// <summary>
            /// Status comes in three forms here: a header, its tooltip, and StatusTooltipCell,
            /// which is the only key in the file with a Cell suffix. Every other entry in this
            /// class is a label and tooltip pair.
            /// </summary>
            public static readonly Key Status               = "Status";
            public static readonly Key StatusTooltip        = "StatusTooltip";
            public static readonly Key StatusTooltipCell    = "StatusTooltipCell";
            public static readonly Key Name                 = "Name";
            public static readonly Key NameTooltip          = "NameTooltip";
            public static readonly Key Booked               = "Booked";
            public static readonly Key BookedTooltip        = "BookedTooltip";
            public static readonly Key Min                  = "Min";
            public static readonly Key MinTooltip           = "MinTooltip";
            public static readonly Key Max                  = "Max";
            public static readonly Key MaxTooltip           = "MaxTooltip";
            /// <summary>
            /// TcMin and TcMax here carry the strings "TcMin" and "TcMax". The same strings are
            /// held by Dali2.Gear.Header.TcMin and TcMax.
            /// </summary>
            public static readonly Key TcMin                = "TcMin";
            public static readonly Key TcMinTooltip         = "TcMinTooltip";
            public static readonly Key TcMax                = "TcMax";
            public static readonly Key TcMaxTooltip         = "TcMaxTooltip";
		}
	}

	/// <summary>
	/// Inside this class the simple name Field resolves to the member Source.Field, not to the
	/// sibling class Dali2.Field, because C# name lookup finds the nearer declaration first.
	/// </summary>
	public static class Source 
	{
		public static readonly Key Field            = "Field";
		public static readonly Key Project			= "Project";
	}

	/// <summary>
	/// Holds the same four names and strings as the first four fields of Header.
	/// </summary>
	public static class Field
	{
		public static readonly Key GwSin			= "GwSin";
		public static readonly Key GwSa				= "GwSa";
		public static readonly Key DaliSa			= "DaliSa";
		public static readonly Key DaliRdn			= "DaliRdn";
	}

	/// <summary>
	/// FieldRowTitle has the string "FieldRowTitle" here, in Instance and in Gear alike. The three
	/// fields differ only by their holding class.
	/// </summary>
	public static class Device 
	{
		public static readonly Key Name				= "Name";
		public static readonly Key FieldRowTitle 	= "FieldRowTitle";
		
		/// <summary>
		/// Within Dali2.Device, the name Field means this nested class. Dali2.Field must be written
		/// qualified from inside Device.
		/// </summary>
		public static class Field
		{
			/// <summary>
			/// ProjectSa, DeviceSa and Instances have no tooltip partner. Each of Gtin, Fw, Id, Hw,
			/// Std and Ctrl has one, listed in the same order further down.
			/// </summary>
			public static readonly Key ProjectSa				= "ProjectSa";
			public static readonly Key DeviceSa					= "DeviceSa";
			
			public static readonly Key Instances				= "Instances";
			public static readonly Key Gtin						= "Gtin";
			public static readonly Key Fw						= "Fw";
			public static readonly Key Id						= "Id";
			public static readonly Key Hw						= "Hw";
			public static readonly Key Std						= "Std";
			public static readonly Key Ctrl						= "Ctrl";

			public static readonly Key GtinTooltip				= "GtinTooltip";
			public static readonly Key FwTooltip				= "FwTooltip";
			public static readonly Key IdTooltip				= "IdTooltip";
			public static readonly Key HwTooltip				= "HwTooltip";
			public static readonly Key StdTooltip				= "StdTooltip";
			public static readonly Key CtrlTooltip				= "CtrlTooltip";
		}
		
		/// <summary>
		/// Nine status keys. ResetState, SaMask, PowerOn, Disconected and Conflict also appear in
		/// Dali2.Gear.Diag with the same strings, as separate fields.
		/// </summary>
		public static class Diag 
		{
			public static readonly Key InputError				= "InputError";
			public static readonly Key QuiescentMode			= "QuiescentMode";
			public static readonly Key AppActive				= "AppActive";
			public static readonly Key AppCtrlErr				= "AppCtrlErr";
			public static readonly Key SaMask					= "SaMask";
			public static readonly Key PowerOn					= "PowerOn";
			public static readonly Key ResetState				= "ResetState";
			public static readonly Key Disconected				= "Disconected";
			public static readonly Key Conflict					= "Conflict";
		}
	}

	public static class Instance 
	{
		/// <summary>
		/// Within Dali2.Instance, the simple names Name and Field resolve to the nested classes
		/// below, not to Dali2.Field or Device.Name.
		/// </summary>
		public static readonly Key FieldRowTitle 	= "FieldRowTitle";

		public static class Name 
		{
			/// <summary>
			/// Five instance-kind names. This is a class named Name, so Instance.Name is not itself
			/// a Key and cannot be passed where a Key is expected.
			/// </summary>
			public static readonly Key GenericInput = "GenericInput";
			public static readonly Key PushButtonInput = "PushButtonInput";
			public static readonly Key AbsoluteInput = "AbsoluteInput";
			public static readonly Key OccupancySensor = "OccupancySensor";
			public static readonly Key LightSensor = "LightSensor";
		}

		/// <summary>
		/// Largest field list in the file. Title, CalmetoTitle and CalmetoPirLedTitle are the three
		/// entries with a Title suffix. Numbering starts at 0 for Group0 to Group2 and
		/// CalmetoActivePir0 to 2, but at 1 for CalmetoPirLed1 to 6. Code that maps an index onto
		/// these names must use the matching base.
		/// </summary>
		public static class Field
		{
			public static readonly Key Index					= "Index";
			public static readonly Key Type						= "Type";
			public static readonly Key Group					= "Group";
			public static readonly Key Group0					= "Group0";
			public static readonly Key Group1					= "Group1";
			public static readonly Key Group2					= "Group2";
			public static readonly Key Enabled					= "Enabled";
			public static readonly Key Resolution				= "Resolution";
			public static readonly Key EvtFilter				= "EvtFilter";
			public static readonly Key EvtScheme				= "EvtScheme";
			public static readonly Key EvtPriority				= "EvtPriority";
			public static readonly Key EvtTitle				    = "EvtPriority";
			/// <summary>
			/// Status, Offset, Multiplier, Decimal and DataFormat have no tooltip or Min partners
			/// here.
			/// </summary>
			public static readonly Key Status					= "Status";
			public static readonly Key Offset					= "Offset";
			public static readonly Key Multiplier				= "Multiplier";
			public static readonly Key Decimal					= "Decimal";
			public static readonly Key DataFormat				= "DataFormat";			
			public static readonly Key Title					= "Title";

			/// <summary>
			/// Nine Timer keys follow. Only TimerShort and TimerDouble have a Min variant. Catching
			/// is grouped with them but carries no Timer prefix.
			/// </summary>
			public static readonly Key TimerShort				= "TimerShort";
			public static readonly Key TimerShortMin			= "TimerShortMin";
			public static readonly Key TimerDouble				= "TimerDouble";
			public static readonly Key TimerDoubleMin			= "TimerDoubleMin";
			public static readonly Key TimerRepeat				= "TimerRepeat";
			public static readonly Key TimerStuck				= "TimerStuck";
			public static readonly Key TimerDead				= "TimerDead";
			public static readonly Key TimerReport				= "TimerReport";
			public static readonly Key TimerHold				= "TimerHold";
			public static readonly Key Catching					= "Catching";

			/// <summary>
			/// Hys has the single partner HysMin. There is no HysMax key.
			/// </summary>
			public static readonly Key Hys						= "Hys";
			public static readonly Key HysMin					= "HysMin";

			/// <summary>
			/// Sixteen keys share the Calmeto prefix. The literal values in
			/// Instance.Calmeto.Pir.FilterMode and LedMode are the short strings S0 upward, not
			/// these.
			/// </summary>
			public static readonly Key CalmetoTitle				= "CalmetoTitle";
			public static readonly Key CalmetoSensitivity		= "CalmetoSensitivity";
			public static readonly Key CalmetoFilterMode		= "CalmetoFilterMode";
			public static readonly Key CalmetoPulseWindow		= "CalmetoPulseWindow";
			public static readonly Key CalmetoPulseNumber		= "CalmetoPulseNumber";
			public static readonly Key CalmetoActivePir0		= "CalmetoActivePir0";
			public static readonly Key CalmetoActivePir1		= "CalmetoActivePir1";
			public static readonly Key CalmetoActivePir2		= "CalmetoActivePir2";
			public static readonly Key CalmetoSensitivitySmart	= "CalmetoSensitivitySmart";
			public static readonly Key CalmetoPirLedTitle		= "CalmetoPirLedTitle";
			public static readonly Key CalmetoPirLed1			= "CalmetoPirLed1";
			public static readonly Key CalmetoPirLed2			= "CalmetoPirLed2";
			public static readonly Key CalmetoPirLed3			= "CalmetoPirLed3";
			public static readonly Key CalmetoPirLed4			= "CalmetoPirLed4";
			public static readonly Key CalmetoPirLed5			= "CalmetoPirLed5";
			public static readonly Key CalmetoPirLed6			= "CalmetoPirLed6";
		}

		public static class Diag 
		{
			/// <summary>
			/// Err0 to Err4 are five numbered error keys, plus NotEnabled. Dali2.Device.Diag and
			/// Gear.Diag use named keys instead of numbers.
			/// </summary>
			public static readonly Key Err0						= "Err0";
			public static readonly Key Err1						= "Err1";
			public static readonly Key Err2						= "Err2";
			public static readonly Key Err3						= "Err3";
			public static readonly Key Err4						= "Err4";
			public static readonly Key NotEnabled				= "NotEnabled";
		}

		/// <summary>
		/// Event keys per instance kind. Numbering restarts at E00 in each nested class, so a
		/// prefix such as E00 alone does not identify an event. For example, E00Released, E00Level,
		/// E00Occupied and E00Position all carry distinct strings because of their suffixes.
		/// </summary>
		public static class Evt 
		{
			public static class PushButton							
			{
				/// <summary>
				/// Eight keys, E00 to E07. The two-digit prefix makes an ordinal text sort of the
				/// strings match their numeric order.
				/// </summary>
				public static readonly Key E00Released				= "E00Released";
				public static readonly Key E01Pressed				= "E01Pressed";
				public static readonly Key E02PressShort			= "E02PressShort";
				public static readonly Key E03PressDouble			= "E03PressDouble";
				public static readonly Key E04PressLongStart		= "E04PressLongStart";
				public static readonly Key E05PressLongRepeat		= "E05PressLongRepeat";
				public static readonly Key E06PressLongStop			= "E06PressLongStop";
				public static readonly Key E07Stuck					= "E07Stuck";
			}

			public static class Lux
			{
				public static readonly Key E00Level					= "E00Level";
			}

			public static class Pir
			{
				/// <summary>
				/// Five keys, E00 to E04, following the same two-digit numbering as PushButton.
				/// </summary>
				public static readonly Key E00Occupied				= "E00Occupied";
				public static readonly Key E01Vacant				= "E01Vacant";
				public static readonly Key E02Repeat				= "E02Repeat";
				public static readonly Key E03Movement				= "E03Movement";
				public static readonly Key E04NoMovement			= "E04NoMovement";
			}

			public static class AnalogInput
			{
				public static readonly Key E00Position				= "E00Position";
			}

			public static class Scheme 
			{
				/// <summary>
				/// Five keys, S0 to S4. The same five strings also appear in Calmeto.Pir.FilterMode
				/// and LedMode, as distinct fields.
				/// </summary>
				public static readonly Key S0						= "S0";
				public static readonly Key S1						= "S1";
				public static readonly Key S2						= "S2";
				public static readonly Key S3						= "S3";
				public static readonly Key S4						= "S4";
			}

			public static class Priority 
			{
				/// <summary>
				/// This class holds only P2, P3, P4 and P5. There is no P0 or P1 field, so a
				/// numeric priority cannot be turned into a field here for values below 2 or above
				/// 5.
				/// </summary>
				public static readonly Key P2						= "P2";
				public static readonly Key P3						= "P3";
				public static readonly Key P4						= "P4";
				public static readonly Key P5						= "P5";
			}
		}

		public static class Calmeto 
		{
			public static class Pir
			{
				public static class FilterMode 
				{
					/// <summary>
					/// Six keys, S0 to S5, reusing the string values of Evt.Scheme for the first
					/// five.
					/// </summary>
					public static readonly Key S0 = "S0";
					public static readonly Key S1 = "S1";
					public static readonly Key S2 = "S2";
					public static readonly Key S3 = "S3";
					public static readonly Key S4 = "S4";
					public static readonly Key S5 = "S5";
				}

				public static class LedMode
				{
					/// <summary>
					/// Fifteen keys, S0 to S14, with single-digit numbers. If the strings are ever
					/// sorted as text, S10 to S14 fall between S1 and S2, not after S9.
					/// </summary>
					public static readonly Key S0 = "S0";
					public static readonly Key S1 = "S1";
					public static readonly Key S2 = "S2";
					public static readonly Key S3 = "S3";
					public static readonly Key S4 = "S4";
					public static readonly Key S5 = "S5";
					public static readonly Key S6 = "S6";
					public static readonly Key S7 = "S7";
					public static readonly Key S8 = "S8";
					public static readonly Key S9 = "S9";
					public static readonly Key S10 = "S10";
					public static readonly Key S11 = "S11";
					public static readonly Key S12 = "S12";
					public static readonly Key S13 = "S13";
					public static readonly Key S14 = "S14";
				}
			}
		}
	}

	public static class Gear 
	{
		/// <summary>
		/// Tooltips kept at the top level of Gear, apart from Gear.Header. Link has On and Off
		/// variants for both gear and group, giving four tooltip keys.
		/// </summary>
		public static readonly Key LinkOnGearToolTip	= "LinkOnGearToolTip";
		public static readonly Key LinkOffGearToolTip	= "LinkOffGearToolTip";
		public static readonly Key LinkOnGroupToolTip	= "LinkOnGroupToolTip";
		public static readonly Key LinkOffGroupToolTip	= "LinkOffGroupToolTip";
		public static readonly Key MaskTooltip			= "MaskTooltip";
		public static readonly Key ValueTooltip			= "ValueTooltip";
		public static readonly Key FadeTimeTooltip		= "FadeTimeTooltip";
		public static readonly Key FadeRateTooltip		= "FadeRateTooltip";

		/// <summary>
		/// Declared before the nested classes but independent of them. None of the fields in this
		/// file reads another, so the textual order of initialisers has no effect.
		/// </summary>
		public static readonly Key FieldRowTitle 		= "FieldRowTitle";
		public static class Reserved 
		{
			/// <summary>
			/// Three keys. Std and Tc reuse strings also held by Device.Field.Std and
			/// Cmd.Action.Tc.
			/// </summary>
			public static readonly Key Auto = "Auto";
			public static readonly Key Std = "Std";
			public static readonly Key Tc = "Tc";
		}

		public static class Field
		{
			/// <summary>
			/// Title opens the main group and TcTitle opens the Tc group. The Tc group repeats the
			/// pattern with TcMinPhy, TcMaxPhy, TcMin, TcMax, TcPowerOn and TcSystemFailure.
			/// </summary>
			public static readonly Key Title = "Title";

			/// <summary>
			/// Sa, Rna and Type have no Min, Max or tooltip partners in this class. Tooltips for
			/// gear columns live in Gear.Header.
			/// </summary>
			public static readonly Key Sa = "Sa";
			public static readonly Key Rna = "Rna";
			public static readonly Key Type = "Type";
			public static readonly Key PhyMin = "PhyMin";
			public static readonly Key Min = "Min";
			public static readonly Key Max = "Max";
			public static readonly Key FadeRate = "FadeRate";
			public static readonly Key FadeTime = "FadeTime";
			public static readonly Key PowerOn = "PowerOn";
			public static readonly Key SystemFailure = "SystemFailure";

			public static readonly Key TcTitle = "TcTitle";
			public static readonly Key TcMinPhy = "TcMinPhy";
			public static readonly Key TcMaxPhy = "TcMaxPhy";
			public static readonly Key TcMin = "PhyTcMin";
			public static readonly Key TcMax = "PhyTcMax";
			public static readonly Key TcPowerOn = "TcPowerOn";
			public static readonly Key TcSystemFailure = "TcSystemFailure";
		}

		public static class Header 
		{
			/// <summary>
			/// Label keys for the gear table columns. Each label field has a field named with a
			/// Tooltip suffix.
			/// </summary>
			public static readonly Key Link = "Link";
			public static readonly Key LinkTooltip = "LinkTooltip";
			public static readonly Key Reserved = "Reserved";
			public static readonly Key ReservedTooltip = "ReservedTooltip";
			public static readonly Key Type = "Type";
			public static readonly Key TypeTooltip = "TypeTooltip";

			/// <summary>
			/// Sixteen G fields, G01 to G16, each followed by a tooltip field, with two-digit
			/// numbers so ordinal order follows numeric order.
			/// </summary>
			public static readonly Key G01 = "G01";
			public static readonly Key G01Tooltip = "G02Tooltip";
			public static readonly Key G02 = "G02";
			public static readonly Key G02Tooltip = "G03Tooltip";
			public static readonly Key G03 = "G03";
			public static readonly Key G03Tooltip = "G04Tooltip";
			public static readonly Key G04 = "G04";
			public static readonly Key G04Tooltip = "G05Tooltip";
			public static readonly Key G05 = "G05";
			public static readonly Key G05Tooltip = "G06Tooltip";
			public static readonly Key G06 = "G06";
			public static readonly Key G06Tooltip = "G07Tooltip";
			public static readonly Key G07 = "G07";
			public static readonly Key G07Tooltip = "G07Tooltip";
			public static readonly Key G08 = "G08";
			public static readonly Key G08Tooltip = "G08Tooltip";
			public static readonly Key G09 = "G09";
			public static readonly Key G09Tooltip = "G09Tooltip";
			public static readonly Key G10 = "G10";
			public static readonly Key G10Tooltip = "G10Tooltip";
			public static readonly Key G11 = "G11";
			public static readonly Key G11Tooltip = "G11Tooltip";
			public static readonly Key G12 = "G12";
			public static readonly Key G12Tooltip = "G12Tooltip";
			public static readonly Key G13 = "G13";
			public static readonly Key G13Tooltip = "G13Tooltip";
			public static readonly Key G14 = "G14";
			public static readonly Key G14Tooltip = "G14Tooltip";
			public static readonly Key G15 = "G15";
			public static readonly Key G15Tooltip = "G15Tooltip";
			public static readonly Key G16 = "G16";
			public static readonly Key G16Tooltip = "G16Tooltip";

			/// <summary>
			/// Sixteen S fields, S01 to S16, each followed by its tooltip field. Both the field
			/// names and the strings match pairwise.
			/// </summary>
			public static readonly Key S01 = "S01";
			public static readonly Key S01Tooltip = "S01Tooltip";
			public static readonly Key S02 = "S02";
			public static readonly Key S02Tooltip = "S02Tooltip";
			public static readonly Key S03 = "S03";
			public static readonly Key S03Tooltip = "S03Tooltip";
			public static readonly Key S04 = "S04";
			public static readonly Key S04Tooltip = "S04Tooltip";
			public static readonly Key S05 = "S05";
			public static readonly Key S05Tooltip = "S05Tooltip";
			public static readonly Key S06 = "S06";
			public static readonly Key S06Tooltip = "S06Tooltip";
			public static readonly Key S07 = "S07";
			public static readonly Key S07Tooltip = "S07Tooltip";
			public static readonly Key S08 = "S08";
			public static readonly Key S08Tooltip = "S08Tooltip";
			public static readonly Key S09 = "S09";
			public static readonly Key S09Tooltip = "S09Tooltip";
			public static readonly Key S10 = "S10";
			public static readonly Key S10Tooltip = "S10Tooltip";
			public static readonly Key S11 = "S11";
			public static readonly Key S11Tooltip = "S11Tooltip";
			public static readonly Key S12 = "S12";
			public static readonly Key S12Tooltip = "S12Tooltip";
			public static readonly Key S13 = "S13";
			public static readonly Key S13Tooltip = "S13Tooltip";
			public static readonly Key S14 = "S14";
			public static readonly Key S14Tooltip = "S14Tooltip";
			public static readonly Key S15 = "S15";
			public static readonly Key S15Tooltip = "S15Tooltip";
			public static readonly Key S16 = "S16";
			public static readonly Key S16Tooltip = "S16Tooltip";

			/// <summary>
			/// Level columns, each paired with a tooltip field: PhyMin, Min, Max, PowerOn,
			/// SystemFailure, then FadeTime and FadeRate below.
			/// </summary>
			public static readonly Key PhyMin = "PhyMin";
			public static readonly Key PhyMinTooltip = "PhyMinTooltip";
			public static readonly Key Min = "Min";
			public static readonly Key MinTooltip = "MinTooltip";
			public static readonly Key Max = "Max";
			public static readonly Key MaxTooltip = "MaxTooltip";
			public static readonly Key PowerOn = "PowerOn";
			public static readonly Key PowerOnTooltip = "PowerOnTooltip";
			public static readonly Key SystemFailure = "SystemFailure";
			public static readonly Key SystemFailureTooltip = "SystemFailureTooltip";
			/// <summary>
			/// Lookup uses the string as written; FadeTimeTooltip below has its own
			/// string.
			/// </summary>
			public static readonly Key FadeTime = "FadeTime";
			public static readonly Key FadeTimeTooltip = "FadeTimeTooltip";
			public static readonly Key FadeRate = "FadeRate";
			public static readonly Key FadeRateTooltip = "FadeRateTooltip";
			/// <summary>
			/// Tc counterparts of the level columns, from TcPhyMin to TcSystemFailure, each with a
			/// tooltip field.
			/// </summary>
			public static readonly Key TcPhyMin = "TcPhyMin";
			public static readonly Key TcPhyMinTooltip = "TcPhyMinTooltip";
			public static readonly Key TcPhyMax = "TcPhyMax";
			public static readonly Key TcPhyMaxTooltip = "TcPhyMaxTooltip";
			public static readonly Key TcMin = "TcMin";
			public static readonly Key TcMinTooltip = "TcMinTooltip";
			public static readonly Key TcMax = "TcMax";
			public static readonly Key TcMaxTooltip = "TcMaxTooltip";
			public static readonly Key TcPowerOn = "TcPowerOn";
			public static readonly Key TcPowerOnTooltip = "TcPowerOnTooltip";
			public static readonly Key TcSystemFailure = "TcSystemFailure";
			public static readonly Key TcSystemFailureTooltip = "TcSystemFailureTooltip";
		}

		public static class Diag 
		{
			/// <summary>
			/// Ten keys. FailureGear, FailureLamp, LampOn, LimitErr and FadeOn appear only here.
			/// The remaining five share strings with Device.Diag.
			/// </summary>
			public static readonly Key FailureGear				= "FailureGear";
			public static readonly Key FailureLamp				= "FailureLamp";
			public static readonly Key LampOn					= "LampOn";
			public static readonly Key LimitErr					= "LimitErr";
			public static readonly Key FadeOn					= "FadeOn";
			public static readonly Key ResetState				= "ResetState";
			public static readonly Key SaMask					= "SaMask";
			public static readonly Key PowerOn					= "PowerOn";
			public static readonly Key Disconected				= "Disconected";
			public static readonly Key Conflict					= "Conflict";
		}
    }

	public static class Msg 
	{
		/// <summary>
		/// DiscoveryFull, DiscoveryNew and DiscoverySa carry the same strings as Cmd.Gateway's
		/// three discovery fields.
		/// </summary>
		public static readonly Key DiscoveryFull				= "DiscoveryFull";
		public static readonly Key DiscoveryNew					= "DiscoveryNew";
		public static readonly Key DiscoverySa					= "DiscoverySa";
		public static readonly Key ReadGateway					= "ReadGateway";
		public static readonly Key WriteAll						= "WriteAll";
		public static readonly Key ResetGateway					= "ResetGateway";

		/// <summary>
		/// NotWrite and the three Sel keys form one group, then the Dev keys. Each carries its
		/// field name as its string.
		/// </summary>
		public static readonly Key NotWrite						= "NotWrite";
		public static readonly Key SelWrite						= "SelWrite";
		public static readonly Key SelReset						= "SelReset";
		public static readonly Key SelDeleteSa					= "SelDeleteSa";

		public static readonly Key DevWrite		= "DevWrite";
		public static readonly Key DevReset		= "DevReset";
		public static readonly Key DevSetSa		= "DevSetSa";
		public static readonly Key DevDeleteSa	= "DevDeleteSa";
		public static readonly Key Save			= "Save";
		public static readonly Key ChangedDevice = "ChangedDevice";
		public static readonly Key ChangedGear = "ChangedGear";

		/// <summary>
		/// The only key in Msg whose string is a phrase of several words joined together.
		/// </summary>
		public static readonly Key UpdateInstanceNotNull = "UpdateInstanceNotNull";

		public static readonly Key GwError = "GwError";

		/// <summary>
		/// DeleteGear has the same string as Cmd.Tab.DeleteGear. DeleteDevice and DeleteInstance
		/// have no equivalent there.
		/// </summary>
		public static readonly Key DeleteGear = "DeleteGear";
		public static readonly Key DeleteDevice = "DeleteDevice";
		public static readonly Key DeleteInstance = "DeleteInstance";
	}

	public static class Progress 
	{
		/// <summary>
		/// Progress keys. Discovered also exists in Dali2.Discovery with the same string, as a
		/// different field.
		/// </summary>
		public static readonly Key Sending					= "Sending";
		public static readonly Key Discovering				= "Discovering";
		public static readonly Key Discovered				= "Discovered";
		public static readonly Key Gears					= "Gears";
		public static readonly Key Devices					= "Devices";
		public static readonly Key GatheringTypes			= "GatheringTypes";
		public static readonly Key GatheringData			= "GatheringData";
		public static readonly Key GatheredData				= "GatheredData";

		/// <summary>
		/// Tasks and Steps are kept apart from the phase keys above. Their strings are plain words
		/// with no prefix.
		/// </summary>
		public static readonly Key Tasks					= "Tasks";
		public static readonly Key Steps					= "Steps";
	}

    public static class Discovery
    {
        /// <summary>
        /// Outcome keys for a discovered item, ending with Discovered and Disconnected.
        /// </summary>
        public static readonly Key AddedOk = "AddedOk";
        public static readonly Key SinMultiple = "SinMultiple";
        public static readonly Key PartNumberError = "PartNumberError";
        public static readonly Key SlotFull = "SlotFull";
        public static readonly Key ReadyForAdd = "ReadyForAdd";
        public static readonly Key SubmasterError = "SubmasterError";
        public static readonly Key SubmasterNotYetAdded = "SubmasterNotYetAdded";
        public static readonly Key Discovered = "Discovered";
        public static readonly Key Disconnected = "Disconnected";

        /// <summary>
        /// Three label keys kept apart from the outcome keys. PartNumber shares its stem with
        /// PartNumberError above.
        /// </summary>
        public static readonly Key PartNumber = "PartNumber";
        public static readonly Key SinObject = "SinObject";
        public static readonly Key FwRev = "FwRev";
    }

    /// <summary>
    /// Command keys. Inside Cmd, the simple names Gear, Device and Instance resolve to the nested
    /// Cmd classes, not to Dali2.Gear, Dali2.Device or Dali2.Instance, which must be qualified from
    /// here.
    /// </summary>
    public static class Cmd
    {
        public static class Gateway
        {
            /// <summary>
            /// Every class under Cmd that has a Title field uses the same string "Title". Only the
            /// holding class distinguishes them.
            /// </summary>
            public static readonly Key Title		        = "Title";

			// Discovery
			public static readonly Key DiscoveryFull	    = "DiscoveryFull";
			public static readonly Key DiscoveryNew		    = "DiscoveryNew";
			public static readonly Key DiscoverySa		    = "DiscoverySa";
			/// <summary>
			/// Stop exists only here, with no matching Msg or Progress key.
			/// </summary>
			public static readonly Key Stop		            = "Stop";
		}

		public static class Action 
		{
			/// <summary>
			/// Fields for a single command action: target, command, scene, level, Tc, send and
			/// timeout.
			/// </summary>
			public static readonly Key Title				= "Title";
			public static readonly Key Address				= "Address";
			public static readonly Key Command				= "Command";
			public static readonly Key Scene				= "Scene";
			public static readonly Key Level				= "Level";
			public static readonly Key Tc					= "Tc";
            public static readonly Key Send                 = "Send";
            public static readonly Key Timeout              = "Timeout";

            public static class Val
            {
                /// <summary>
                /// Fifteen keys, A00 to A14, each with a two-digit prefix. A09GoToScene and A11Dapc
                /// are the values that pair with the Scene and Level fields of Action.
                /// </summary>
                public static readonly Key A00Off							= "A00Off";
                public static readonly Key A01Up							= "A01Up";
                public static readonly Key A02Down							= "A02Down";
                public static readonly Key A03RecallMin						= "A03RecallMin";
                public static readonly Key A04RecallMax						= "A04RecallMax";
                public static readonly Key A05StepUp						= "A05StepUp";
                public static readonly Key A06StepDown						= "A06StepDown";
                public static readonly Key A07OnAndStepUp					= "A07OnAndStepUp";
                public static readonly Key A08tepDownAndOff					= "A08tepDownAndOff";
                public static readonly Key A09GoToScene						= "A09GoToScene";
                public static readonly Key A10GoToLastActiveLevel			= "A10GoToLastActiveLevel";
                public static readonly Key A11Dapc							= "A11Dapc";
                public static readonly Key A12Identify						= "A12Identify";
                public static readonly Key A13TimeoutReload					= "A13TimeoutReload";
                public static readonly Key A14TimeoutExit					= "A14TimeoutExit";
            }
		}

		public static class Tab 
		{
			/// <summary>
			/// Link and unlink come in All and Selected forms. CheckLink, EnableDragDrop, BestFit
			/// and DeleteGear are single actions.
			/// </summary>
			public static readonly Key AllLink				= "AllLink";
			public static readonly Key AllUnlink			= "AllUnlink";
			public static readonly Key SelectedLink			= "SelectedLink";
			public static readonly Key SelectedUnlink		= "SelectedUnlink";
			public static readonly Key CheckLink			= "CheckLink";
			public static readonly Key EnableDragDrop		= "EnableDragDrop";
			public static readonly Key BestFit				= "BestFit";
			public static readonly Key DeleteGear			= "DeleteGear";
		}

		// CmdGear
		public static class Gear
		{
			/// <summary>
			/// Cmd.Gear. Its first seven field names and strings also appear in Cmd.Device, which
			/// adds BestSettings and four bulk keys.
			/// </summary>
			public static readonly Key Title				= "Title";
			public static readonly Key Read					= "Read";
			public static readonly Key Write				= "Write";
			public static readonly Key Reset				= "Reset";
			public static readonly Key ChangeSa				= "ChangeSa";
			public static readonly Key Delete				= "Delete";
			public static readonly Key Undo					= "Undo";
		}

		// CmdDevice
		public static class Device 
		{
			/// <summary>
			/// Cmd.Device. It adds HighlightSame, UpdateSelected, AddSelectedAsNew and DeleteAll to
			/// the gear set, but also holds ChangeSa and Delete.
			/// </summary>
			public static readonly Key Title				= "Title";
			public static readonly Key BestSettings			= "BestSettings";
			public static readonly Key Read					= "Read";
			public static readonly Key Write				= "Write";
			public static readonly Key Reset				= "Reset";
			public static readonly Key ChangeSa				= "ChangeSa";
			public static readonly Key Delete				= "Delete";
			public static readonly Key Undo					= "Undo";
			public static readonly Key HighlightSame		= "HighlightSame";
			public static readonly Key UpdateSelected		= "UpdateSelected";
			public static readonly Key AddSelectedAsNew		= "AddSelectedAsNew";
			public static readonly Key DeleteAll			= "DeleteAll";
		}

		// CmdInstance
		public static class Instance 
		{
			/// <summary>
			/// Cmd.Instance. It has no ChangeSa or Delete, unlike Cmd.Gear and Cmd.Device.
			/// </summary>
			public static readonly Key Title				= "Title";
			public static readonly Key BestSettings			= "BestSettings";
			public static readonly Key Read					= "Read";
			public static readonly Key Write				= "Write";
			public static readonly Key Reset				= "Reset";
			public static readonly Key Undo					= "Undo";
		}

		public static class TemporaryMode 
		{
			/// <summary>
			/// Five keys. Reload and Exit share wording with Cmd.Action.Val A13TimeoutReload and
			/// A14TimeoutExit, though the strings differ.
			/// </summary>
			public static readonly Key Title				= "Title";
			public static readonly Key Reload				= "Reload";
			public static readonly Key Exit					= "Exit";
			public static readonly Key Update				= "Update";
			public static readonly Key Remaining			= "Remaining";
		}

		public static class Address 
		{
			/// <summary>
			/// Three target kinds. Group here is a different field from Instance.Field.Group,
			/// though the strings are equal.
			/// </summary>
			public static readonly Key Broadcast			= "Broadcast";
			public static readonly Key Selected				= "Selected";
			public static readonly Key Group				= "Group";
		}

		/// <summary>
		/// Commands for the current selection. As in Cmd.Gear and Cmd.Device, Write here uses the
		/// string "Write".
		/// </summary>
		public static class Selected 
		{
			public static class Gear 
			{							
				/// <summary>
				/// Inside Selected, Gear and Device mean these nested classes. GetStatus appears
				/// only in Selected.Gear.
				/// </summary>
				public static readonly Key Title			= "Title";
				public static readonly Key Read				= "Read";
				public static readonly Key Write			= "Write";
				public static readonly Key Reset			= "Reset";
				public static readonly Key GetStatus		= "GetStatus";
				public static readonly Key Undo				= "Undo";
			}
			
			public static class Device 
			{
				/// <summary>
				/// Selected.Device matches Selected.Gear except that BestSettings takes the place
				/// of GetStatus.
				/// </summary>
				public static readonly Key Title			= "Title";
				public static readonly Key Read				= "Read";
				public static readonly Key Write			= "Write";
				public static readonly Key Reset			= "Reset";
				public static readonly Key BestSettings		= "BestSettings";
				public static readonly Key Undo				= "Undo";
			}
		}
	}

	
	public static class FlyOut 
	{
		/// <summary>
		/// AddGear, AddGroup and AddDevice each hold the same five field names and strings.
		/// AddInstance adds a sixth, MsgNoDevice.
		/// </summary>
		public static class AddGear 
		{
			public static readonly Key Title					= "Title";
			public static readonly Key Msg						= "Msg";
			public static readonly Key MsgNoAny					= "MsgNoAny";
			public static readonly Key Cmd						= "Cmd";
			public static readonly Key Open						= "Open";
		}

		public static class AddGroup 
		{
			public static readonly Key Title					= "Title";
			public static readonly Key Msg						= "Msg";
			public static readonly Key MsgNoAny					= "MsgNoAny";
			public static readonly Key Cmd						= "Cmd";
			public static readonly Key Open						= "Open";
		}

		public static class AddDevice 
		{
			public static readonly Key Title					= "Title";
			public static readonly Key Msg						= "Msg";
			public static readonly Key MsgNoAny					= "MsgNoAny";
			public static readonly Key Cmd						= "Cmd";
			public static readonly Key Open						= "Open";
		}

		public static class AddInstance 
		{
			public static readonly Key Title					= "Title";
			public static readonly Key Msg						= "Msg";
			public static readonly Key MsgNoDevice				= "MsgNoDevice";
			public static readonly Key MsgNoAny					= "MsgNoAny";
			public static readonly Key Cmd						= "Cmd";
			public static readonly Key Open						= "Open";
		}

		public static class TableCmd 
		{
			/// <summary>
			/// TableCmd holds Title and Open plus four Show keys for groups, scenes, levels and Tc.
			/// </summary>
			public static readonly Key Title					= "Title";
			public static readonly Key Open						= "Open";
			public static readonly Key ShowGroups				= "ShowGroups";
			public static readonly Key ShowScenes				= "ShowScenes";
			public static readonly Key ShowLevels				= "ShowLevels";
			public static readonly Key ShowTc					= "ShowTc";
		}
	}


	public static class Gw
	{
		public static class Diag
		{
			/// <summary>
			/// Five keys, each with a Some prefix, covering disconnection, conflict, and gear, lamp
			/// and device errors.
			/// </summary>
			public static readonly Key SomeDisconected				= "SomeDisconected";
			public static readonly Key SomeConflict					= "SomeConflict";
			public static readonly Key SomeErrGear					= "SomeErrGear";
			public static readonly Key SomeErrLamp					= "SomeErrLamp";
			public static readonly Key SomeErrDev					= "SomeErrDev";
		}

		public static class Error
		{
			/// <summary>
			/// Eighteen keys, E00 to E17, with an underscore after the number. E00 to E05 carry a
			/// Scan prefix, E06 to E09 a Scheduler prefix, and E10 to E17 name the command step
			/// directly. Two-digit numbers keep ordinal order equal to numeric order.
			/// </summary>
			public static readonly Key E00_ScanInitError			= "E00_ScanInitError";
			public static readonly Key E01_ScanDiscoveringError		= "E01_ScanDiscoveringError";
			public static readonly Key E02_ScanGearReadError		= "E02_ScanGearReadError";
			public static readonly Key E03_ScanDeviceReadError		= "E03_ScanDeviceReadError";
			public static readonly Key E04_ScanGatheringInfoError	= "E04_ScanGatheringInfoError";
			public static readonly Key E05_ScanWaitDeviceDataError	= "E05_ScanWaitDeviceDataError";
			public static readonly Key E06_SchedulerWriteCmdError	= "E06_SchedulerWriteCmdError";
			public static readonly Key E07_SchedulerStartCmdError	= "E07_SchedulerStartCmdError";
			public static readonly Key E08_SchedulerWaitReplyError	= "E08_SchedulerWaitReplyError";
			public static readonly Key E09_SchedulerReplyError		= "E09_SchedulerReplyError";
			public static readonly Key E10_WriteCmdError			= "E10_WriteCmdError";
			public static readonly Key E11_StartCmdError			= "E11_StartCmdError";
			public static readonly Key E12_WaitExecCmdError			= "E12_WaitExecCmdError";
			public static readonly Key E13_WaitEndCmdError			= "E13_WaitEndCmdError";
			public static readonly Key E14_ReadReplyError			= "E14_ReadReplyError";
			public static readonly Key E15_WaitGearError			= "E15_WaitGearError";
			public static readonly Key E16_WaitDeviceError			= "E16_WaitDeviceError";
			public static readonly Key E17_WaitInstanceError		= "E17_WaitInstanceError";
		}
	}
}
