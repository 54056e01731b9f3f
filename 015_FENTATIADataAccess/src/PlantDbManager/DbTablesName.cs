/*
 * Holds the names of the plant database tables as compile-time constants and returns them together
 * as one array. GetTables builds a new array on each call, so a caller can change it without
 * affecting other callers, and its order follows the declaration order of the constants.
 */
using FENTATIA.Extensions;

namespace FENTATIA.DataAccess.PlantDbManager
{
    public static class DbTablesName
    {
        /// <summary>
        /// Because these are const, their values are copied into every assembly that references
        /// them, so renaming a table needs those assemblies rebuilt.
        /// </summary>
        public const string EwCfgInstruments = "EWcfginstrum",
                            EwCfgDeletedInstruments = "EWcfginstrumdeleted",
                            EwCfgInstrumentsAlarms = "EWcfginstralarm",
                            EwCfgSuperFrames = "EWcfgsuperframe",
                            EwCfgFrames = "EWcfgframes",
                            EwCfgVariables = "EWcfgvars",
                            EwGenericCounters = "EWgencounter",
                            EwCfgConfigurations = "EWcfgconfig",
                            EwCfgDigitalWarnings = "EWcfgdigitwarns",
                            EwInstrumentSignals = "EWinstrumsignals",
                            EwCfgConverters = "EWcfgconverter",
                            EwParamC = "EWparam_c",
                            EwParamM = "EWparam_m";


        /// <summary>
        /// Lists all thirteen constants; a name added above must also be added here, or GetTables
        /// will not return it.
        /// </summary>
        public static string[] GetTables()
        {
            return new string[]
            {
                                            EwCfgInstruments,
                                            EwCfgDeletedInstruments,
                                            EwCfgInstrumentsAlarms,
                                            EwCfgSuperFrames,
                                            EwCfgFrames,
                                            EwCfgVariables,
                                            EwGenericCounters,
                                            EwCfgConfigurations,
                                            EwCfgDigitalWarnings,
                                            EwInstrumentSignals,
                                            EwCfgConverters,
                                            EwParamC,
                                            EwParamM
            };
        }
    }
}
