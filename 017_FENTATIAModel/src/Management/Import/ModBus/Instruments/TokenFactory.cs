/*
 * Builds the request tokens for the ModBus instrument catalogue: importing driver XML, listing
 * instruments by connection, fetching one instrument or its variables, testing whether a part
 * number or driver identity is a known, TCP or RTU instrument, finding custom drivers in use and
 * deleting one. Each method only wraps its arguments in a new request object, except the
 * part-number form of GetVariablesRequest, which first looks the instrument up. Most queries come
 * in two forms, one keyed by part number and one by driver id, configuration id and driver
 * version.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Request;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments
{
    public static class TokenFactory
    {
        #region Import
        /// <summary>
        /// The list reference is kept as passed, with both flags false unless set.
        /// </summary>
        public static TokenRequest ImportCustomInstrumentsRequest(List<string> xmlListDrivers, bool isFromFileSystem = false, bool isFromUser = false)
        {
            return new Tokens.Request.ImportCustomInstrumentsRequest(xmlListDrivers, isFromFileSystem, isFromUser);
        }
        /// <summary>
        /// Passes a new empty list so the request never holds a null driver list when no XML is
        /// given.
        /// </summary>
        public static TokenRequest ImportCustomInstrumentsRequest(bool isFromFileSystem = false, bool isFromUser = false)
        {
            return new Tokens.Request.ImportCustomInstrumentsRequest(new List<string>(), isFromFileSystem, isFromUser);
        }
        public static TokenRequest ImportDefaultInstrumentsRequest()
        {
            return new Tokens.Request.ImportDefaultInstrumentsRequest();
        }
        #endregion Import

        #region Instruments

        #region Get
        public static TokenRequest GetSerialInstrumentsRequest()
        {
            return new Tokens.Request.GetSerialInstrumentsRequest();
        }
        public static TokenRequest GetTcpIpInstrumentsRequest()
        {
            return new Tokens.Request.GetTcpIpInstrumentsRequest();
        }
        public static TokenRequest GetInstrumentsRequest()
        {
            return new Tokens.Request.GetInstrumentsRequest();
        }
        /// <summary>
        /// The configuration id is nullable, so a request may carry no configuration.
        /// </summary>
        public static TokenRequest GetVariablesRequest(string idDriver, int? idConfiguration, string driverVersion, int idGroup)
        {
            return new Tokens.Request.GetVariablesRequest(idDriver, idConfiguration, driverVersion, idGroup);
        }
        /// <summary>
        /// The variables of a group of the instrument a part number names (the modules of the
        /// older RTU drivers give only their part number).
        /// </summary>
        public static TokenRequest GetVariablesRequest(string partNumber, int idGroup)
        {
            // If the lookup finds nothing, the null-conditional chain makes the driver id,
            // configuration id and version all null instead of throwing, and the request is still
            // built with only the group id filled.
            var instrument = DriverDctManager.Instance.ProcessGetInstrument(partNumber)?.Instrument;
            return GetVariablesRequest(instrument?.IdDriver, instrument?.IdConfiguration, instrument?.DriverVersion, idGroup);
        }
        public static TokenRequest GetInstrumentRequest(string partNumber)
        {
            return new Tokens.Request.GetInstrumentRequest(partNumber);
        }
        public static TokenRequest GetInstrumentRequest(string idDriver, int? idConfiguration, string driverVersion)
        {
            return new Tokens.Request.GetInstrumentRequest(idDriver, idConfiguration, driverVersion);
        }
        #endregion

        #region Is
        public static TokenRequest IsInstrumentRequest(string idDriver, int? idConfiguration, string driverVersion)
        {
            return new Tokens.Request.IsInstrumentRequest(idDriver, idConfiguration, driverVersion);
        }
        public static TokenRequest IsInstrumentRequest(string partNumber)
        {
            return new Tokens.Request.IsInstrumentRequest(partNumber);
        }
        public static TokenRequest IsTcpInstrumentRequest(string partNumber)
        {
            return new Tokens.Request.IsTcpInstrumentRequest(partNumber);
        }
        /// <summary>
        /// The int configuration id here is widened to int? by the request constructor.
        /// </summary>
        public static TokenRequest IsTcpInstrumentRequest(string idDriver, int idConfiguration, string driverVersion)
        {
            return new Tokens.Request.IsTcpInstrumentRequest(idDriver, idConfiguration, driverVersion);
        }
        public static TokenRequest IsRtuInstrumentRequest(string partNumber)
        {
            return new Tokens.Request.IsRtuInstrumentRequest(partNumber);
        }
        public static TokenRequest IsRtuInstrumentRequest(string idDriver, int idConfiguration, string driverVersion)
        {
            return new Tokens.Request.IsRtuInstrumentRequest(idDriver, idConfiguration, driverVersion);
        }

        #endregion

        #region Other Requests
        public static TokenRequest GetUsedCustomDriversRequest(IEnumerable<ModuleDctDriverInfo> ModuleDctDriverInfos)
        {
            return new Tokens.Request.GetUsedCustomDriversRequest(ModuleDctDriverInfos);
        }
        /// <summary>
        /// The driver id is a long here, while the other requests take it as a string.
        /// </summary>
        public static TokenRequest DeleteInstrumentRequest(long idDriver)
        {
            return new Tokens.Request.DeleteInstrumentRequest(idDriver);
        }
        #endregion

        #endregion
    }
}
