/*
 * Reads a text configuration file divided into bracketed sections and sorts its lines into one
 * list per section. Deserialize first checks that the hash written after the [Lock= marker matches
 * a hash of everything before that marker. It then feeds each non-empty line to
 * ParseControllerConfig, which switches per-section flags on the start and end marker lines and
 * appends other lines to the list of the open section. The flags are fields, so how a line is
 * handled depends on the lines before it. Locations and Modules expose the filled lists
 * afterwards.
 */
using System;
using System.Collections.Generic;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Serializations.SccConfigFile
{
    class SccConfigFileDeserializer
    {
        /// <summary>
        /// CheckHashCode strips exactly these six characters from the lock line.
        /// </summary>
        private const string sTag_Lock = "[Lock=";

        /// <summary>
        /// Reset values for the two hashes. They differ from each other, so a file without a lock
        /// line fails the check.
        /// </summary>
        private string FileHashCode = "xxxxxx";
        private string CalculatedHashCode = "";
        

        protected static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();


        /// <summary>
        /// A marker counts only when it matches a whole line exactly, including case and with no
        /// surrounding spaces.
        /// </summary>
        private const string GLOBALSETUPSTART = @"[GLOBAL SETUP]";
        private const string GLOBALSETUPSTOP = @"[END GLOBAL SETUP]";
        private const string LOCATIONSSTART = @"[LOCATIONS]";
        private const string LOCATIONSSTOP = @"[END LOCATIONS]";
        private const string MODULESSTART = @"[MODULES]";
        private const string MODULESSTOP = @"[END MODULES]";
        private const string SIGNALSSTART = @"[SIGNALS]";
        private const string SIGNALSSTOP = @"[END SIGNALS]";


        #region Private methods

        public SccConfigFileDeserializer()
        {
                        
        }

        /// <summary>
        /// Checks the Hash Code
        /// </summary>
        /// <param name="readFile"></param>
        /// <returns></returns>
        private bool CheckHashCode(string readFile)
        {
            // Both hashes are reset on every call, so values from a previous file cannot carry
            // into this check.
            CalculatedHashCode = "";
            FileHashCode = "xxxxxx";

            // look for the lock string, the check hash code is just before it
            int iHashStart = readFile.LastIndexOf(sTag_Lock);

            if (iHashStart > 0)
            {
                var ff = readFile.Substring(0, iHashStart);
                // string.GetHashCode of the prefix, written as lower-case hexadecimal: a hash of
                // 255 becomes "ff", and a hash of -1 becomes "ffffffff".
                CalculatedHashCode = ff.GetHashCode().ToString("x");
            }

            // get file hash code ---------------------------------
            string[] arr = readFile.Split(new char[] { '\n', '\r' });
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] != "" && arr[i].StartsWith(sTag_Lock))
                {
                    // Drops the six-character marker and the last character, so the line
                    // [Lock=1a2b] gives 1a2b. This search stops at the first line that starts with
                    // the marker, while the hash uses the last occurrence.
                    FileHashCode = arr[i].Substring(6, arr[i].Length - 7);
                    break;
                }
            }

            // A mismatch is logged with a localized message and stops deserialization.
            if (FileHashCode != CalculatedHashCode)
            {
                LogController.AddLogError(_logger, string.Format(LogsLabels.SccCheckHashFile.Localize()), new string[] { "Model", "Check", "Hash", "Tool", "User" }, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deserialization Method
        /// </summary>
        /// <param name="readFile"></param>
        /// <param name="installationTarget"></param>
        /// <returns></returns>
        internal bool Deserialize(string readFile, FENTATIA.Model.Installation.Installation installationTarget)
        {

            // When the hash check fails, nothing is parsed, and the section lists keep whatever an
            // earlier call left or stay null.
            if (!CheckHashCode(readFile))
                return false;

            // New lists are created on every call. The section flags are not reset, so a section
            // left open by an earlier file on this instance stays open.
            _lstLocations = new List<string>();
            _lstModules = new List<string>();
            _lstSignals = new List<string>();
            _lstGlobalSetup = new List<string>();

            // Empty entries are skipped, so blank lines inside a section are not kept.
            string[] arr = readFile.Split(new char[] { '\n', '\r' });
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] != "")
                {
                    ParseControllerConfig(arr[i]);
                }
            }
            return true;
        }

        //*********************************************************************
        //
        // Get settings from config file sections
        //
        //*********************************************************************
        bool tagOpenLocationsFound = false;
        bool tagOpenModulesFound = false;
        bool tagOpenSignalsFound = false;
        bool tagOpenGlobalSetupFound = false;

        List<string> _lstLocations;
        List<string> _lstModules;
        List<string> _lstSignals;

        List<string> _lstGlobalSetup;

        // The lines of the LOCATIONS and MODULES sections, as Deserialize split them.
        internal IList<string> Locations => _lstLocations;
        internal IList<string> Modules => _lstModules;

        /// <summary>
        /// Only meaningful during one ParseControllerConfig call; it marks marker lines so they are
        /// not stored as section content.
        /// </summary>
        bool isTagCycle = false;
        private void ParseControllerConfig(string configLine)
        {
            isTagCycle = false;

            // *************************** Open TAG ***************************
            if (configLine.Equals(GLOBALSETUPSTART))
            {
                isTagCycle = true;
                tagOpenGlobalSetupFound = true;
            }
            else if (configLine.Equals(LOCATIONSSTART))
            {
                isTagCycle = true;
                tagOpenLocationsFound = true;
            }
            else if (configLine.Equals(MODULESSTART))
            {
                isTagCycle = true;
                tagOpenModulesFound = true;
            }
            else if (configLine.Equals(SIGNALSSTART))
            {
                isTagCycle = true;
                tagOpenSignalsFound = true;
            }

            // *************************** Close TAG ***************************
            if (configLine.Equals(GLOBALSETUPSTOP))
            {
                isTagCycle = true;
                tagOpenGlobalSetupFound = false;
            }
            else if (configLine.Equals(LOCATIONSSTOP))
            {
                isTagCycle = true;
                tagOpenLocationsFound = false;
            }
            else if (configLine.Equals(MODULESSTOP))
            {
                isTagCycle = true;
                tagOpenModulesFound = false;
            }
            else if (configLine.Equals(SIGNALSSTOP))
            {
                isTagCycle = true;
                tagOpenSignalsFound = false;
            }


            // When several flags are open, the first in this order wins: global setup, locations,
            // modules, signals. For example, a [LOCATIONS] line inside an unclosed [GLOBAL SETUP]
            // section still sends the lines after it to the global setup list until [END GLOBAL
            // SETUP]. Lines outside every section are dropped.
            if (!isTagCycle)
            {
                // ******************* Get GLOBAL SETUP Setup section ******************
                if (tagOpenGlobalSetupFound)
                {
                    _lstGlobalSetup.Add(configLine);
                }
                // ******************* Get LOCATIONS Setup section ******************
                else if (tagOpenLocationsFound)
                {
                    _lstLocations.Add(configLine);
                }
                // ******************* Get MODULES Setup section ******************

                else if (tagOpenModulesFound)
                {
                    _lstModules.Add(configLine);
                }
                // ******************* Get SIGNALS Setup section ******************

                else if (tagOpenSignalsFound)
                {
                    _lstSignals.Add(configLine);
                }

            }
        }


        #endregion
    }
}
