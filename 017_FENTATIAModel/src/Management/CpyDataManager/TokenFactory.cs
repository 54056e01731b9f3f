/*
 * Static factory methods, each of which constructs one CpyDataManager request token and returns it
 * typed as the TokenRequest base. Callers can pass the result on without knowing the concrete
 * class. The Get list requests take a nullable configurationIndex. The Set requests other than the
 * known-error one, and the selected-configuration reset, take a plain int. The known-error, load,
 * save, download and plain reset requests take no index at all. No method checks or changes its
 * arguments; each is forwarded unchanged to the request constructor.
 */
namespace FENTATIA.Model.Management.CpyDataManager
{
    using Model.Management.CpyDataManager.Tokens.Request;
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    // https://refactoring.guru/es/design-patterns/factory-method

    public class TokenFactory
    {
        /// <summary>
        /// The nullable index is forwarded as is, null included. The same holds for every Get list
        /// method below except the known-errors one, which takes no index.
        /// </summary>
        public static TokenRequest GetSensorsListTokenRequest(int? configurationIndex)
        {
            return new GetSensorsListTokenRequest(configurationIndex);
        }

        // BAYS
        public static TokenRequest GetBaysListTokenRequest(int? configurationIndex)
        {
            return new GetBaysListTokenRequest(configurationIndex);
        }

        // DISPLAYS_LIST

        public static TokenRequest GetDisplaysListTokenRequest(int? configurationIndex)
        {
            return new GetDisplaysListTokenRequest(configurationIndex);
        }
        // FUNCTIONS_LIST


        public static TokenRequest GetFunctionsListTokenRequest(int? configurationIndex)
        {
            return new GetFunctionsListTokenRequest(configurationIndex);
        }

        // GROUP_COMPOASITIONS_LIST

        public static TokenRequest GetGroupCompositionsListTokenRequest(int? configurationIndex)
        {
            return new GetGroupCompositionsListTokenRequest(configurationIndex);
        }

        // GROUPS_LIST

        public static TokenRequest GetGroupsListTokenRequest(int? configurationIndex)
        {
            return new GetGroupsListTokenRequest(configurationIndex);
        }

        // KNOWN_ERRORS_LIST 

        public static TokenRequest GetKnownErrorsListTokenRequest()
        {
            // Known errors are requested without a configuration index, unlike the other list
            // requests here.
            return new GetKnownErrorsListTokenRequest();
        }

        /// <summary>
        /// Get the TOTEM_LIST
        /// </summary>
        /// <param name="configurationIndex">null=del caricamento corrente, >-1 dalla configurazione selezionata</param>
        public static TokenRequest GetTotemsListTokenRequest(int? configurationIndex)
        {
            return new GetTotemsListTokenRequest(configurationIndex);
        }
        // ZONE_COUNTER_LIST
        public static TokenRequest GetZoneCountersListTokenRequest(int? configurationIndex)
        {
            return new GetZoneCountersListTokenRequest(configurationIndex);
        }

        // RESET LISTS
        public static TokenRequest ResetListsTokenRequest()
        {
            return new ResetListsTokenRequest();
        }

        /// <summary>
        /// Takes a plain int, so unlike the Get methods this reset cannot be called with null.
        /// </summary>
        public static TokenRequest ResetSelectedConfigurationListsTokenRequest(int configurationIndex)
        {
            return new ResetSelectedConfigurationListsTokenRequest(configurationIndex);
        }

        /// <summary>
        /// Set the BAYS_LIST
        /// </summary>
        public static TokenRequest SetBayTokenRequest(int idBay, int idSensor, string name, string idIndicator, int configurationIndex)
        {
            // idIndicator is a string, even though idBay and idSensor are ints.
            return new SetBayTokenRequest(idBay, idSensor, name, idIndicator, configurationIndex);
        }

        /// <summary>
        /// Set the DISPLAYS_LIST
        /// </summary>
        public static TokenRequest SetDisplayTokenRequest(int idDisplay, int idSxWeb, int idNetwork, string name, string sinAddress, int displayType, string partNumber, string idTotem, int sensorType, string cp2Maxnum, int idgroup, int configurationIndex)
        {
            // Twelve arguments are passed positionally in the constructor's order. sensorType ends
            // up in the request's Type property. idTotem and cp2Maxnum travel as strings while
            // idgroup is an int, so a mix-up between those two kinds is caught at compile time,
            // but a mix-up between two strings is not.
            return new SetDisplayTokenRequest(idDisplay, idSxWeb, idNetwork, name, sinAddress, displayType, partNumber, idTotem, sensorType, cp2Maxnum, idgroup, configurationIndex);
        }

        /// <summary>
        /// Set the FUNCTION_LIST
        /// </summary> 
        public static TokenRequest SetFunctionTokenRequest(int idFunction, int idSxWeb, int idGroup, string name, string commandType, int commandValue, string partNumber, int configurationIndex)
        {
            // Eight positional arguments. The strings name and commandType sit next to each other,
            // so swapping them compiles without warning.
            return new SetFunctionTokenRequest(idFunction, idSxWeb, idGroup, name, commandType, commandValue, partNumber, configurationIndex);
        }

        /// <summary>
        /// Set the GROUP_COMPOSITIONS_LIST
        /// </summary>
        public static TokenRequest SetGroupCompositionTokenRequest(int idGroup, int idBay, int configurationIndex)
        {
            return new SetGroupCompositionTokenRequest(idGroup, idBay, configurationIndex);
        }

        /// <summary>
        /// Set the GROUPS_LIST
        /// </summary>
        public static TokenRequest SetGroupTokenRequest(int idGroup, string name, string idParent, string idZoneCounter, int type, int configurationIndex)
        {
            return new SetGroupTokenRequest(idGroup, name, idParent, idZoneCounter, type, configurationIndex);
        }

        /// <summary>
        /// Set the KNOWN_ERORRS_LIST
        /// </summary>
        public static TokenRequest SetKnownErrorTokenRequest(int idError, string it, string en, string de, string es, string fr, string zhCn, string zhHk)
        {
            // One text per language, in the fixed order it, en, de, es, fr, zhCn, zhHk. All seven
            // are strings, so swapping two of them compiles and silently stores text under the
            // wrong language property.
            return new SetKnownErrorTokenRequest(idError, it, en, de, es, fr, zhCn, zhHk);
        }

        /// <summary>
        /// Reset the Errors Count
        /// </summary>
        public static TokenRequest ResetErrorsTokenRequest()
        {
            return new ResetErrorsTokenRequest();
        }

        /// <summary>
        /// Set the SENSORS_LIST
        /// </summary>
        public static TokenRequest SetSensorTokenRequest(int idSensor, int idSxWeb, int idNetwork, string name, int lineNumber, int laneNumber, int positionNumber, string sinAddress, string partNumber, int configurationIndex)
        {
            // lineNumber, laneNumber and positionNumber are three adjacent ints, and sinAddress
            // and partNumber are two adjacent strings. Arguments must follow this exact order,
            // because swaps within either group are not caught by the compiler.
            return new SetSensorTokenRequest(idSensor, idSxWeb, idNetwork, name, lineNumber, laneNumber, positionNumber, sinAddress, partNumber, configurationIndex);
        }

        /// <summary>
        /// Set the TOTEMS_LIST
        /// </summary>
        public static TokenRequest SetTotemTokenRequest(int idTotem, int layout, string name, int configurationIndex)
        {
            return new SetTotemTokenRequest(idTotem, layout, name, configurationIndex);
        }


        /// <summary>
        /// Set the ZONECOUNTERS_LIST
        /// </summary>
        public static TokenRequest SetZoneCounterTokenRequest(int idZoneCounter, string name, string partNumber, int idSxWeb, int totalSpaces, int configurationIndex)
        {
            // name comes before partNumber here, and both are strings, so callers must match this
            // order exactly.
            return new SetZoneCounterTokenRequest(idZoneCounter, name, partNumber, idSxWeb, totalSpaces, configurationIndex);
        }
        

        /// <summary>
        /// The load, save and download requests below carry no data; each call returns a new token
        /// instance.
        /// </summary>
        public static TokenRequest LoadCpyListTokenRequest()
        {
            return new LoadCpyListTokenRequest();
        }

        public static TokenRequest SaveCpyListTokenRequest()
        {
            return new SaveCpyListTokenRequest();
        }
        public static TokenRequest DownloadCpyConfigurationTokenRequest()
        {
            return new DownloadCpyConfigurationTokenRequest();
        }
        
    }
}
