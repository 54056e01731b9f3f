/*
 * Declares fixed, typed localization keys for module descriptions as static readonly fields, each
 * built from a string literal through the implicit string-to-Key conversion defined at the bottom.
 * Each field's literal is identical to its field name, so the key text and the C# identifier can
 * be searched interchangeably. The nested Key type passes that string to Keys.BaseKey with no old
 * resource key. The AllKey instance is created last and exposed as AllKeys. Static initializers
 * run top to bottom when the class is first touched, so every Key field is assigned before AllKeys
 * is constructed.
 */
namespace FENTATIA.Localization.OldKeys
{
    /// <summary>
    /// Being static, the class cannot be instantiated; callers reach keys as
    /// ModuleDescriptions.Name, and the first such access runs the initializer of every field
    /// below, not just the one requested.
    /// </summary>
    public static class ModuleDescriptions
    {
	    #region Static Key
	    /// <summary>
	    /// Each initializer invokes the implicit operator on Key, so every line allocates a new Key
	    /// whose old resource key is null. Changing a literal changes the text handed to BaseKey,
	    /// while renaming a field only changes the C# name.
	    /// </summary>
	    public static readonly Key B4X_LUX = "B4X_LUX";
		public static readonly Key B5X_LUX = "B5X_LUX";
		public static readonly Key BSP_PIR90A_U = "BSP_PIR90A_U";
		public static readonly Key CMD_SMS01 = "CMD_SMS01";
		public static readonly Key DEBUGMODULE = "DEBUGMODULE";
		public static readonly Key EM21 = "EM21";
		public static readonly Key EM24 = "EM24";
		public static readonly Key EM26 = "EM26";
		public static readonly Key EM33 = "EM33";
		/// <summary>
		/// The EnergyGrp__ keys keep the double underscore inside the literal, so the text passed
		/// on contains both underscores exactly as written; variants that differ only by a suffix
		/// such as _pf are separate keys.
		/// </summary>
		public static readonly Key EnergyGrp__em21 = "EnergyGrp__em21";
		public static readonly Key EnergyGrp__em21_pf = "EnergyGrp__em21_pf";
		public static readonly Key EnergyGrp__em24_av0 = "EnergyGrp__em24_av0";
		public static readonly Key EnergyGrp__em24_av5 = "EnergyGrp__em24_av5";
		public static readonly Key EnergyGrp__em24_av5_pf = "EnergyGrp__em24_av5_pf";
		public static readonly Key EnergyGrp__em24_av6 = "EnergyGrp__em24_av6";
		public static readonly Key EnergyGrp__em24_av9_av2 = "EnergyGrp__em24_av9_av2";
		public static readonly Key EnergyGrp__em24_av9_av2_pf = "EnergyGrp__em24_av9_av2_pf";
		public static readonly Key EnergyGrp__em26_av5 = "EnergyGrp__em26_av5";
		public static readonly Key EnergyGrp__em26_av5_pf = "EnergyGrp__em26_av5_pf";
		public static readonly Key EnergyGrp__em26_av6 = "EnergyGrp__em26_av6";
		public static readonly Key EnergyGrp__em26_av6_pf = "EnergyGrp__em26_av6_pf";
		public static readonly Key EnergyGrp__em33 = "EnergyGrp__em33";
		/// <summary>
		/// The numeric suffixes belong to the key text, so FN__TempSys001, FN__TempSys002 and
		/// FN__TempSys003 are three independent keys rather than versions of one.
		/// </summary>
		public static readonly Key FN__AnalogComparator001 = "FN__AnalogComparator001";
		public static readonly Key FN__CarHeating001 = "FN__CarHeating001";
		public static readonly Key FN__FnSms001 = "FN__FnSms001";
		public static readonly Key FN__HumidityLevel001 = "FN__HumidityLevel001";
		public static readonly Key FN__IntruderMain001 = "FN__IntruderMain001";
		public static readonly Key FN__IntruderSec002 = "FN__IntruderSec002";
		public static readonly Key FN__LGT002 = "FN__LGT002";
		public static readonly Key FN__LGT004 = "FN__LGT004";
		public static readonly Key FN__LightLevel001 = "FN__LightLevel001";
		public static readonly Key FN__MuliPulseFunction001 = "FN__MuliPulseFunction001";
		public static readonly Key FN__Multigate001 = "FN__Multigate001";
		/// <summary>
		/// FN__Multigate001v2 is a distinct literal from FN__Multigate001 on the line above, so
		/// each has its own entry and neither falls back to the other.
		/// </summary>
		public static readonly Key FN__Multigate001v2 = "FN__Multigate001v2";
		public static readonly Key FN__Multipulse001 = "FN__Multipulse001";
		public static readonly Key FN__Playback001 = "FN__Playback001";
		public static readonly Key FN__Rollerblind001 = "FN__Rollerblind001";
		public static readonly Key FN__SCHEDULER002 = "FN__SCHEDULER002";
		public static readonly Key FN__Sequence001 = "FN__Sequence001";
		public static readonly Key FN__SimulatedHabitation001 = "FN__SimulatedHabitation001";
		public static readonly Key FN__SIREN001 = "FN__SIREN001";
		public static readonly Key FN__SmokeAlarm001 = "FN__SmokeAlarm001";
		public static readonly Key FN__TempReg001 = "FN__TempReg001";
		public static readonly Key FN__TempSys001 = "FN__TempSys001";
		public static readonly Key FN__TempSys002 = "FN__TempSys002";
		public static readonly Key FN__TempSys003 = "FN__TempSys003";
		public static readonly Key FN__TempSysCool001 = "FN__TempSysCool001";
		public static readonly Key FN__TempSysHeat002 = "FN__TempSysHeat002";
		public static readonly Key FN__TempZone001 = "FN__TempZone001";
		public static readonly Key FN__Timer001 = "FN__Timer001";
		public static readonly Key FN__WaterAlarm001 = "FN__WaterAlarm001";
		public static readonly Key FN__WindowControl001 = "FN__WindowControl001";
		public static readonly Key FN__WindSpeed001 = "FN__WindSpeed001";
		/// <summary>
		/// The two LC__ keys differ only in their last characters; each is its own Key instance
		/// with its own text.
		/// </summary>
		public static readonly Key LC__LOC000 = "LC__LOC000";
		public static readonly Key LC__LOCR00 = "LC__LOCR00";
		/// <summary>
		/// The four RS485 keys encode port and role in the literal, giving one key per combination
		/// of COM1 or COM2 with MASTER or SLAVE.
		/// </summary>
		public static readonly Key RS485COM1MASTER = "RS485COM1MASTER";
		public static readonly Key RS485COM1SLAVE = "RS485COM1SLAVE";
		public static readonly Key RS485COM2MASTER = "RS485COM2MASTER";
		public static readonly Key RS485COM2SLAVE = "RS485COM2SLAVE";
		public static readonly Key SH2MCG24 = "SH2MCG24";
		public static readonly Key SHSPP90LA = "SHSPP90LA";
		/// <summary>
		/// Entries from here on are not kept in alphabetical order. Position among the Key fields
		/// has no effect on their values, so a new key can go anywhere above AllKeys.
		/// </summary>
		public static readonly Key EnergyGrp__em23_av2_av9 = "EnergyGrp__em23_av2_av9";
		public static readonly Key EnergyGrp__em21_r = "EnergyGrp__em21_r";
		public static readonly Key EM2172DAV53XOSPFAD = "EM2172DAV53XOSPFAD";
		public static readonly Key EM2172DAV53XOSPFAP = "EM2172DAV53XOSPFAP";
		public static readonly Key EM2172DAV53XOSPFBD = "EM2172DAV53XOSPFBD";
		public static readonly Key EM2172DAV53XOSPFBP = "EM2172DAV53XOSPFBP";
		public static readonly Key EM2172DAV53XOSX = "EM2172DAV53XOSX";
		public static readonly Key EM2172DAV63XOSPFAD = "EM2172DAV63XOSPFAD";
		public static readonly Key EM2172DAV63XOSPFAP = "EM2172DAV63XOSPFAP";
		public static readonly Key EM2172DAV63XOSPFBD = "EM2172DAV63XOSPFBD";
		public static readonly Key EM2172DAV63XOSPFBP = "EM2172DAV63XOSPFBP";
		public static readonly Key EM2172DAV63XOSX = "EM2172DAV63XOSX";
		public static readonly Key EM2172RVV23XOSX = "EM2172RVV23XOSX";
		public static readonly Key EM2172RVV33XOSX = "EM2172RVV33XOSX";
		public static readonly Key EM2172RVV53XOSX = "EM2172RVV53XOSX";
		public static readonly Key EM23DINAV23XS1PFA = "EM23DINAV23XS1PFA";
		public static readonly Key EM23DINAV23XS1PFB = "EM23DINAV23XS1PFB";
		public static readonly Key EM23DINAV23XS1X = "EM23DINAV23XS1X";
		public static readonly Key EM23DINAV93XS1PFA = "EM23DINAV93XS1PFA";
		public static readonly Key EM23DINAV93XS1PFB = "EM23DINAV93XS1PFB";
		public static readonly Key EM23DINAV93XS1X = "EM23DINAV93XS1X";
		public static readonly Key EM24DINAV23XISPFA = "EM24DINAV23XISPFA";
		public static readonly Key EM24DINAV23XISPFB = "EM24DINAV23XISPFB";
		public static readonly Key EM24DINAV23XISX = "EM24DINAV23XISX";
		public static readonly Key EM24DINAV53DISPFA = "EM24DINAV53DISPFA";
		public static readonly Key EM24DINAV53DISPFB = "EM24DINAV53DISPFB";
		public static readonly Key EM24DINAV53DISX = "EM24DINAV53DISX";
		public static readonly Key EM24DINAV53LISX = "EM24DINAV53LISX";
		public static readonly Key EM24DINAV63DISX = "EM24DINAV63DISX";
		public static readonly Key EM24DINAV63LISX = "EM24DINAV63LISX";
		public static readonly Key EM24DINAV93XISPFA = "EM24DINAV93XISPFA";
		public static readonly Key EM24DINAV93XISPFB = "EM24DINAV93XISPFB";
		public static readonly Key EM24DINAV93XISX = "EM24DINAV93XISX";
		public static readonly Key EM2696AV53HI3S1PFA = "EM2696AV53HI3S1PFA";
		public static readonly Key EM2696AV53HI3S1PFB = "EM2696AV53HI3S1PFB";
		public static readonly Key EM2696AV53HI3S1XX = "EM2696AV53HI3S1XX";
		public static readonly Key EM2696AV53HO1S1PFA = "EM2696AV53HO1S1PFA";
		public static readonly Key EM2696AV53HO1S1PFB = "EM2696AV53HO1S1PFB";
		public static readonly Key EM2696AV53HO1S1XX = "EM2696AV53HO1S1XX";
		public static readonly Key EM2696AV53HO3S1PFA = "EM2696AV53HO3S1PFA";
		public static readonly Key EM2696AV53HO3S1PFB = "EM2696AV53HO3S1PFB";
		public static readonly Key EM2696AV53HO3S1XX = "EM2696AV53HO3S1XX";
		public static readonly Key EM2696AV53HR2S1PFA = "EM2696AV53HR2S1PFA";
		public static readonly Key EM2696AV53HR2S1PFB = "EM2696AV53HR2S1PFB";
		public static readonly Key EM2696AV53HR2S1XX = "EM2696AV53HR2S1XX";
		public static readonly Key EM2696AV63HI3S1PFA = "EM2696AV63HI3S1PFA";
		public static readonly Key EM2696AV63HI3S1PFB = "EM2696AV63HI3S1PFB";
		public static readonly Key EM2696AV63HI3S1XX = "EM2696AV63HI3S1XX";
		public static readonly Key EM2696AV63HO1S1PFA = "EM2696AV63HO1S1PFA";
		public static readonly Key EM2696AV63HO1S1PFB = "EM2696AV63HO1S1PFB";
		public static readonly Key EM2696AV63HO1S1XX = "EM2696AV63HO1S1XX";
		public static readonly Key EM2696AV63HO3S1PFA = "EM2696AV63HO3S1PFA";
		public static readonly Key EM2696AV63HO3S1PFB = "EM2696AV63HO3S1PFB";
		public static readonly Key EM2696AV63HO3S1XX = "EM2696AV63HO3S1XX";
		public static readonly Key EM2696AV63HR2S1PFA = "EM2696AV63HR2S1PFA";
		public static readonly Key EM2696AV63HR2S1PFB = "EM2696AV63HR2S1PFB";
		public static readonly Key EM2696AV63HR2S1XX = "EM2696AV63HR2S1XX";
		public static readonly Key EM33DINAV33XXSPF = "EM33DINAV33XXSPF";
		public static readonly Key EM33DINAV33XXSX = "EM33DINAV33XXSX";
		public static readonly Key EMWeather_station = "EMWeather_station";
		public static readonly Key EM2172VMV53XOSX = "EM2172VMV53XOSX";
		public static readonly Key EM2172VMV63XOSX = "EM2172VMV63XOSX";
		public static readonly Key SHOWEAGPS = "SHOWEAGPS";
		public static readonly Key SH2ROAC224_rev4 = "SH2ROAC224_rev4";
		public static readonly Key SH2RODC224_rev4 = "SH2RODC224_rev4";
		public static readonly Key SHDRODC230_rev4 = "SHDRODC230_rev4";
		public static readonly Key VMUEAV00XXXX = "VMUEAV00XXXX";
		public static readonly Key VMUEAV10XXXX = "VMUEAV10XXXX";
		public static readonly Key WM30 = "WM30";
		public static readonly Key WM40 = "WM40";
		public static readonly Key CHILLER = "CHILLER";
		public static readonly Key ROOFTOP = "ROOFTOP";
		public static readonly Key ZEPHIR = "ZEPHIR";
		/// <summary>
		/// These LogsLabels_ keys use a single underscore and sit alongside the module entries;
		/// they are built through the same conversion and are the same Key type.
		/// </summary>
		public static readonly Key LogsLabels_InstallationElementAlready = "LogsLabels_InstallationElementAlready";
		public static readonly Key LogsLabels_InstallationElementNull = "LogsLabels_InstallationElementNull";
		public static readonly Key LogsLabels_InstallationIdDup = "LogsLabels_InstallationIdDup";
		/// <summary>
		/// The lowercase x in these three literals is kept as written, so the key text differs from
		/// an all-uppercase spelling.
		/// </summary>
		public static readonly Key EM270xA = "EM270xA";
		public static readonly Key EM270xB = "EM270xB";
		public static readonly Key EM270xS = "EM270xS";
		public static readonly Key EM111DINAV71XS1PFB = "EM111DINAV71XS1PFB";
		public static readonly Key EM111DINAV71XS1X = "EM111DINAV71XS1X";
		public static readonly Key EM112DINAV01XS1PFB = "EM112DINAV01XS1PFB";
		public static readonly Key EM112DINAV01XS1X = "EM112DINAV01XS1X";
		public static readonly Key EM112DINAV11XS1PFB = "EM112DINAV11XS1PFB";
		public static readonly Key EM112DINAV11XS1X = "EM112DINAV11XS1X";
		public static readonly Key EM110DINAV81XS1PFB = "EM110DINAV81XS1PFB";
		public static readonly Key EM110DINAV81XS1X = "EM110DINAV81XS1X";
		public static readonly Key EM330DINAV53HS1PFA = "EM330DINAV53HS1PFA";
		public static readonly Key EM330DINAV53HS1PFB = "EM330DINAV53HS1PFB";
		public static readonly Key EM330DINAV53HS1X = "EM330DINAV53HS1X";
		public static readonly Key EM330DINAV53LS1PFA = "EM330DINAV53LS1PFA";
		public static readonly Key EM330DINAV53LS1PFB = "EM330DINAV53LS1PFB";
		public static readonly Key EM330DINAV53LS1X = "EM330DINAV53LS1X";
		public static readonly Key EM330DINAV63HS1PFA = "EM330DINAV63HS1PFA";
		public static readonly Key EM330DINAV63HS1PFB = "EM330DINAV63HS1PFB";
		public static readonly Key EM330DINAV63HS1X = "EM330DINAV63HS1X";
		public static readonly Key EM330DINAV63LS1PFA = "EM330DINAV63LS1PFA";
		public static readonly Key EM330DINAV63LS1PFB = "EM330DINAV63LS1PFB";
		public static readonly Key EM330DINAV63LS1X = "EM330DINAV63LS1X";
		public static readonly Key EM340DINAV23XS1PFA = "EM340DINAV23XS1PFA";
		public static readonly Key EM340DINAV23XS1PFB = "EM340DINAV23XS1PFB";
		public static readonly Key EM340DINAV23XS1X = "EM340DINAV23XS1X";
		public static readonly Key EM111DINAV81XS1PFB = "EM111DINAV81XS1PFB";
		public static readonly Key EM111DINAV81XS1X = "EM111DINAV81XS1X";
		public static readonly Key EM210_1P = "EM210_1P";
		public static readonly Key EM210_2P = "EM210_2P";
		public static readonly Key EM210_3P = "EM210_3P";
		public static readonly Key EM210_3P1 = "EM210_3P1";
		public static readonly Key EM210_3PN = "EM210_3PN";
		public static readonly Key SB2MCG324 = "SB2MCG324";
		public static readonly Key SBPSUSL = "SBPSUSL";
		public static readonly Key SBPSUSL15 = "SBPSUSL15";
		public static readonly Key SBPSUSL30 = "SBPSUSL30";
		public static readonly Key SBPSUSL45 = "SBPSUSL45";
		public static readonly Key SBPSUSCNT = "SBPSUSCNT";
		public static readonly Key SBPILED = "SBPILED";
		public static readonly Key SB2DI48524 = "SB2DI48524";
		/// <summary>
		/// Declared after all Key fields: static initializers run in textual order, so any field
		/// declared below this line would still be null while the AllKey constructor runs. New keys
		/// must be added above it.
		/// </summary>
		public static readonly AllKey AllKeys = new AllKey();
		#endregion

		#region Definitions
		/// <summary>
		/// Nested here, this Key is a different type from the Key nested in other key classes such
		/// as Networks. A field typed ModuleDescriptions.Key therefore cannot be given another
		/// class's key without a conversion, though both derive from Keys.BaseKey.
		/// </summary>
		public class Key : Keys.BaseKey
		{
			/// <summary>
			/// oldResxKey defaults to null. The implicit conversion below never supplies it, so
			/// every field in this class reaches BaseKey with only its key string; a caller that
			/// needs an old key must use this constructor directly.
			/// </summary>
			public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }

			#region CastOperator
			/// <summary>
			/// Lets a string literal stand where a Key is expected. Each conversion creates a new
			/// instance, so two conversions of the same string give two separate objects.
			/// </summary>
			public static implicit operator Key(string key)
			{
				return new Key(key);
			}
			#endregion
		}

		/// <summary>
		/// Subclasses AllKeysBase only to fix its constructor argument; it adds no members of its
		/// own.
		/// </summary>
		public class AllKey : AllKeysBase
		{
			/// <summary>
			/// Passes false to AllKeysBase and takes no arguments, so every AllKey created here is
			/// configured identically.
			/// </summary>
			public AllKey() : base(false) { }
		}

		#endregion
	}
}
