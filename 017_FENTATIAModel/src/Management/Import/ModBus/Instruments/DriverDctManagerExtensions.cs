/*
 * Thin typed wrappers over DriverDctManager.ProcessToken. Each method asks TokenFactory for the
 * request token of one operation, hands it to the manager, and narrows the untyped reply with an
 * as cast. Because of that cast, a reply of another type, or no reply, comes back as null instead
 * of throwing, so callers must null-check the result. Overloads identify an instrument either by
 * part number or by the driver id, configuration id and driver version triple. The methods that
 * return void discard whatever ProcessToken gives back.
 */
using System.Collections.Generic;

using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments
{
    public static class DriverDctManagerExtensions
    {
        #region GetInstrument

        /// <summary>
        /// Looks up one instrument by part number; a null return means the manager answered with
        /// something other than a GetInstrumentResponse.
        /// </summary>
        public static GetInstrumentResponse ProcessGetInstrument(this DriverDctManager manager, string partNumber)
        {
            var requestToken = TokenFactory.GetInstrumentRequest(partNumber);
            return manager.ProcessToken(requestToken) as GetInstrumentResponse;
        }

        /// <summary>
        /// Same lookup keyed by driver identity; idConfiguration and driverVersion are forwarded
        /// unchanged to the token factory.
        /// </summary>
        public static GetInstrumentResponse ProcessGetInstrument(this DriverDctManager manager, string idDriver, int idConfiguration, string driverVersion)
        {
            var requestToken = TokenFactory.GetInstrumentRequest(idDriver, idConfiguration, driverVersion);
            return manager.ProcessToken(requestToken) as GetInstrumentResponse;
        }

        #endregion
        #region GetInstruments

        public static GetInstrumentsResponse ProcessGetInstruments(this DriverDctManager manager, string partNumber)
        {
            var requestToken = TokenFactory.GetInstrumentsRequest();
            return manager.ProcessToken(requestToken) as GetInstrumentsResponse;
        }

        #endregion
        #region GetSerialInstruments

        public static GetSerialInstrumentsResponse ProcessGetSerialInstruments(this DriverDctManager manager, string partNumber)
        {
            var requestToken = TokenFactory.GetSerialInstrumentsRequest();
            return manager.ProcessToken(requestToken) as GetSerialInstrumentsResponse;
        }

        #endregion
        #region GetTcpIpInstruments

        public static GetTcpIpInstrumentsResponse ProcessGetTcpIpInstruments(this DriverDctManager manager)
        {
            var requestToken = TokenFactory.GetTcpIpInstrumentsRequest();
            return manager.ProcessToken(requestToken) as GetTcpIpInstrumentsResponse;
        }

        #endregion
        #region GetVariables

        /// <summary>
        /// idGroup is passed to the factory alongside the same driver identity triple that
        /// ProcessGetInstrument uses.
        /// </summary>
        public static GetVariablesResponse ProcessGetVariables(this DriverDctManager manager, string idDriver, int idConfiguration, string driverVersion, int idGroup)
        {
            var requestToken = TokenFactory.GetVariablesRequest(idDriver, idConfiguration, driverVersion, idGroup);
            return manager.ProcessToken(requestToken) as GetVariablesResponse;
        }

        #endregion
        #region IsInstrument

        /// <summary>
        /// The answer travels inside the response object, so a null return signals an unexpected
        /// reply rather than a negative answer.
        /// </summary>
        public static IsInstrumentResponse ProcessIsInstrument(this DriverDctManager manager, string partNumber)
        {
            var requestToken = TokenFactory.IsInstrumentRequest(partNumber);
            return manager.ProcessToken(requestToken) as IsInstrumentResponse;
        }

        /// <summary>
        /// The RTU and TCP checks below each come in a part-number form and a driver-identity form,
        /// mirroring ProcessGetInstrument.
        /// </summary>
        public static IsRtuInstrumentResponse ProcessIsRtuInstrument(this DriverDctManager manager, string partNumber)
        {
            var requestToken = TokenFactory.IsRtuInstrumentRequest(partNumber);
            return manager.ProcessToken(requestToken) as IsRtuInstrumentResponse;
        }

        public static IsRtuInstrumentResponse ProcessIsRtuInstrument(this DriverDctManager manager, string idDriver, int idConfiguration, string driverVersion)
        {
            var requestToken = TokenFactory.IsRtuInstrumentRequest(idDriver, idConfiguration, driverVersion);
            return manager.ProcessToken(requestToken) as IsRtuInstrumentResponse;
        }

        public static IsTcpInstrumentResponse ProcessIsTcpInstrument(this DriverDctManager manager, string partNumber)
        {
            var requestToken = TokenFactory.IsTcpInstrumentRequest(partNumber);
            return manager.ProcessToken(requestToken) as IsTcpInstrumentResponse;
        }

        public static IsTcpInstrumentResponse ProcessIsTcpInstrument(this DriverDctManager manager, string idDriver, int idConfiguration, string driverVersion)
        {
            var requestToken = TokenFactory.IsTcpInstrumentRequest(idDriver, idConfiguration, driverVersion);
            return manager.ProcessToken(requestToken) as IsTcpInstrumentResponse;
        }

        #endregion
        #region ImportDefaultInstruments

        /// <summary>
        /// The token is processed but any response object is discarded, so the caller gets no
        /// result from this call.
        /// </summary>
        public static void ProcessImportDefaultInstruments(this DriverDctManager manager)
        {
            var requestToken = TokenFactory.ImportDefaultInstrumentsRequest();
            manager.ProcessToken(requestToken);
        }

        #endregion
        #region ImportCustomInstruments


        /// <summary>
        /// Both flags default to false and are forwarded as they are; this overload builds its
        /// request without a driver list and ignores the reply.
        /// </summary>
        public static void ProcessImportCustomInstruments(this DriverDctManager manager, bool isFromFileSystem = false, bool isFromUser = false)
        {
            var requestToken = TokenFactory.ImportCustomInstrumentsRequest(isFromFileSystem, isFromUser);
            manager.ProcessToken(requestToken);
        }

        /// <summary>
        /// Sends the strings in xmlListDrivers with the request and, unlike the overload above,
        /// returns the typed response.
        /// </summary>
        public static ImportCustomInstrumentsResponse ProcessImportCustomInstruments(this DriverDctManager manager, List<string> xmlListDrivers, bool isFromFileSystem = false, bool isFromUser = false)
        {
            var requestToken = TokenFactory.ImportCustomInstrumentsRequest(xmlListDrivers, isFromFileSystem, isFromUser);
            return manager.ProcessToken(requestToken) as ImportCustomInstrumentsResponse;
        }

        #endregion
        #region DeleteInstrument

        /// <summary>
        /// The driver id is a long here, whereas the lookup methods take it as a string, so callers
        /// moving between them must format or parse it.
        /// </summary>
        public static DeleteInstrumentResponse ProcessDeleteInstrument(this DriverDctManager manager, long idDriver)
        {
            var requestToken = TokenFactory.DeleteInstrumentRequest(idDriver);
            return manager.ProcessToken(requestToken) as DeleteInstrumentResponse;
        }

        #endregion
    }
}
