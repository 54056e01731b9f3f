/*
 * Declares the largest group of Key values, nested as FullDescription.Module.Smart, with every
 * field set from a literal that spells its own name. The class adds to the partial FullDescription
 * and Module types shared with the other module groups. It holds only static readonly data and no
 * methods, so there is no call order to respect. Many names here repeat a Dupline name with a
 * trailing U, such as BDBINCON4U beside Dupline.BDBINCON4; these are distinct fields holding
 * distinct text.
 */
namespace FENTATIA.Localization.Keys;

public static partial class FullDescription
{
    public static partial class Module
    {
        /// <summary>
        /// Smart is a plain static class, so it cannot be instantiated or extended, and its members
        /// are reached only through the type name.
        /// </summary>
        public static class Smart
        {
            /// <summary>
            /// The value is the full literal "B4XLS4U"; nothing derives it from Dupline.B4XLS4 by
            /// appending a suffix, so changing one entry leaves the other unchanged.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key B4XLS4U = "B4XLS4U";
            public static readonly ResourceLoader.Keys.Key B5XLS4U = "B5XLS4U";
            public static readonly ResourceLoader.Keys.Key BEWLS1U = "BEWLS1U";
            public static readonly ResourceLoader.Keys.Key BEWLS2U = "BEWLS2U";
            public static readonly ResourceLoader.Keys.Key BEWLS3U = "BEWLS3U";
            public static readonly ResourceLoader.Keys.Key BEWLS4U = "BEWLS4U";
            public static readonly ResourceLoader.Keys.Key SH8158 = "SH8158";
            /// <summary>
            /// SHA4XLS4TH and SHE5XLS4TH follow the same A4X/E5X pairing as several entries further
            /// down. A naming change meant to apply to both members of a pair requires editing both
            /// lines.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SHA4XLS4TH = "SHA4XLS4TH";
            public static readonly ResourceLoader.Keys.Key SHE5XLS4TH = "SHE5XLS4TH";
            public static readonly ResourceLoader.Keys.Key SHA4XLS4P90L = "SHA4XLS4P90L";
            public static readonly ResourceLoader.Keys.Key SHE5XLS4P90L = "SHE5XLS4P90L";
            public static readonly ResourceLoader.Keys.Key BDBINCON4U = "BDBINCON4U";
            public static readonly ResourceLoader.Keys.Key BDARE13AU = "BDARE13AU";
            public static readonly ResourceLoader.Keys.Key BDAINVOLU = "BDAINVOLU";
            public static readonly ResourceLoader.Keys.Key SHDRODC230 = "SHDRODC230";
            public static readonly ResourceLoader.Keys.Key SHPOUTV224 = "SHPOUTV224";
            public static readonly ResourceLoader.Keys.Key SHPINCNT4 = "SHPINCNT4";
            public static readonly ResourceLoader.Keys.Key SHPINCNTS04 = "SHPINCNTS04";
            public static readonly ResourceLoader.Keys.Key SHPINT1P1 = "SHPINT1P1";
            public static readonly ResourceLoader.Keys.Key SHPINV2T1P124 = "SHPINV2T1P124";
            public static readonly ResourceLoader.Keys.Key SHPINA224 = "SHPINA224";
            public static readonly ResourceLoader.Keys.Key SHPINNI2 = "SHPINNI2";
            public static readonly ResourceLoader.Keys.Key SHPINV324 = "SHPINV324";
            public static readonly ResourceLoader.Keys.Key SBB4I2O230 = "SBB4I2O230";
            public static readonly ResourceLoader.Keys.Key SBB4I2O24 = "SBB4I2O24";
            public static readonly ResourceLoader.Keys.Key BDBINCON8U = "BDBINCON8U";
            public static readonly ResourceLoader.Keys.Key BDBIOCP8AU = "BDBIOCP8AU";
            public static readonly ResourceLoader.Keys.Key BDBIOCP8U = "BDBIOCP8U";
            public static readonly ResourceLoader.Keys.Key BDDINCON4U = "BDDINCON4U";
            public static readonly ResourceLoader.Keys.Key B4XPIR90U = "B4XPIR90U";
            public static readonly ResourceLoader.Keys.Key B5XPIR90U = "B5XPIR90U";
            public static readonly ResourceLoader.Keys.Key SHSQP360L = "SHSQP360L";
            /// <summary>
            /// SBQP360L24M, SBQP360L24MF and SBQP360L24MFO share a prefix but are three separate
            /// fields, each with its own full text. The shorter one is not a base that the others
            /// extend.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SBQP360L24M = "SBQP360L24M";
            public static readonly ResourceLoader.Keys.Key SBQP360L24MF = "SBQP360L24MF";
            public static readonly ResourceLoader.Keys.Key SBQP360L24MFO = "SBQP360L24MFO";
            public static readonly ResourceLoader.Keys.Key SHQP360L7M = "SHQP360L7M";
            public static readonly ResourceLoader.Keys.Key SHQP360L7MF = "SHQP360L7MF";
            public static readonly ResourceLoader.Keys.Key SHQP360L7MFO = "SHQP360L7MFO";
            public static readonly ResourceLoader.Keys.Key SHA4XP90L = "SHA4XP90L";
            public static readonly ResourceLoader.Keys.Key SHA4XP150 = "SHA4XP150";
            public static readonly ResourceLoader.Keys.Key SHA4XP150L = "SHA4XP150L";
            public static readonly ResourceLoader.Keys.Key SHE5XP90L = "SHE5XP90L";
            public static readonly ResourceLoader.Keys.Key SHE5XP150 = "SHE5XP150";
            public static readonly ResourceLoader.Keys.Key SHE5XP150L = "SHE5XP150L";
            /// <summary>
            /// BSPPIR90xU keeps a lowercase x in both the identifier and the literal, unlike
            /// neighbours such as BSDPIR90U, so its text is the ten characters "BSPPIR90xU".
            /// </summary>
            public static readonly ResourceLoader.Keys.Key BSPPIR90xU = "BSPPIR90xU";
            public static readonly ResourceLoader.Keys.Key BSDPIR90U = "BSDPIR90U";
            public static readonly ResourceLoader.Keys.Key BSBPIR90U = "BSBPIR90U";
            public static readonly ResourceLoader.Keys.Key SHSDP90L = "SHSDP90L";
            public static readonly ResourceLoader.Keys.Key SHSBP90L = "SHSBP90L";
            /// <summary>
            /// SHSPP90Lx ends with a lowercase x, and the literal matches it exactly; removing the
            /// x from only one side would make the field name and its text disagree.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SHSPP90Lx = "SHSPP90Lx";
            public static readonly ResourceLoader.Keys.Key BACCKEYPADDCU = "BACCKEYPADDCU";
            public static readonly ResourceLoader.Keys.Key BSFWATU = "BSFWATU";
            public static readonly ResourceLoader.Keys.Key BSGSMOAU = "BSGSMOAU";
            public static readonly ResourceLoader.Keys.Key BSGSMOU = "BSGSMOU";
            public static readonly ResourceLoader.Keys.Key SHA4XTEMDIS = "SHA4XTEMDIS";
            public static readonly ResourceLoader.Keys.Key SHE5XTEMDIS = "SHE5XTEMDIS";
            public static readonly ResourceLoader.Keys.Key SHEKxTEMDIS = "SHEKxTEMDIS";
            public static readonly ResourceLoader.Keys.Key SHA4XLS2TEMDIS = "SHA4XLS2TEMDIS";
            public static readonly ResourceLoader.Keys.Key SHE5XLS2TEMDIS = "SHE5XLS2TEMDIS";
            public static readonly ResourceLoader.Keys.Key SHA4XLS2TEMDISU = "SHA4XLS2TEMDISU";
            public static readonly ResourceLoader.Keys.Key SHE5XLS2TEMDISU = "SHE5XLS2TEMDISU";
            public static readonly ResourceLoader.Keys.Key BSITEMANAU = "BSITEMANAU";
            public static readonly ResourceLoader.Keys.Key BSITEMANBU = "BSITEMANBU";
            /// <summary>
            /// Digits inside names such as SH2D10V424 are plain characters of the text; this class
            /// does not split out any part of the string or read it as a number.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SH2D10V424 = "SH2D10V424";
            public static readonly ResourceLoader.Keys.Key SH2D500W1230 = "SH2D500W1230";
            public static readonly ResourceLoader.Keys.Key SH2D500WE230 = "SH2D500WE230";
            public static readonly ResourceLoader.Keys.Key SH2EM16A230 = "SH2EM16A230";
            public static readonly ResourceLoader.Keys.Key SH2RE16A2E230 = "SH2RE16A2E230";
            public static readonly ResourceLoader.Keys.Key SH2INDI424 = "SH2INDI424";
            public static readonly ResourceLoader.Keys.Key SH2RE16A4 = "SH2RE16A4";
            public static readonly ResourceLoader.Keys.Key SH2RODC224 = "SH2RODC224";
            public static readonly ResourceLoader.Keys.Key SH2ROAC224 = "SH2ROAC224";
            public static readonly ResourceLoader.Keys.Key SH2RE1A424 = "SH2RE1A424";
            public static readonly ResourceLoader.Keys.Key SH2SSTRI424 = "SH2SSTRI424";
            public static readonly ResourceLoader.Keys.Key SB2REP230 = "SB2REP230";
            public static readonly ResourceLoader.Keys.Key BSHLUXU = "BSHLUXU";
            public static readonly ResourceLoader.Keys.Key BSNANEU = "BSNANEU";
            /// <summary>
            /// The SHSU entries from here through SHSUTHD form a run of ten related names. Adding
            /// another variant takes one new line whose field name and literal match.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SHSUCOTL = "SHSUCOTL";
            public static readonly ResourceLoader.Keys.Key SHSUCOTHL = "SHSUCOTHL";
            public static readonly ResourceLoader.Keys.Key SHSUCOT = "SHSUCOT";
            public static readonly ResourceLoader.Keys.Key SHSUCOTH = "SHSUCOTH";
            public static readonly ResourceLoader.Keys.Key SHSUT = "SHSUT";
            public static readonly ResourceLoader.Keys.Key SHSUTH = "SHSUTH";
            public static readonly ResourceLoader.Keys.Key SHSUCOTD = "SHSUCOTD";
            public static readonly ResourceLoader.Keys.Key SHSUCOTHD = "SHSUCOTHD";
            public static readonly ResourceLoader.Keys.Key SHSUTD = "SHSUTD";
            public static readonly ResourceLoader.Keys.Key SHSUTHD = "SHSUTHD";
            /// <summary>
            /// Each W form among the SHG entries has a B twin that differs in that one letter, for
            /// example SHG503WLS6 and SHG503BLS6. The order of the entries is mixed and does not
            /// affect the values.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SHG503WLS6 = "SHG503WLS6";
            public static readonly ResourceLoader.Keys.Key SHG503BLS6 = "SHG503BLS6";
            public static readonly ResourceLoader.Keys.Key SHG060WLS4 = "SHG060WLS4";
            public static readonly ResourceLoader.Keys.Key SHG060BLS4 = "SHG060BLS4";
            public static readonly ResourceLoader.Keys.Key SHG503WSLD = "SHG503WSLD";
            public static readonly ResourceLoader.Keys.Key SHG503BSLD = "SHG503BSLD";
            public static readonly ResourceLoader.Keys.Key SHG060BSLD = "SHG060BSLD";
            public static readonly ResourceLoader.Keys.Key SHG060WSLD = "SHG060WSLD";
            public static readonly ResourceLoader.Keys.Key SHG060WSLT = "SHG060WSLT";
            public static readonly ResourceLoader.Keys.Key SHG060BSLT = "SHG060BSLT";
            public static readonly ResourceLoader.Keys.Key SHG503WSLT = "SHG503WSLT";
            public static readonly ResourceLoader.Keys.Key SHG503BSLT = "SHG503BSLT";
            public static readonly ResourceLoader.Keys.Key SB2DALIT8230 = "SB2DALIT8230";
            /// <summary>
            /// The last entry is read like every other. Appending new keys after it needs only
            /// another static readonly line inside the class braces.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SB2DI48524 = "SB2DI48524";
        }

    }
}
