/*
 * Holds one resource key per entry as a static readonly field wrapping a string identical to its
 * field name. The nested SubMaster class redeclares two of the top-level keys. The keys are plain
 * values; the WebHelpLink(Key) constructor is what turns one into a help path, by localizing it
 * under the invariant culture.
 */
using ResourceLoader.Keys;

namespace FENTATIA.WebHelp.Links
{
	/// <summary>
	/// The class has no logic. Adding an entry means adding one more field in the same form.
	/// Removing or renaming a field breaks any code that references it at compile time, while the
	/// wrapped string is the value passed on to the key.
	/// </summary>
	public static class Modules
	{
		/// <summary>
		/// Strings copy the field names exactly, including lowercase x and mixed case such as
		/// BDBINCONxU. Keep the text exact when editing, since a changed string is a different key
		/// value.
		/// </summary>
		public static readonly Key B4XPIR90U						    = (Key)"B4XPIR90U";
		public static readonly Key B5XLS4U							    = (Key)"B5XLS4U";
		public static readonly Key B5XPIR90U						    = (Key)"B5XPIR90U";
		public static readonly Key BACCKEYPADDCU					    = (Key)"BACCKEYPADDCU";
		public static readonly Key BDAINVOLU						    = (Key)"BDAINVOLU";
		public static readonly Key BDARE13A							    = (Key)"BDARE13A";
		public static readonly Key BDARE13AU						    = (Key)"BDARE13AU";
		public static readonly Key BDASSTRI1						    = (Key)"BDASSTRI1";
		public static readonly Key BDBINCONxU						    = (Key)"BDBINCONxU";
		public static readonly Key BDBIOCP8xU						    = (Key)"BDBIOCP8xU";
		public static readonly Key BDDINCON4U						    = (Key)"BDDINCON4U";
		public static readonly Key BELPIR90						        = (Key)"BELPIR90";
		public static readonly Key BELTEMANA						    = (Key)"BELTEMANA";
		public static readonly Key BEWLSxU							    = (Key)"BEWLSxU";
		public static readonly Key BEWTEMDIS						    = (Key)"BEWTEMDIS";
		public static readonly Key BH2SEP230						    = (Key)"BH2SEP230";
		public static readonly Key BH4D230W2230						    = (Key)"BH4D230W2230";
		public static readonly Key BH4D500W230						    = (Key)"BH4D500W230";
		public static readonly Key BH4RE16A4230						    = (Key)"BH4RE16A4230";
		public static readonly Key BH4RE16A8230						    = (Key)"BH4RE16A8230";
		public static readonly Key BH4RO5A2230						    = (Key)"BH4RO5A2230";
		public static readonly Key BH4RO5ADC2230					    = (Key)"BH4RO5ADC2230";
		public static readonly Key BH4SSTRI8230						    = (Key)"BH4SSTRI8230";
		public static readonly Key BH8RE20A4230						    = (Key)"BH8RE20A4230";
		public static readonly Key BSBPIR90U						    = (Key)"BSBPIR90U";
		public static readonly Key BSDPIR90U						    = (Key)"BSDPIR90U";
		public static readonly Key BSEMAG							    = (Key)"BSEMAG";
		public static readonly Key BSFWATU							    = (Key)"BSFWATU";
		public static readonly Key BSGSMOxU							    = (Key)"BSGSMOxU";
		public static readonly Key BSHLUXU							    = (Key)"BSHLUXU";
		public static readonly Key BSITEMANAU						    = (Key)"BSITEMANAU";
		public static readonly Key BSKMAG							    = (Key)"BSKMAG";
		public static readonly Key BSMCAPSTD1						    = (Key)"BSMCAPSTD1";
		public static readonly Key BSNANE							    = (Key)"BSNANE";
		public static readonly Key BSPPIR90xU						    = (Key)"BSPPIR90xU";
		public static readonly Key CPA0501LS1X						    = (Key)"CPA0501LS1X";
		public static readonly Key CPA3001LS1V						    = (Key)"CPA3001LS1V";
		public static readonly Key CPA3001LS1X						    = (Key)"CPA3001LS1X";
		public static readonly Key CPT								    = (Key)"CPT";
		/// <summary>
		/// These entries follow the same one-line pattern as the rest; the whitespace that aligns
		/// the initializers has no effect.
		/// </summary>
		public static readonly Key EM23								    = (Key)"EM23";
		public static readonly Key EM24								    = (Key)"EM24";
		public static readonly Key EM26                                 = (Key)"EM26";
		public static readonly Key EM50								    = (Key)"EM50";
		public static readonly Key EM111							    = (Key)"EM111";
		public static readonly Key EM112							    = (Key)"EM112";
		public static readonly Key EM210							    = (Key)"EM210";
		public static readonly Key EM270							    = (Key)"EM270";
		public static readonly Key EM271							    = (Key)"EM271";
		public static readonly Key EM2172R							    = (Key)"EM2172R";
		public static readonly Key EM330							    = (Key)"EM330";
		public static readonly Key EM340							    = (Key)"EM340";
		public static readonly Key EM511							    = (Key)"EM511";
		public static readonly Key EM530							    = (Key)"EM530";
		public static readonly Key EM540							    = (Key)"EM540";
		public static readonly Key ET112							    = (Key)"ET112";
		public static readonly Key G34396470						    = (Key)"G34396470";
		public static readonly Key G43111120						    = (Key)"G43111120";
		public static readonly Key SB2DALIT8230						    = (Key)"SB2DALIT8230";
		public static readonly Key SB2REP230						    = (Key)"SB2REP230";
		public static readonly Key SB2WREP230						    = (Key)"SB2WREP230";
		public static readonly Key SBB4I2O24						    = (Key)"SBB4I2O24";
		public static readonly Key SBB4I2O230						    = (Key)"SBB4I2O230";
		public static readonly Key SH2D10V424						    = (Key)"SH2D10V424";
		public static readonly Key SH2D500W1230						    = (Key)"SH2D500W1230";
		public static readonly Key SH2D500WE230						    = (Key)"SH2D500WE230";
		public static readonly Key SH2RE1A424						    = (Key)"SH2RE1A424";
		public static readonly Key SH2RE16A2E230					    = (Key)"SH2RE16A2E230";
		public static readonly Key SH2RE16A4						    = (Key)"SH2RE16A4";
		public static readonly Key SH2ROAC224						    = (Key)"SH2ROAC224";
		public static readonly Key SH2RODC224						    = (Key)"SH2RODC224";
		public static readonly Key SH2SSTRI424						    = (Key)"SH2SSTRI424";
		public static readonly Key SHA4XP90L						    = (Key)"SHA4XP90L";
		public static readonly Key SHA4XP150						    = (Key)"SHA4XP150";
		public static readonly Key SHA4XP150L						    = (Key)"SHA4XP150L";
		public static readonly Key SHA4XTEMDIS						    = (Key)"SHA4XTEMDIS";
		public static readonly Key SHDWRE16AE230					    = (Key)"SHDWRE16AE230";
		public static readonly Key SHDWWISENxxx						    = (Key)"SHDWWISENxxx";
		public static readonly Key SHE5XP90L						    = (Key)"SHE5XP90L";
		public static readonly Key SHE5XP150L						    = (Key)"SHE5XP150L";
		public static readonly Key SHE5XTEMDIS						    = (Key)"SHE5XTEMDIS";
		public static readonly Key SHE5XWLS4xxx						    = (Key)"SHE5XWLS4xxx";
		public static readonly Key SHGxxxxLSx						    = (Key)"SHGxxxxLSx";
		public static readonly Key SHGxxxxSLD						    = (Key)"SHGxxxxSLD";
		public static readonly Key SHGxxxxSLT						    = (Key)"SHGxxxxSLT";
		public static readonly Key SHJWD200WExxx					    = (Key)"SHJWD200WExxx";
		public static readonly Key SHJWEM16A230						    = (Key)"SHJWEM16A230";
		public static readonly Key SHJWINS04						    = (Key)"SHJWINS04";
		public static readonly Key SHJWRE10AExxx					    = (Key)"SHJWRE10AExxx";
		public static readonly Key SHPINA224						    = (Key)"SHPINA224";
		public static readonly Key SHPINCNT4						    = (Key)"SHPINCNT4";
		public static readonly Key SHPINCNTS04						    = (Key)"SHPINCNTS04";
		public static readonly Key SHPINT1P1						    = (Key)"SHPINT1P1";
		public static readonly Key SHPINV2T1P124					    = (Key)"SHPINV2T1P124";
		public static readonly Key SHPINV324						    = (Key)"SHPINV324";
		public static readonly Key SHPOUTV224						    = (Key)"SHPOUTV224";
		public static readonly Key SHSBP90L							    = (Key)"SHSBP90L";
		public static readonly Key SHSDP90L							    = (Key)"SHSDP90L";
		public static readonly Key SHSPP90Lx						    = (Key)"SHSPP90Lx";
		public static readonly Key SHSQP360L						    = (Key)"SHSQP360L";
		public static readonly Key SHSUxxxx							    = (Key)"SHSUxxxx";
		public static readonly Key SHSUxxxxD						    = (Key)"SHSUxxxxD";
		public static readonly Key SHxxXLS2TEMDIS					    = (Key)"SHxxXLS2TEMDIS";
		public static readonly Key SxQP360Lxxx						    = (Key)"SxQP360Lxxx";
		public static readonly Key VMUEA00XXXX						    = (Key)"VMUEA00XXXX";
		public static readonly Key WM3								    = (Key)"WM3";
		public static readonly Key WM5								    = (Key)"WM5";
		public static readonly Key WM14								    = (Key)"WM14";
		public static readonly Key WM15								    = (Key)"WM15";
		public static readonly Key WM20								    = (Key)"WM20";
		public static readonly Key WM30								    = (Key)"WM30";
		public static readonly Key WM40								    = (Key)"WM40";

		/// <summary>
		/// A second block starts here, after a blank line, with the same rule that the field name
		/// equals the text. Its entries are not merged into the first block's sequence, so search
		/// the whole class before adding a name: declaring the same field twice at this level does
		/// not compile.
		/// </summary>
		public static readonly Key B4XLS4U								= (Key)"B4XLS4U";
		public static readonly Key SB2DALI230							= (Key)"SB2DALI230";
		public static readonly Key SBP2CPY14							= (Key)"SBP2CPY14";
		public static readonly Key SBP2DI48524							= (Key)"SBP2DI48524";
		public static readonly Key SBP2MCG324							= (Key)"SBP2MCG324";
		public static readonly Key SBP2WEB24							= (Key)"SBP2WEB24";
		/// <summary>
		/// SH2DUG24, like SH2MCG24 two lines below, has a namesake inside SubMaster that wraps the
		/// same text.
		/// </summary>
		public static readonly Key SH2DUG24								= (Key)"SH2DUG24";
		public static readonly Key SH2INDI424							= (Key)"SH2INDI424";
		public static readonly Key SH2MCG24								= (Key)"SH2MCG24";
		public static readonly Key SH2WBU230N							= (Key)"SH2WBU230N";
		public static readonly Key SHA4XLS4P90L							= (Key)"SHA4XLS4P90L";
		public static readonly Key SHA4XLS4TH							= (Key)"SHA4XLS4TH";
		public static readonly Key SHDRODC230							= (Key)"SHDRODC230";
		public static readonly Key SHE5XLS4P90L							= (Key)"SHE5XLS4P90L";
		public static readonly Key SHE5XLS4TH							= (Key)"SHE5XLS4TH";
		public static readonly Key SHJWEM16A115							= (Key)"SHJWEM16A115";
		public static readonly Key SHEKxTEMDIS							= (Key)"SHEKxTEMDIS";
		public static readonly Key SHPINNI2								= (Key)"SHPINNI2";
		public static readonly Key SHOWEAGPS							= (Key)"SHOWEAGPS";
		public static readonly Key UWPAM1US1L1X							= (Key)"UWPAM1US1L1X";
		public static readonly Key UWPMM1ULxX							= (Key)"UWPMM1ULxX";
		/// <summary>
		/// WorkInProgress is declared in the same form as the other entries and wraps its own name,
		/// so it can be used wherever one of these keys is expected.
		/// </summary>
		public static readonly Key WorkInProgress						= (Key)"WorkInProgress";

		/// <summary>
		/// SubMaster redeclares SH2MCG24 and SH2DUG24 with the same strings as the top-level
		/// fields. Because the nested class is a separate scope, the repeated names compile, and
		/// callers choose between Modules.SH2MCG24 and Modules.SubMaster.SH2MCG24.
		/// </summary>
		public static class SubMaster
		{
			/// <summary>
			/// These Key objects are created separately from the top-level ones. Whether two Keys
			/// with equal text compare equal or resolve to the same resource depends on Key, not on
			/// anything declared here.
			/// </summary>
			public static readonly Key SH2MCG24							= (Key)"SH2MCG24";
			public static readonly Key SH2DUG24							= (Key)"SH2DUG24";
		}
	}
}
