/*
 * Maps energy-meter part numbers to two kinds of data: the name of a driver file, and a reordering
 * of signal positions. Getv5InstrumentFile turns an exact, case-sensitive part number into a file
 * name and returns an empty string when no case matches. GetOldEmSignal takes a signal position in
 * the older layout, picks the part number's reorder table, and returns the signal from the
 * provider's current list at the translated position. The helper holds no state apart from the
 * shared instance that the static constructor builds and GetInstance hands out. The two lookups
 * can therefore be called in any order and any number of times.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Both lookups are keyed by fixed part-number strings, and neither method calls the other.
    /// Adding a part number means adding a case in Getv5InstrumentFile for its file name. If its
    /// signal order differs from the current list, it also needs a branch in GetOldEmSignal. The
    /// part-number groups in the two methods mostly match, and a change to one grouping should be
    /// checked against the other.
    /// </summary>
    public class EnergyMeterV5Helper
    {
        
        #region Singleton
        /// <summary>
        /// The shared instance, assigned once by the static constructor before any static member of
        /// the type is first used. Nothing in this class reassigns it afterwards, so GetInstance
        /// keeps returning the same object.
        /// </summary>
        static EnergyMeterV5Helper _helper;
        // Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
        static EnergyMeterV5Helper()
        {
            // The runtime runs a static constructor at most once per application domain, so on
            // that single run the field is still null and the check always passes. The runtime
            // also synchronises type initialisation across threads, so no extra locking is needed
            // here.
            if (_helper == null)
            {
                // Built with the implicit parameterless constructor; the class has no instance
                // fields to set up.
                _helper = new EnergyMeterV5Helper();
            }
        }

        /// <summary>
        /// Returns the instance made in the static constructor. The implicit public constructor
        /// still allows other instances to be created, but the class keeps no per-instance data, so
        /// any instance gives the same results as this one.
        /// </summary>
        public static EnergyMeterV5Helper GetInstance()
        {
            return _helper;
        }
        #endregion


        /// <summary>
        /// Returns the driver file name for a part number by an exact match against the string
        /// cases below. Several part numbers share one name: for example, EM24DINAV53DISX and
        /// EM24DINAV93XISX both give EM24_AV0__Default. A part number with no case leaves the
        /// result at string.Empty. That includes null, because a string switch matches no constant
        /// label for null. Callers must treat the empty string as "not found"; the method does not
        /// throw.
        /// </summary>
        internal string Getv5InstrumentFile(string partNumber)
        {
            // Starting value, and the result for every unmatched part number, since the switch has
            // no default case to overwrite it.
            string fileName = string.Empty;
            // A string switch compares with ordinal equality. Leading or trailing spaces, or a
            // different letter case in partNumber, therefore give no match and an empty result.
            switch (partNumber)
            {
                // Twelve part numbers share the default EM21 driver. The three RV part numbers
                // below get a different file, yet GetOldEmSignal reorders all fifteen with one
                // table.
                case "EM2172DAV53XOSPFAD":
                case "EM2172DAV53XOSPFAP":
                case "EM2172DAV53XOSPFBD":
                case "EM2172DAV53XOSPFBP":
                case "EM2172DAV53XOSX":
                case "EM2172DAV63XOSPFAD":
                case "EM2172DAV63XOSPFAP":
                case "EM2172DAV63XOSPFBD":
                case "EM2172DAV63XOSPFBP":
                case "EM2172DAV63XOSX":
                case "EM2172VMV53XOSX":
                case "EM2172VMV63XOSX":
                    // All twelve stacked labels above fall through to this single assignment.
                    // Empty case labels stacked this way are how one body serves several strings.
                    fileName = "E_EM21_Driver__Default";
                    break;
                // These three select the R variant of the EM21 driver. In GetOldEmSignal they sit
                // in the same branch as the other EM21 part numbers, so their signal order is
                // treated as identical even though the file differs.
                case "EM2172RVV23XOSX":// new in V5   
                case "EM2172RVV33XOSX":
                case "EM2172RVV53XOSX":
                    fileName = "E_EM21_R_Driver__Default";
                    break;
                // The two EM23 blocks assign the same value, so moving a part number from one
                // block to the other changes nothing in the result.
                case "EM23DINAV23XS1PFA":
                case "EM23DINAV23XS1PFB":
                case "EM23DINAV23XS1X":
                    fileName = "EM23_AV2_AV9__Default";
                    break;
                case "EM23DINAV93XS1PFA":// new in V5
                case "EM23DINAV93XS1PFB":// new in V5
                case "EM23DINAV93XS1X":// new in V5
                    // Same name as the block above. GetOldEmSignal likewise puts all six EM23 part
                    // numbers in one branch with an eleven-entry table.
                    fileName = "EM23_AV2_AV9__Default";
                    break;
                // Four blocks, twelve part numbers in all, return EM24_AV0__Default.
                // GetOldEmSignal lists exactly these twelve in its first branch, so the file name
                // and the fifty-five-entry reorder table stay aligned for this family.
                case "EM24DINAV23XISPFA":
                case "EM24DINAV23XISPFB":
                case "EM24DINAV23XISX":
                    fileName = "EM24_AV0__Default";
                    break;
                case "EM24DINAV53DISPFA":
                case "EM24DINAV53DISPFB":
                case "EM24DINAV53DISX":
                case "EM24DINAV53LISX":
                    fileName = "EM24_AV0__Default";
                    break;
                case "EM24DINAV63DISX":// new in V5
                case "EM24DINAV63LISX":// new in V5
                    fileName = "EM24_AV0__Default";
                    break;
                case "EM24DINAV93XISPFA":// new in V5
                case "EM24DINAV93XISPFB":// new in V5
                case "EM24DINAV93XISX":// new in V5
                    fileName = "EM24_AV0__Default";
                    break;
                // Twenty-four part numbers share the EM26 driver. They match the EM26 list in
                // GetOldEmSignal, whose reorder table is written sorted by target position rather
                // than by source position.
                case "EM2696AV53HI3S1PFA":
                case "EM2696AV53HI3S1PFB":
                case "EM2696AV53HI3S1XX":
                case "EM2696AV53HO1S1PFA":
                case "EM2696AV53HO1S1PFB":
                case "EM2696AV53HO1S1XX":
                case "EM2696AV53HO3S1PFA":
                case "EM2696AV53HO3S1PFB":
                case "EM2696AV53HO3S1XX":
                case "EM2696AV53HR2S1PFA":
                case "EM2696AV53HR2S1PFB":
                case "EM2696AV53HR2S1XX":
                case "EM2696AV63HI3S1PFA":
                case "EM2696AV63HI3S1PFB":
                case "EM2696AV63HI3S1XX":
                case "EM2696AV63HO1S1PFA":
                case "EM2696AV63HO1S1PFB":
                case "EM2696AV63HO1S1XX":
                case "EM2696AV63HO3S1PFA":
                case "EM2696AV63HO3S1PFB":
                case "EM2696AV63HO3S1XX":
                case "EM2696AV63HR2S1PFA":
                case "EM2696AV63HR2S1PFB":
                case "EM2696AV63HR2S1XX":
                    // Every one of the twenty-four EM26 labels above reaches this one assignment.
                    fileName = "EM26_Driver__Default";
                    break;
                // Both EM33 part numbers return one name and share the nine-entry table in
                // GetOldEmSignal.
                case "EM33DINAV33XXSPF":
                case "EM33DINAV33XXSX":
                    fileName = "EM33__Default";
                    break;
                // These short keys match only as written, with no prefix or pattern matching.
                // SHOWEAGPS, WM30 and WM40 each have their own reorder table in GetOldEmSignal.
                case "SHOWEAGPS":
                    fileName = "SHOWEAGPS__Default";
                    break;
                case "WM30":
                    fileName = "WM30__Default";
                    break;
                case "WM40":
                    fileName = "WM40__Default";
                    break;
                // Both VMU part numbers give the same file. The two separate blocks make no
                // difference, and GetOldEmSignal gives both the same small swap table.
                case "VMUEAV00XXXX":
                    fileName = "VMU_E_DIRECT__Default";
                    break;
                case "VMUEAV10XXXX":
                    fileName = "VMU_E_DIRECT__Default";
                    break;
                // The three Climatix keys return names without the __Default suffix that most
                // other cases use. None of them has a branch in GetOldEmSignal, so their signal
                // positions pass through that method unchanged.
                case "CHILLER":
                    fileName = "Climatix_CHILLER_Driver";
                    break;
                case "ROOFTOP":
                    fileName = "Climatix_ROOFTOP_Driver";
                    break;
                case "ZEPHIR":
                    fileName = "Climatix_ZEPHIR_Driver";
                    break;
                // EM270xA and EM270xB get separate files but share one reorder table in
                // GetOldEmSignal. EM270xS has its own file and its own table.
                case "EM270xA":
                    fileName = "EM270xA__Default";
                    break;
                case "EM270xB":
                    fileName = "EM270xB__Default";
                    break;
                case "EM270xS":
                    fileName = "EM270xS__Default";
                    break;
                //V5 Added
                case "EM111DINAV71XS1PFB":
                // Six part numbers under two prefixes return EM100__Default. GetOldEmSignal gives
                // these same six one seventeen-entry table.
                case "EM111DINAV71XS1X":
                case "EM110DINAV81XS1PFB":
                case "EM110DINAV81XS1X":
                case "EM111DINAV81XS1PFB":
                case "EM111DINAV81XS1X":
                    fileName = "EM100__Default";
                    break;
                // Four EM112 part numbers get their own file. Their eighteen-entry table in
                // GetOldEmSignal is closely related to the EM100 group's, as described there.
                case "EM112DINAV01XS1PFB":
                case "EM112DINAV01XS1X":
                case "EM112DINAV11XS1PFB":
                case "EM112DINAV11XS1X":
                    fileName = "EM112__Default";
                    break;
                // Fifteen labels, twelve EM330 and three EM340, share E_EM300_Driver.
                // GetOldEmSignal has no branch for any of them, so a position for these part
                // numbers is used as given there.
                case "EM330DINAV53HS1PFA":
                case "EM330DINAV53HS1PFB":
                case "EM330DINAV53HS1X":
                case "EM330DINAV53LS1PFA":
                case "EM330DINAV53LS1PFB":
                case "EM330DINAV53LS1X":
                case "EM330DINAV63HS1PFA":
                case "EM330DINAV63HS1PFB":
                case "EM330DINAV63HS1X":
                case "EM330DINAV63LS1PFA":
                case "EM330DINAV63LS1PFB":
                case "EM330DINAV63LS1X":
                case "EM340DINAV23XS1X":
                case "EM340DINAV23XS1PFA":
                case "EM340DINAV23XS1PFB":
                    fileName = "E_EM300_Driver";
                    break;
                //210
                case "EM210_1P":
                    // The EM210 keys carry an underscore suffix. 1P and 2P have their own files
                    // and tables, while the three 3P variants share one file here and one table in
                    // GetOldEmSignal.
                    fileName = "EM210_1P__Default";
                    break;
                case "EM210_2P":
                    fileName = "EM210_2P__Default";
                    break;
                case "EM210_3P":
                case "EM210_3PN":
                case "EM210_3P1":
                    // Matched as whole strings, so EM210_3P, EM210_3PN and EM210_3P1 are the only
                    // keys reaching this name; any other suffix gives the empty result.
                    fileName = "EM210_3P__Default";
                    break;
            }
            // Either a matched name or string.Empty; every assignment is a literal, so the method
            // never returns null.
            return fileName;
        }


        /// <summary>
        /// Takes a signal position from the older layout for the provider's part number and returns
        /// the signal at the matching position in the current list for the given direction. Returns
        /// null when the old position is not less than the signal count. A position that the part
        /// number's table does not list, or any position for a part number with no table, is used
        /// unchanged.
        /// </summary>
        internal ISignal GetOldEmSignal(ISignalProvider providerSignal, SignalDirections signalDirections, int currentSignalIndex)
        {
            // Count of the list for this direction. The final return indexes this same list, so
            // the bound check and the lookup look at one collection. The count is read before any
            // part-number test, so it is read on every call, even for positions that end up
            // unchanged.
            int totalSignals = providerSignal.ProvidedSignals[signalDirections].Count;
            // Starts as the incoming position. This is the result for any part number without a
            // table and for any position a table does not list. For example, position 40 for
            // EM33DINAV33XXSX passes through as 40, provided it is below the count, because that
            // table only covers 0 to 8.
            int indexForSignal = currentSignalIndex;
            
            // Positions equal to or greater than the count return null here.
            if (currentSignalIndex >= totalSignals) return null;
            // Each branch calls Equals on PartNumber, an ordinal and case-sensitive comparison. A
            // null PartNumber therefore throws once the bound check has passed. No string appears
            // in two branches, so at most one table applies and the order of the branches does not
            // change the result. This first branch holds the twelve EM24 part numbers that
            // Getv5InstrumentFile maps to EM24_AV0__Default.
            if (providerSignal.PartNumber.Equals("EM24DINAV23XISPFA") ||
                providerSignal.PartNumber.Equals("EM24DINAV23XISPFB") ||
                providerSignal.PartNumber.Equals("EM24DINAV23XISX") ||
                providerSignal.PartNumber.Equals("EM24DINAV53DISPFA") ||
                providerSignal.PartNumber.Equals("EM24DINAV53DISPFB") ||
                providerSignal.PartNumber.Equals("EM24DINAV53DISX") ||
                providerSignal.PartNumber.Equals("EM24DINAV53LISX") ||
                providerSignal.PartNumber.Equals("EM24DINAV63DISX") ||
                providerSignal.PartNumber.Equals("EM24DINAV63LISX") ||
                providerSignal.PartNumber.Equals("EM24DINAV93XISPFA") ||
                providerSignal.PartNumber.Equals("EM24DINAV93XISPFB") ||
                providerSignal.PartNumber.Equals("EM24DINAV93XISX"))
            {
                // EM24 table: positions 0 to 54 map one-to-one onto 0 to 54, so each target is
                // used exactly once. For example, position 0 becomes 18 and position 54 becomes 3.
                // The bound check above tests only the incoming position, so this table relies on
                // the current list holding at least 55 signals; a target such as 54 is not
                // compared with the count.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 18;
                        break;
                    case 1:
                        indexForSignal = 12;
                        break;
                    case 2:
                        indexForSignal = 14;
                        break;
                    case 3:
                        indexForSignal = 16;
                        break;
                    case 4:
                        indexForSignal = 17;
                        break;
                    case 5:
                        indexForSignal = 11;
                        break;
                    case 6:
                        indexForSignal = 13;
                        break;
                    case 7:
                        indexForSignal = 15;
                        break;
                    // Positions 8 to 10 move to the front as 0 to 2. The same three entries appear
                    // in the EM21, WM30 and WM40 tables.
                    case 8:
                        indexForSignal = 0;
                        break;
                    case 9:
                        indexForSignal = 1;
                        break;
                    case 10:
                        indexForSignal = 2;
                        break;
                    // Positions 11 to 14 become the run 32 to 35 in their original order.
                    case 11:
                        indexForSignal = 32;
                        break;
                    case 12:
                        indexForSignal = 33;
                        break;
                    case 13:
                        indexForSignal = 34;
                        break;
                    case 14:
                        indexForSignal = 35;
                        break;
                    case 15:
                        indexForSignal = 27;
                        break;
                    case 16:
                        indexForSignal = 26;
                        break;
                    case 17:
                        indexForSignal = 23;
                        break;
                    case 18:
                        indexForSignal = 24;
                        break;
                    case 19:
                        indexForSignal = 25;
                        break;
                    case 20:
                        indexForSignal = 41;
                        break;
                    case 21:
                        indexForSignal = 38;
                        break;
                    case 22:
                        indexForSignal = 39;
                        break;
                    case 23:
                        indexForSignal = 40;
                        break;
                    // Position 24 becomes 4, 28 to 32 become 8, 5, 6, 7 and 9, and 40 becomes 10.
                    // Together with 8 to 10 taking 0 to 2 and 54 taking 3, this fills every target
                    // from 0 to 10.
                    case 24:
                        indexForSignal = 4;
                        break;
                    case 25:
                        indexForSignal = 36;
                        break;
                    case 26:
                        indexForSignal = 37;
                        break;
                    case 27:
                        indexForSignal = 28;
                        break;
                    case 28:
                        indexForSignal = 8;
                        break;
                    case 29:
                        indexForSignal = 5;
                        break;
                    case 30:
                        indexForSignal = 6;
                        break;
                    case 31:
                        indexForSignal = 7;
                        break;
                    case 32:
                        indexForSignal = 9;
                        break;
                    case 33:
                        indexForSignal = 20;
                        break;
                    case 34:
                        indexForSignal = 21;
                        break;
                    case 35:
                        indexForSignal = 22;
                        break;
                    case 36:
                        indexForSignal = 29;
                        break;
                    case 37:
                        indexForSignal = 30;
                        break;
                    case 38:
                        indexForSignal = 31;
                        break;
                    case 39:
                        indexForSignal = 19;
                        break;
                    case 40:
                        indexForSignal = 10;
                        break;
                    // From 41 to 49 the targets are 42 and then 47 to 54. Positions 50 to 53 fill
                    // the gap with 43 to 46, which leaves the last position, 54, for target 3.
                    case 41:
                        indexForSignal = 42;
                        break;
                    case 42:
                        indexForSignal = 47;
                        break;
                    case 43:
                        indexForSignal = 48;
                        break;
                    case 44:
                        indexForSignal = 49;
                        break;
                    case 45:
                        indexForSignal = 50;
                        break;
                    case 46:
                        indexForSignal = 51;
                        break;
                    case 47:
                        indexForSignal = 52;
                        break;
                    case 48:
                        indexForSignal = 53;
                        break;
                    case 49:
                        indexForSignal = 54;
                        break;
                    case 50:
                        indexForSignal = 43;
                        break;
                    case 51:
                        indexForSignal = 44;
                        break;
                    case 52:
                        indexForSignal = 45;
                        break;
                    case 53:
                        indexForSignal = 46;
                        break;
                    case 54:
                        indexForSignal = 3;
                        break;
                }
            }else    
            if (providerSignal.PartNumber.Equals("EM23DINAV23XS1PFA") ||
                providerSignal.PartNumber.Equals("EM23DINAV23XS1PFB") ||
                providerSignal.PartNumber.Equals("EM23DINAV23XS1X") ||
                providerSignal.PartNumber.Equals("EM23DINAV93XS1PFA") ||
                providerSignal.PartNumber.Equals("EM23DINAV93XS1PFB") ||
                providerSignal.PartNumber.Equals("EM23DINAV93XS1X"))
            {
                // EM23 table, one-to-one over positions 0 to 10. Positions 0 to 2 become 4 to 6, 3
                // to 5 become 0 to 2, 6 becomes 8, 7 stays at 7, 8 becomes 3, and 9 and 10 swap.
                // Targets reach 10, so the current list needs at least 11 signals for them to stay
                // in range.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 4;
                        break;
                    case 1:
                        indexForSignal = 5;
                        break;
                    case 2:
                        indexForSignal = 6;
                        break;
                    case 3:
                        indexForSignal = 0;
                        break;
                    case 4:
                        indexForSignal = 1;
                        break;
                    case 5:
                        indexForSignal = 2;
                        break;
                    case 6:
                        indexForSignal = 8;
                        break;
                    case 7:
                        indexForSignal = 7;
                        break;
                    case 8:
                        indexForSignal = 3;
                        break;
                    case 9:
                        indexForSignal = 10;
                        break;
                    case 10:
                        indexForSignal = 9;
                        break;
                }
            }
            else
                if (providerSignal.PartNumber.Equals("EM2172DAV53XOSPFAD") ||
                providerSignal.PartNumber.Equals("EM2172DAV53XOSPFAP") ||
                providerSignal.PartNumber.Equals("EM2172DAV53XOSPFBD") ||
                providerSignal.PartNumber.Equals("EM2172DAV53XOSPFBP") ||
                providerSignal.PartNumber.Equals("EM2172DAV53XOSX") ||
                providerSignal.PartNumber.Equals("EM2172DAV63XOSPFAD") ||
                providerSignal.PartNumber.Equals("EM2172DAV63XOSPFAP") ||
                providerSignal.PartNumber.Equals("EM2172DAV63XOSPFBD") ||
                providerSignal.PartNumber.Equals("EM2172DAV63XOSPFBP") ||
                providerSignal.PartNumber.Equals("EM2172DAV63XOSX") ||
                providerSignal.PartNumber.Equals("EM2172VMV53XOSX") ||
                providerSignal.PartNumber.Equals("EM2172VMV63XOSX") ||
                providerSignal.PartNumber.Equals("EM2172RVV23XOSX") ||
                providerSignal.PartNumber.Equals("EM2172RVV33XOSX") ||
                providerSignal.PartNumber.Equals("EM2172RVV53XOSX"))
            {
                // EM21 table, one-to-one over 0 to 30, shared by all fifteen EM21 part numbers
                // including the three RV ones. Positions 0 to 7 follow the EM24 table with every
                // target two lower: 0 becomes 16 instead of 18, and 1 becomes 10 instead of 12.
                // Positions 8 to 10 give 0 to 2 in both tables. The current list needs at least 31
                // signals.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 16;
                        break;
                    case 1:
                        indexForSignal = 10;
                        break;
                    case 2:
                        indexForSignal = 12;
                        break;
                    case 3:
                        indexForSignal = 14;
                        break;
                    case 4:
                        indexForSignal = 15;
                        break;
                    case 5:
                        indexForSignal = 9;
                        break;
                    case 6:
                        indexForSignal = 11;
                        break;
                    case 7:
                        indexForSignal = 13;
                        break;
                    case 8:
                        indexForSignal = 0;
                        break;
                    case 9:
                        indexForSignal = 1;
                        break;
                    case 10:
                        indexForSignal = 2;
                        break;
                    case 11:
                        indexForSignal = 22;
                        break;
                    case 12:
                        indexForSignal = 23;
                        break;
                    case 13:
                        indexForSignal = 24;
                        break;
                    case 14:
                        indexForSignal = 25;
                        break;
                    case 15:
                        indexForSignal = 21;
                        break;
                    case 16:
                        indexForSignal = 20;
                        break;
                    case 17:
                        indexForSignal = 17;
                        break;
                    case 18:
                        indexForSignal = 18;
                        break;
                    case 19:
                        indexForSignal = 19;
                        break;
                    // Positions 20 to 23 become 30 and then 27 to 29. Position 24 becomes 3, and
                    // 28 to 30 become 4 to 6, which completes the low targets together with 27
                    // becoming 7 and 25 becoming 8.
                    case 20:
                        indexForSignal = 30;
                        break;
                    case 21:
                        indexForSignal = 27;
                        break;
                    case 22:
                        indexForSignal = 28;
                        break;
                    case 23:
                        indexForSignal = 29;
                        break;
                    case 24:
                        indexForSignal = 3;
                        break;
                    case 25:
                        indexForSignal = 8;
                        break;
                    case 26:
                        indexForSignal = 26;
                        break;
                    case 27:
                        indexForSignal = 7;
                        break;
                    case 28:
                        indexForSignal = 4;
                        break;
                    case 29:
                        indexForSignal = 5;
                        break;
                    case 30:
                        indexForSignal = 6;
                        break;
                }
            }
            else
                    if (providerSignal.PartNumber.Equals("EM2696AV53HI3S1PFA") ||
                providerSignal.PartNumber.Equals("EM2696AV53HI3S1PFB") ||
                providerSignal.PartNumber.Equals("EM2696AV53HI3S1XX") ||
                providerSignal.PartNumber.Equals("EM2696AV53HO1S1PFA") ||
                providerSignal.PartNumber.Equals("EM2696AV53HO1S1PFB") ||
                providerSignal.PartNumber.Equals("EM2696AV53HO1S1XX") ||
                providerSignal.PartNumber.Equals("EM2696AV53HO3S1PFA") ||
                providerSignal.PartNumber.Equals("EM2696AV53HO3S1PFB") ||
                providerSignal.PartNumber.Equals("EM2696AV53HO3S1XX") ||
                providerSignal.PartNumber.Equals("EM2696AV53HR2S1PFA") ||
                providerSignal.PartNumber.Equals("EM2696AV53HR2S1PFB") ||
                providerSignal.PartNumber.Equals("EM2696AV53HR2S1XX") ||
                providerSignal.PartNumber.Equals("EM2696AV63HI3S1PFA") ||
                providerSignal.PartNumber.Equals("EM2696AV63HI3S1PFB") ||
                providerSignal.PartNumber.Equals("EM2696AV63HI3S1XX") ||
                providerSignal.PartNumber.Equals("EM2696AV63HO1S1PFA") ||
                providerSignal.PartNumber.Equals("EM2696AV63HO1S1PFB") ||
                providerSignal.PartNumber.Equals("EM2696AV63HO1S1XX") ||
                providerSignal.PartNumber.Equals("EM2696AV63HO3S1PFA") ||
                providerSignal.PartNumber.Equals("EM2696AV63HO3S1PFB") ||
                providerSignal.PartNumber.Equals("EM2696AV63HO3S1XX") ||
                providerSignal.PartNumber.Equals("EM2696AV63HR2S1PFA") ||
                providerSignal.PartNumber.Equals("EM2696AV63HR2S1PFB") ||
                providerSignal.PartNumber.Equals("EM2696AV63HR2S1XX"))
            {
                // EM26 table, written sorted by target: reading down, the targets rise from 0 to
                // 66, and the case labels are the old positions, which cover 0 to 66 once each.
                // For example, old position 60 becomes 3 and old position 0 becomes 23. A switch
                // picks its case by label, so the listing order has no effect. To see where an old
                // position goes, search for its label rather than its row. The current list needs
                // at least 67 signals.
                switch (currentSignalIndex)
                {
                    case 8:
                        indexForSignal = 0;
                        break;
                    case 9:
                        indexForSignal = 1;
                        break;
                    case 10:
                        indexForSignal = 2;
                        break;
                    case 60:
                        indexForSignal = 3;
                        break;
                    case 24:
                        indexForSignal = 4;
                        break;
                    case 29:
                        indexForSignal = 5;
                        break;
                    case 30:
                        indexForSignal = 6;
                        break;
                    case 31:
                        indexForSignal = 7;
                        break;
                    case 28:
                        indexForSignal = 8;
                        break;
                    case 32:
                        indexForSignal = 9;
                        break;
                    case 39:
                        indexForSignal = 10;
                        break;
                    case 40:
                        indexForSignal = 11;
                        break;
                    case 41:
                        indexForSignal = 12;
                        break;
                    case 42:
                        indexForSignal = 13;
                        break;
                    case 43:
                        indexForSignal = 14;
                        break;
                    case 44:
                        indexForSignal = 15;
                        break;
                    // Old positions 0 to 7 land on targets 16 to 23, taken in the order 5, 1, 6,
                    // 2, 7, 3, 4, 0.
                    case 5:
                        indexForSignal = 16;
                        break;
                    case 1:
                        indexForSignal = 17;
                        break;
                    case 6:
                        indexForSignal = 18;
                        break;
                    case 2:
                        indexForSignal = 19;
                        break;
                    case 7:
                        indexForSignal = 20;
                        break;
                    case 3:
                        indexForSignal = 21;
                        break;
                    case 4:
                        indexForSignal = 22;
                        break;
                    case 0:
                        indexForSignal = 23;
                        break;
                    case 33:
                        indexForSignal = 24;
                        break;
                    case 34:
                        indexForSignal = 25;
                        break;
                    case 35:
                        indexForSignal = 26;
                        break;
                    case 17:
                        indexForSignal = 27;
                        break;
                    case 18:
                        indexForSignal = 28;
                        break;
                    case 19:
                        indexForSignal = 29;
                        break;
                    case 16:
                        indexForSignal = 30;
                        break;
                    case 15:
                        indexForSignal = 31;
                        break;
                    case 27:
                        indexForSignal = 32;
                        break;
                    case 36:
                        indexForSignal = 33;
                        break;
                    case 37:
                        indexForSignal = 34;
                        break;
                    case 38:
                        indexForSignal = 35;
                        break;
                    case 11:
                        indexForSignal = 36;
                        break;
                    case 12:
                        indexForSignal = 37;
                        break;
                    case 13:
                        indexForSignal = 38;
                        break;
                    case 14:
                        indexForSignal = 39;
                        break;
                    case 25:
                        indexForSignal = 40;
                        break;
                    case 26:
                        indexForSignal = 41;
                        break;
                    case 21:
                        indexForSignal = 42;
                        break;
                    case 22:
                        indexForSignal = 43;
                        break;
                    case 23:
                        indexForSignal = 44;
                        break;
                    case 20:
                        indexForSignal = 45;
                        break;
                    // From target 46 up, the old positions are 45, 53, 55 to 59, 61 to 64, 46, 65,
                    // 66, 47 to 52 and finally 54. Old 60 is not in this run because it already
                    // took target 3.
                    case 45:
                        indexForSignal = 46;
                        break;
                    case 53:
                        indexForSignal = 47;
                        break;
                    case 55:
                        indexForSignal = 48;
                        break;
                    case 56:
                        indexForSignal = 49;
                        break;
                    case 57:
                        indexForSignal = 50;
                        break;
                    case 58:
                        indexForSignal = 51;
                        break;
                    case 59:
                        indexForSignal = 52;
                        break;
                    case 61:
                        indexForSignal = 53;
                        break;
                    case 62:
                        indexForSignal = 54;
                        break;
                    case 63:
                        indexForSignal = 55;
                        break;
                    case 64:
                        indexForSignal = 56;
                        break;
                    case 46:
                        indexForSignal = 57;
                        break;
                    case 65:
                        indexForSignal = 58;
                        break;
                    case 66:
                        indexForSignal = 59;
                        break;
                    case 47:
                        indexForSignal = 60;
                        break;
                    case 48:
                        indexForSignal = 61;
                        break;
                    case 49:
                        indexForSignal = 62;
                        break;
                    case 50:
                        indexForSignal = 63;
                        break;
                    case 51:
                        indexForSignal = 64;
                        break;
                    case 52:
                        indexForSignal = 65;
                        break;
                    case 54:
                        indexForSignal = 66;
                        break;
                }
            }
            else
            if (providerSignal.PartNumber.Equals("EM33DINAV33XXSPF") ||
                providerSignal.PartNumber.Equals("EM33DINAV33XXSX"))
            {
                // EM33 table over 0 to 8. Its nine entries equal the first nine of the EM23 table.
                // Positions 9 and 10, which the EM23 table swaps, are not listed here, so for EM33
                // they pass through unchanged whenever they are below the count.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 4;
                        break;
                    case 1:
                        indexForSignal = 5;
                        break;
                    case 2:
                        indexForSignal = 6;
                        break;
                    case 3:
                        indexForSignal = 0;
                        break;
                    case 4:
                        indexForSignal = 1;
                        break;
                    case 5:
                        indexForSignal = 2;
                        break;
                    case 6:
                        indexForSignal = 8;
                        break;
                    case 7:
                        indexForSignal = 7;
                        break;
                    case 8:
                        indexForSignal = 3;
                        break;
                }
            }else
                if (providerSignal.PartNumber.Equals("EM111DINAV71XS1PFB") ||
                providerSignal.PartNumber.Equals("EM111DINAV71XS1X") ||
                providerSignal.PartNumber.Equals("EM110DINAV81XS1PFB") ||
                providerSignal.PartNumber.Equals("EM110DINAV81XS1X") ||
                providerSignal.PartNumber.Equals("EM111DINAV81XS1PFB") ||
                providerSignal.PartNumber.Equals("EM111DINAV81XS1X"))
            {
                // EM100 group table, one-to-one over 0 to 16. For example, position 0 becomes 3,
                // position 1 becomes 0, and positions 4 to 6 become 10 to 12. A current list of at
                // least 17 signals keeps every target in range.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 3;
                        break;
                    case 1:
                        indexForSignal = 0;
                        break;
                    case 2:
                        indexForSignal = 7;
                        break;
                    case 3:
                        indexForSignal = 4;
                        break;
                    case 4:
                        indexForSignal = 10;
                        break;
                    case 5:
                        indexForSignal = 11;
                        break;
                    case 6:
                        indexForSignal = 12;
                        break;
                    case 7:
                        indexForSignal = 2;
                        break;
                    case 8:
                        indexForSignal = 1;
                        break;
                    case 9:
                        indexForSignal = 5;
                        break;
                    case 10:
                        indexForSignal = 8;
                        break;
                    case 11:
                        indexForSignal = 13;
                        break;
                    case 12:
                        indexForSignal = 14;
                        break;
                    case 13:
                        indexForSignal = 15;
                        break;
                    case 14:
                        indexForSignal = 16;
                        break;
                    case 15:
                        indexForSignal = 6;
                        break;
                    case 16:
                        indexForSignal = 9;
                        break;
                }
            }else
                if (providerSignal.PartNumber.Equals("EM112DINAV01XS1PFB") ||
                providerSignal.PartNumber.Equals("EM112DINAV01XS1X") ||
                providerSignal.PartNumber.Equals("EM112DINAV11XS1PFB") ||
                providerSignal.PartNumber.Equals("EM112DINAV11XS1X"))
            {
                // EM112 table over 0 to 17. Compared with the EM100 table, position 1 still
                // becomes 0, and every other position up to 16 goes one higher: 0 becomes 4
                // instead of 3, and 8 becomes 2 instead of 1. The extra position 17 takes the
                // freed target 1. The current list needs at least 18 signals.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 4;
                        break;
                    case 1:
                        indexForSignal = 0;
                        break;
                    case 2:
                        indexForSignal = 8;
                        break;
                    case 3:
                        indexForSignal = 5;
                        break;
                    case 4:
                        indexForSignal = 11;
                        break;
                    case 5:
                        indexForSignal = 12;
                        break;
                    case 6:
                        indexForSignal = 13;
                        break;
                    case 7:
                        indexForSignal = 3;
                        break;
                    case 8:
                        indexForSignal = 2;
                        break;
                    case 9:
                        indexForSignal = 6;
                        break;
                    case 10:
                        indexForSignal = 9;
                        break;
                    case 11:
                        indexForSignal = 14;
                        break;
                    case 12:
                        indexForSignal = 15;
                        break;
                    case 13:
                        indexForSignal = 16;
                        break;
                    case 14:
                        indexForSignal = 17;
                        break;
                    case 15:
                        indexForSignal = 7;
                        break;
                    case 16:
                        indexForSignal = 10;
                        break;
                    case 17:
                        indexForSignal = 1;
                        break;
                }
            }else
                if (providerSignal.PartNumber.Equals("EM210_1P"))
            {
                // EM210_1P table, one-to-one over 0 to 23. Position 0 becomes 11, position 2
                // becomes 0, and position 23 becomes 1. The current list needs at least 24
                // signals.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 11;
                        break;
                    case 1:
                        indexForSignal = 10;
                        break;
                    case 2:
                        indexForSignal = 0;
                        break;
                    case 3:
                        indexForSignal = 18;
                        break;
                    case 4:
                        indexForSignal = 14;
                        break;
                    case 5:
                        indexForSignal = 21;
                        break;
                    case 6:
                        indexForSignal = 13;
                        break;
                    case 7:
                        indexForSignal = 12;
                        break;
                    case 8:
                        indexForSignal = 19;
                        break;
                    case 9:
                        indexForSignal = 15;
                        break;
                    case 10:
                        indexForSignal = 22;
                        break;
                    case 11:
                        indexForSignal = 5;
                        break;
                    case 12:
                        indexForSignal = 6;
                        break;
                    case 13:
                        indexForSignal = 7;
                        break;
                    case 14:
                        indexForSignal = 4;
                        break;
                    case 15:
                        indexForSignal = 16;
                        break;
                    case 16:
                        indexForSignal = 20;
                        break;
                    case 17:
                        indexForSignal = 17;
                        break;
                    case 18:
                        indexForSignal = 2;
                        break;
                    case 19:
                        indexForSignal = 3;
                        break;
                    // Positions 18 to 21 become 2, 3, 8 and 9, and position 22 takes the top
                    // target, 23.
                    case 20:
                        indexForSignal = 8;
                        break;
                    case 21:
                        indexForSignal = 9;
                        break;
                    case 22:
                        indexForSignal = 23;
                        break;
                    case 23:
                        indexForSignal = 1;
                        break;
                }
            }else
                if (providerSignal.PartNumber.Equals("EM210_2P"))
            {
                // EM210_2P table, one-to-one over 0 to 33. Positions 4 and 5 become 0 and 1,
                // position 33 becomes 2, and 25 and 26 become 3 and 4. The current list needs at
                // least 34 signals.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 15;
                        break;
                    case 1:
                        indexForSignal = 17;
                        break;
                    case 2:
                        indexForSignal = 14;
                        break;
                    case 3:
                        indexForSignal = 16;
                        break;
                    case 4:
                        indexForSignal = 0;
                        break;
                    case 5:
                        indexForSignal = 1;
                        break;
                    case 6:
                        indexForSignal = 25;
                        break;
                    case 7:
                        indexForSignal = 26;
                        break;
                    case 8:
                        indexForSignal = 20;
                        break;
                    case 9:
                        indexForSignal = 21;
                        break;
                    case 10:
                        indexForSignal = 29;
                        break;
                    case 11:
                        indexForSignal = 30;
                        break;
                    case 12:
                        indexForSignal = 19;
                        break;
                    case 13:
                        indexForSignal = 18;
                        break;
                    case 14:
                        indexForSignal = 27;
                        break;
                    case 15:
                        indexForSignal = 22;
                        break;
                    case 16:
                        indexForSignal = 31;
                        break;
                    case 17:
                        indexForSignal = 6;
                        break;
                    case 18:
                        indexForSignal = 7;
                        break;
                    case 19:
                        indexForSignal = 8;
                        break;
                    case 20:
                        indexForSignal = 9;
                        break;
                    case 21:
                        indexForSignal = 5;
                        break;
                    case 22:
                        indexForSignal = 23;
                        break;
                    case 23:
                        indexForSignal = 28;
                        break;
                    case 24:
                        indexForSignal = 24;
                        break;
                    case 25:
                        indexForSignal = 3;
                        break;
                    case 26:
                        indexForSignal = 4;
                        break;
                    case 27:
                        indexForSignal = 10;
                        break;
                    case 28:
                        indexForSignal = 11;
                        break;
                    case 29:
                        indexForSignal = 12;
                        break;
                    case 30:
                        indexForSignal = 13;
                        break;
                    // Positions 31 and 32 keep their order as 32 and 33, and position 33 drops to
                    // 2, the last free low target.
                    case 31:
                        indexForSignal = 32;
                        break;
                    case 32:
                        indexForSignal = 33;
                        break;
                    case 33:
                        indexForSignal = 2;
                        break;
                }
            }else
                if (providerSignal.PartNumber.Equals("EM210_3P") ||
                providerSignal.PartNumber.Equals("EM210_3PN") ||
                providerSignal.PartNumber.Equals("EM210_3P1"))
            {
                    // EM210_3P table for the three 3P keys, sorted by target like the EM26 table.
                    // Targets run 0 to 43 in order, and the case labels cover old positions 0 to
                    // 43 once each. For example, old 6 becomes 0 and old 43 becomes 3. The current
                    // list needs at least 44 signals.
                    switch (currentSignalIndex)
                    {
                        case 6:
                            indexForSignal = 0;
                            break;
                        case 7:
                            indexForSignal = 1;
                            break;
                        case 8:
                            indexForSignal = 2;
                            break;
                        case 43:
                            indexForSignal = 3;
                            break;
                        case 32:
                            indexForSignal = 4;
                            break;
                        case 33:
                            indexForSignal = 5;
                            break;
                        case 28:
                            indexForSignal = 6;
                            break;
                        case 23:
                            indexForSignal = 7;
                            break;
                        case 24:
                            indexForSignal = 8;
                            break;
                        case 25:
                            indexForSignal = 9;
                            break;
                        case 26:
                            indexForSignal = 10;
                            break;
                        case 27:
                            indexForSignal = 11;
                            break;
                        case 34:
                            indexForSignal = 12;
                            break;
                        case 35:
                            indexForSignal = 13;
                            break;
                        case 36:
                            indexForSignal = 14;
                            break;
                        case 37:
                            indexForSignal = 15;
                            break;
                        case 38:
                            indexForSignal = 16;
                            break;
                        case 39:
                            indexForSignal = 17;
                            break;
                        // Old positions 0 to 5 land on 18 to 23 in the order 3, 0, 4, 1, 5, 2,
                        // alternating between the upper and lower halves of that range.
                        case 3:
                            indexForSignal = 18;
                            break;
                        case 0:
                            indexForSignal = 19;
                            break;
                        case 4:
                            indexForSignal = 20;
                            break;
                        case 1:
                            indexForSignal = 21;
                            break;
                        case 5:
                            indexForSignal = 22;
                            break;
                        case 2:
                            indexForSignal = 23;
                            break;
                        case 19:
                            indexForSignal = 24;
                            break;
                        case 18:
                            indexForSignal = 25;
                            break;
                        case 12:
                            indexForSignal = 26;
                            break;
                        case 13:
                            indexForSignal = 27;
                            break;
                        case 14:
                            indexForSignal = 28;
                            break;
                        case 21:
                            indexForSignal = 29;
                            break;
                        case 29:
                            indexForSignal = 30;
                            break;
                        case 31:
                            indexForSignal = 31;
                            break;
                        case 9:
                            indexForSignal = 32;
                            break;
                        case 10:
                            indexForSignal = 33;
                            break;
                        case 11:
                            indexForSignal = 34;
                            break;
                        case 20:
                            indexForSignal = 35;
                            break;
                        case 30:
                            indexForSignal = 36;
                            break;
                        case 15:
                            indexForSignal = 37;
                            break;
                        case 16:
                            indexForSignal = 38;
                            break;
                        case 17:
                            indexForSignal = 39;
                            break;
                        case 22:
                            indexForSignal = 40;
                            break;
                        case 40:
                            indexForSignal = 41;
                            break;
                        case 41:
                            indexForSignal = 42;
                            break;
                        case 42:
                            indexForSignal = 43;
                            break;
                    }
                    
            }else
                if (providerSignal.PartNumber.Equals("EM270xA") ||
                providerSignal.PartNumber.Equals("EM270xB"))
            {
                // Shared by EM270xA and EM270xB, sorted by target from 0 to 20. As in the EM210_3P
                // table, old 6 to 8 give 0 to 2, and old 0 to 5 are taken in the order 3, 0, 4, 1,
                // 5, 2, here landing on 4 to 9. The current list needs at least 21 signals.
                switch (currentSignalIndex)
                {
                    case 6:
                        indexForSignal = 0;
                        break;
                    case 7:
                        indexForSignal = 1;
                        break;
                    case 8:
                        indexForSignal = 2;
                        break;
                    case 18:
                        indexForSignal = 3;
                        break;
                    case 3:
                        indexForSignal = 4;
                        break;
                    case 0:
                        indexForSignal = 5;
                        break;
                    case 4:
                        indexForSignal = 6;
                        break;
                    case 1:
                        indexForSignal = 7;
                        break;
                    case 5:
                        indexForSignal = 8;
                        break;
                    case 2:
                        indexForSignal = 9;
                        break;
                    case 17:
                        indexForSignal = 10;
                        break;
                    case 13:
                        indexForSignal = 11;
                        break;
                    case 15:
                        indexForSignal = 12;
                        break;
                    case 9:
                        indexForSignal = 13;
                        break;
                    case 10:
                        indexForSignal = 14;
                        break;
                    case 11:
                        indexForSignal = 15;
                        break;
                    case 12:
                        indexForSignal = 16;
                        break;
                    case 16:
                        indexForSignal = 17;
                        break;
                    case 14:
                        indexForSignal = 18;
                        break;
                    // Positions 19 and 20 map to themselves, the same result as not listing them.
                    case 19:
                        indexForSignal = 19;
                        break;
                    case 20:
                        indexForSignal = 20;
                        break;

                }
            }else
                if (providerSignal.PartNumber.Equals("EM270xS"))
            {
                // EM270xS table over 0 to 17. Positions 0 to 2 become 2, 4 and 6, and 3 to 5
                // become 1, 3 and 5. Position 15 becomes 0, and 6 to 8 go to the end as 15 to 17.
                // The current list needs at least 18 signals.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 2;
                        break;
                    case 1:
                        indexForSignal = 4;
                        break;
                    case 2:
                        indexForSignal = 6;
                        break;
                    case 3:
                        indexForSignal = 1;
                        break;
                    case 4:
                        indexForSignal = 3;
                        break;
                    case 5:
                        indexForSignal = 5;
                        break;
                    case 6:
                        indexForSignal = 15;
                        break;
                    case 7:
                        indexForSignal = 16;
                        break;
                    case 8:
                        indexForSignal = 17;
                        break;
                    case 9:
                        indexForSignal = 10;
                        break;
                    case 10:
                        indexForSignal = 8;
                        break;
                    case 11:
                        indexForSignal = 12;
                        break;
                    case 12:
                        indexForSignal = 9;
                        break;
                    case 13:
                        indexForSignal = 11;
                        break;
                    case 14:
                        indexForSignal = 7;
                        break;
                    case 15:
                        indexForSignal = 0;
                        break;
                    case 16:
                        indexForSignal = 13;
                        break;
                    case 17:
                        indexForSignal = 14;
                        break;
                }
            }else
                if (providerSignal.PartNumber.Equals("SHOWEAGPS"))
            {
                // SHOWEAGPS table over 0 to 11. Position 0 stays put, 1 to 8 move up by three to 4
                // to 11, and 9 to 11 move down to 1 to 3. The case-0 entry gives the same result
                // as leaving it out.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 0;
                        break;
                    case 1:
                        indexForSignal = 4;
                        break;
                    case 2:
                        indexForSignal = 5;
                        break;
                    case 3:
                        indexForSignal = 6;
                        break;
                    case 4:
                        indexForSignal = 7;
                        break;
                    case 5:
                        indexForSignal = 8;
                        break;
                    case 6:
                        indexForSignal = 9;
                        break;
                    case 7:
                        indexForSignal = 10;
                        break;
                    case 8:
                        indexForSignal = 11;
                        break;
                    case 9:
                        indexForSignal = 1;
                        break;
                    case 10:
                        indexForSignal = 2;
                        break;
                    case 11:
                        indexForSignal = 3;
                        break;
                }
            }else
                        if (providerSignal.PartNumber.Equals("VMUEAV00XXXX") ||
                providerSignal.PartNumber.Equals("VMUEAV10XXXX"))
            {
                // VMU table: 0 and 1 swap, 2 and 3 swap, and 4 to 7 map to themselves. Only the
                // two swaps change anything, and every target stays below 8.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 1;
                        break;
                    case 1:
                        indexForSignal = 0;
                        break;
                    case 2:
                        indexForSignal = 3;
                        break;
                    case 3:
                        indexForSignal = 2;
                        break;
                    case 4:
                        indexForSignal = 4;
                        break;
                    case 5:
                        indexForSignal = 5;
                        break;
                    case 6:
                        indexForSignal = 6;
                        break;
                    case 7:
                        indexForSignal = 7;
                        break;
                }
            }else
                            if (providerSignal.PartNumber.Equals("WM30"))
            {
                // WM30 table, one-to-one over 0 to 39. Its first eleven entries match the WM40
                // table exactly (0 becomes 22, 8 becomes 0). The two tables part at position 11,
                // where WM30 gives 30 and WM40 gives 33. The current list needs at least 40
                // signals.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 22;
                        break;
                    case 1:
                        indexForSignal = 16;
                        break;
                    case 2:
                        indexForSignal = 18;
                        break;
                    case 3:
                        indexForSignal = 20;
                        break;
                    case 4:
                        indexForSignal = 21;
                        break;
                    case 5:
                        indexForSignal = 15;
                        break;
                    case 6:
                        indexForSignal = 17;
                        break;
                    case 7:
                        indexForSignal = 19;
                        break;
                    case 8:
                        indexForSignal = 0;
                        break;
                    case 9:
                        indexForSignal = 1;
                        break;
                    case 10:
                        indexForSignal = 2;
                        break;
                    case 11:
                        indexForSignal = 30;
                        break;
                    case 12:
                        indexForSignal = 31;
                        break;
                    case 13:
                        indexForSignal = 32;
                        break;
                    case 14:
                        indexForSignal = 33;
                        break;
                    case 15:
                        indexForSignal = 27;
                        break;
                    case 16:
                        indexForSignal = 24;
                        break;
                    case 17:
                        indexForSignal = 25;
                        break;
                    case 18:
                        indexForSignal = 26;
                        break;
                    case 19:
                        indexForSignal = 39;
                        break;
                    case 20:
                        indexForSignal = 36;
                        break;
                    case 21:
                        indexForSignal = 37;
                        break;
                    case 22:
                        indexForSignal = 38;
                        break;
                    case 23:
                        indexForSignal = 3;
                        break;
                    case 24:
                        indexForSignal = 34;
                        break;
                    case 25:
                        indexForSignal = 35;
                        break;
                    case 26:
                        indexForSignal = 28;
                        break;
                    case 27:
                        indexForSignal = 29;
                        break;
                    // Positions 28 to 31 become 7 and then 4 to 6, and 32 to 38 become 8 to 14 in
                    // order. WM40 uses the same targets for 28 to 32.
                    case 28:
                        indexForSignal = 7;
                        break;
                    case 29:
                        indexForSignal = 4;
                        break;
                    case 30:
                        indexForSignal = 5;
                        break;
                    case 31:
                        indexForSignal = 6;
                        break;
                    case 32:
                        indexForSignal = 8;
                        break;
                    case 33:
                        indexForSignal = 9;
                        break;
                    case 34:
                        indexForSignal = 10;
                        break;
                    case 35:
                        indexForSignal = 11;
                        break;
                    case 36:
                        indexForSignal = 12;
                        break;
                    case 37:
                        indexForSignal = 13;
                        break;
                    case 38:
                        indexForSignal = 14;
                        break;
                    case 39:
                        indexForSignal = 23;
                        break;
                }
            }else

             if (providerSignal.PartNumber.Equals("WM40"))
            {
                // WM40 table, one-to-one over 0 to 43, four entries longer than WM30's. Positions
                // 33 to 35 become 24 to 26, and 36 to 41 take 9 to 14. The current list needs at
                // least 44 signals.
                switch (currentSignalIndex)
                {
                    case 0:
                        indexForSignal = 22;
                        break;
                    case 1:
                        indexForSignal = 16;
                        break;
                    case 2:
                        indexForSignal = 18;
                        break;
                    case 3:
                        indexForSignal = 20;
                        break;
                    case 4:
                        indexForSignal = 21;
                        break;
                    case 5:
                        indexForSignal = 15;
                        break;
                    case 6:
                        indexForSignal = 17;
                        break;
                    case 7:
                        indexForSignal = 19;
                        break;
                    case 8:
                        indexForSignal = 0;
                        break;
                    case 9:
                        indexForSignal = 1;
                        break;
                    case 10:
                        indexForSignal = 2;
                        break;
                    case 11:
                        indexForSignal = 33;
                        break;
                    case 12:
                        indexForSignal = 34;
                        break;
                    case 13:
                        indexForSignal = 35;
                        break;
                    case 14:
                        indexForSignal = 36;
                        break;
                    case 15:
                        indexForSignal = 30;
                        break;
                    case 16:
                        indexForSignal = 27;
                        break;
                    case 17:
                        indexForSignal = 28;
                        break;
                    case 18:
                        indexForSignal = 29;
                        break;
                    case 19:
                        indexForSignal = 42;
                        break;
                    case 20:
                        indexForSignal = 39;
                        break;
                    case 21:
                        indexForSignal = 40;
                        break;
                    case 22:
                        indexForSignal = 41;
                        break;
                    case 23:
                        indexForSignal = 3;
                        break;
                    case 24:
                        indexForSignal = 37;
                        break;
                    case 25:
                        indexForSignal = 38;
                        break;
                    case 26:
                        indexForSignal = 31;
                        break;
                    case 27:
                        indexForSignal = 32;
                        break;
                    case 28:
                        indexForSignal = 7;
                        break;
                    case 29:
                        indexForSignal = 4;
                        break;
                    case 30:
                        indexForSignal = 5;
                        break;
                    case 31:
                        indexForSignal = 6;
                        break;
                    case 32:
                        indexForSignal = 8;
                        break;
                    case 33:
                        indexForSignal = 24;
                        break;
                    case 34:
                        indexForSignal = 25;
                        break;
                    case 35:
                        indexForSignal = 26;
                        break;
                    case 36:
                        indexForSignal = 9;
                        break;
                    case 37:
                        indexForSignal = 10;
                        break;
                    case 38:
                        indexForSignal = 11;
                        break;
                    case 39:
                        indexForSignal = 12;
                        break;
                    case 40:
                        indexForSignal = 13;
                        break;
                    case 41:
                        indexForSignal = 14;
                        break;
                    case 42:
                        indexForSignal = 23;
                        break;
                    // Position 43 maps to itself, the same as leaving it out. WM30 lists nothing
                    // at 40 or above, so those positions pass through unchanged for WM30 whenever
                    // they are below the count.
                    case 43:
                        indexForSignal = 43;
                        break;
                }
            }
            // Reads the signal at the translated position from the same list whose count was read
            // at the start. indexForSignal is not compared with the count again. Every table maps
            // onto the range from 0 up to its own size, so the read stays in range when the list
            // is at least as long as the table. Unlisted positions keep the incoming value, which
            // the earlier check kept below the count. A negative incoming position passes that
            // check, matches no case, and reaches this indexer unchanged.
            return providerSignal.ProvidedSignals[signalDirections][indexForSignal];
        }
    }
}
