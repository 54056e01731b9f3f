/*
 * Hard-coded catalogue of module part numbers that gives the input, output and diagnostic signal
 * counts of each module type, plus a guard run before module signals are imported onto a
 * sub-master. The lookups return -1 for a part number they do not list, and
 * GetNumberOfSignalsByPartNumber adds the three counts, so that sentinel flows into the total.
 * IsKnownPartNumber keeps its own list, so adding a module type means editing each switch.
 * CheckSubMaster logs a localized error and returns false unless the sub-master owns a network and
 * belongs to the SmartDupline family.
 */
using NLog;

using FENTATIA.Extensions;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Import.Network.Helper
{
    public static class ImportModuleSignalHelper
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Provides the number of input signal for a module referred by its partNumber.
        /// </summary>
        /// <param name="partNumber">The partNumber to find</param>
        /// <returns>The number of input signal</returns>
        public static int GetInputSignalByPartNumber(string partNumber)
        {
            // A null part number matches no case and falls through to -1, the same result the
            // other lookups reach through their explicit empty check.
            switch (partNumber)
            {
                // Grouped case labels share one count; these variants all report four inputs.
                case "SBB4I2O230":
                case "SBB4I2O230T":
                case "SBB4I2O230B":
                case "SBB4I2O230T6":
                case "SBB4I2O230T6TB":
                    return 4;
                case "B4X_LS4_U":
                    return 4;
                case "SH2INDI424":
                    return 4;
                case "BDB_IOCP8_U":
                    return 4;
                case "SHSQP360L":
                    return 4;
                case "SBB4I2O24T":
                case "SBB4I2O24B":
                case "SBB4I2O24T6":
                case "SBB4I2O24":
                case "SBB4I2O24T6TB":
                    return 4;
                case "B5X_LS4_U":
                    return 4;
                // Zero is a real answer, meaning no inputs, and differs from -1, which means the
                // part number is not listed.
                case "BDA_RE13A_U":
                    return 0;
                case "BDB_IOCP8A_U":
                    return 4;
                case "BDB_INCON8_U":
                    return 8;
                case "SH2RE16A4":
                    return 0;
                case "SHE5XLS4TH":
                    return 6;
                case "SHA4XLS4TH":
                    return 6;
                case "BDB_INCON4_U":
                    return 4;
                case "SHPINV2T1P124":
                    return 4;
                case "SHPOUTV224":
                    return 0;
                case "SHPINNI2":
                    return 2;
                case "SHSUTD":
                    return 2;
                case "SHSUTHD":
                    return 3;
                case "SHE5XLS2TEMDIS":
                    return 4;
                case "SH2SSTRI424":
                    return 0;
                case "SH2RE1A424":
                    return 0;

                // Matching is exact, so these short part numbers do not catch longer names that
                // begin with them.
                case "SBB4I":
                    return 4;
                case "SBB2I":
                    return 2;
            }

            // -1 marks an unlisted part number; callers that need a usable count must check for
            // it.
            return -1;
        }

        /// <summary>
        ///     Provides the number of output signal for a module.
        /// </summary>
        /// <param name="partNumber">The module's partNumber to check.</param>
        /// <returns>The number of output signal.</returns>
        public static int GetOutputSignalByPartNumber(string partNumber)
        {
            // Null and empty input go straight to the unknown sentinel.
            if (string.IsNullOrEmpty(partNumber))
            {
                return -1;
            }

            switch (partNumber)
            {
                case "SBB4I2O230":
                case "SBB4I2O230T":
                case "SBB4I2O230B":
                case "SBB4I2O230T6":
                    return 2;
                case "B4X_LS4_U":
                    return 4;
                case "SH2INDI424":
                    return 0;
                case "BDB_IOCP8_U":
                    return 4;
                case "SHSQP360L":
                    return 1;
                case "SBB4I2O24T":
                case "SBB4I2O24B":
                case "SBB4I2O24T6":

                case "SBB4I2O24":
                    return 2;
                case "B5X_LS4_U":
                    return 4;
                case "BDA_RE13A_U":
                    return 1;
                case "BDB_IOCP8A_U":
                    return 4;
                case "BDB_INCON8_U":
                    return 0;
                case "SH2RE16A4":
                    return 4;
                case "SHE5XLS4TH":
                    return 4;
                case "SHA4XLS4TH":
                    return 4;
                case "BDB_INCON4_U":
                    return 0;
                case "SHPINV2T1P124":
                    return 0;
                case "SHPOUTV224":
                    return 2;
                case "SHPINNI2":
                    return 0;
                case "SHSUTD":
                    return 0;
                case "SHSUTHD":
                    return 4;
                case "SHE5XLS2TEMDIS":
                    return 4;
                case "SH2SSTRI424":
                    return 4;
                case "SH2RE1A424":
                    return 4;

                case "SBB4I":
                    return 0;
                case "SBB2I":
                    return 0;
            }

            return -1;
        }

        /// <summary>
        ///     Provides the number of diag signal for a module.
        /// </summary>
        /// <param name="partNumber">The module's partNumber to check.</param>
        /// <returns>The number of diag signal.</returns>
        public static int GetDiagSignalByPartNumber(string partNumber)
        {
            if (string.IsNullOrEmpty(partNumber))
            {
                return -1;
            }

            // Every non-empty part number, listed or not, reports exactly one diagnostic signal.
            return 1;
        }

        /// <summary>
        /// Adds the three lookups without checking for -1. For SBB4I2O24 this is 4 + 2 + 1 = 7; for
        /// an unlisted non-empty part it is -1 + -1 + 1 = -1; for null or empty it is -3.
        /// </summary>
        public static int GetNumberOfSignalsByPartNumber(string partNumber)
        {
            return GetInputSignalByPartNumber(partNumber) + GetOutputSignalByPartNumber(partNumber) + GetDiagSignalByPartNumber(partNumber);
        }

        /// <summary>
        /// Indicates if a module partNumber is known
        /// </summary>
        /// <param name="partNumber">The module's partNumber to check.</param>
        /// <returns>Whether the partNumber is known.</returns>
        public static bool IsKnownPartNumber(string partNumber)
        {
            // Membership only: returns true for exactly the labels below, matched
            // case-sensitively.
            if (string.IsNullOrEmpty(partNumber))
            {
                return false;
            }

            switch (partNumber)
            {
                case "SBB4I2O24":
                case "B4X_LS4_U":
                case "B5X_LS4_U":
                case "SH2RE16A4":
                case "SHSQP360L":
                case "SBB4I2O24T":
                case "SBB4I2O24B":
                case "SBB4I2O230":
                case "SHA4XLS4TH":
                case "SH2INDI424":
                case "SHE5XLS4TH":
                case "SHPOUTV224":
                case "SH2RE1A424":
                case "SBB4I2O24T6":
                case "SBB4I2O230B":
                case "SBB4I2O230T":
                case "BDB_IOCP8_U":
                case "BDA_RE13A_U":
                case "SH2SSTRI424":
                case "SBB4I2O230T6":
                case "BDB_IOCP8A_U":
                case "BDB_INCON8_U":
                case "BDB_INCON4_U":
                case "SHPINV2T1P124":
                case "SHPINNI2":
                case "SHSUTD":
                case "SHSUTHD":
                case "SHE5XLS2TEMDIS":
                case "SBB4I":
                case "SBB2I":
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Check if sub-master is a target for modules configuration
        /// </summary>
        /// <param name="subMaster">Sub-master to check</param>
        /// <returns>Is SubMaster is a target for modules configuration</returns>
        public static bool CheckSubMaster(IModuleSubMasterBase subMaster)
        {
            // The null-conditional sends a null sub-master down this branch too, so it logs the
            // missing-network error instead of throwing.
            if (string.IsNullOrEmpty(subMaster?.OwnedNetwork))
            {
                _logger.AddError(string.Format(Keys.Windows.ImportModuleSignalWindow.Errors.SubMasterWithoutNetwork), new[] { "Model", "ImportModuleSignal" }, null);
                return false;
            }

            // SmartDupline is the only family accepted as a target; any other family gets the
            // not-allowed error below.
            if (subMaster.NetFamily == NetworkFamilies.SmartDupline)
            {
                return true;
            }

            _logger.AddError(string.Format(Keys.Windows.ImportModuleSignalWindow.Errors.SubMasterNotAllowed), new[] { "Model", "ImportModuleSignal" }, null);
            return false;
        }
    }
}
