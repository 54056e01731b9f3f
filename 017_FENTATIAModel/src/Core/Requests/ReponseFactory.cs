using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Requests
{
    /// <summary>
    /// The empty response that belongs to a request; the module executing the request fills it.
    /// </summary>
    public static class ReponseFactory
    {
        /// <summary>
        /// Null for a null request or one that has no response type.
        /// </summary>
        public static IResponse GetResponse(IRequest request)
        {
            if (request is DuplineResetCounterRawPacketsRequest dupline)
                return new DuplineResetCounterRawPacketsResponse(dupline);
            if (request is WiDupResetCounterSmartRawPacketRequest smart)
                return new WiDupResetCounterSmartRawPacketResponse(smart);
            if (request is WiDupResetCounterRawPacketRequest wiDup)
                return new WiDupResetCounterRawPacketResponse(wiDup);
            if (request is ModbusResetCounterFrameRequest modbus)
                return new ModbusResetCounterFrameResponse(modbus);
            return null;
        }
    }
}
