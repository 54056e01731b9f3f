using System;
using System.Linq;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Requests
{
    /// <summary>
    /// Builds a request from the text a signal offers (see SignalAvailableRequestHelper): the
    /// request's class name, optionally followed by its parameters in brackets, for example
    /// "ModbusResetCounterFrameRequest(StartAddress=3000h, ModbusWords=1)" or
    /// "DuplineResetCounterRawPacketsRequest()".
    /// </summary>
    public static class RequestFactory
    {
        /// <summary>
        /// An empty text gives null (the signal offers no request). An unknown name or unbalanced
        /// brackets are errors.
        /// </summary>
        public static IRequest GetRequest(string requestText)
        {
            if (string.IsNullOrWhiteSpace(requestText))
                return null;

            var text = requestText.Trim();
            string name = text;
            string[] parameters = new string[0];

            int open = text.IndexOf('(');
            if (open >= 0)
            {
                if (!text.EndsWith(")", StringComparison.Ordinal))
                    throw new ArgumentException("Unbalanced brackets in request: " + requestText, nameof(requestText));
                name = text.Substring(0, open).Trim();
                parameters = text.Substring(open + 1, text.Length - open - 2)
                    .Split(',')
                    .Select(p => p.Trim())
                    .Where(p => p.Length > 0)
                    .ToArray();
            }

            IRequest request = Create(name);
            request.SetupParameters(parameters);
            return request;
        }

        private static IRequest Create(string name)
        {
            switch (name)
            {
                case nameof(DuplineResetCounterRawPacketsRequest):
                    return new DuplineResetCounterRawPacketsRequest();
                case nameof(WiDupResetCounterRawPacketRequest):
                    return new WiDupResetCounterRawPacketRequest();
                case nameof(WiDupResetCounterSmartRawPacketRequest):
                    return new WiDupResetCounterSmartRawPacketRequest();
                case nameof(ModbusResetCounterFrameRequest):
                    return new ModbusResetCounterFrameRequest();
                default:
                    throw new NotSupportedException("No request is called " + name);
            }
        }
    }
}
