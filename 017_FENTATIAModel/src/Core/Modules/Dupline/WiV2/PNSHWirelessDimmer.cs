using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Requests;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// PNSHWirelessDimmer
    /// </summary>
    abstract class PNSHWirelessDimmer : WiDuplineBaseV2
    {
        /// <summary>
        /// Returns a new instance of <see cref="PNSHWirelessDimmer"/>
        /// </summary>
        /// <param name="partNumber">The module part number</param>
        /// <param name="family">The module family</param>
        public PNSHWirelessDimmer(string partNumber, ElementFamilies family)
        : base(partNumber, family, Common.NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Returns a new instance of <see cref="PNSHWirelessDimmer"/>
        /// </summary>
        /// <param name="partNumber">The module part number</param>
        /// <param name="family">The module family</param>
        /// <param name="idToRestore">The uid identifying the item to restore</param>
        public PNSHWirelessDimmer(string partNumber, ElementFamilies family, int idToRestore)
            : base(partNumber, family, idToRestore, Common.NetworkFamilies.WiDupline)
        {
        }

        public abstract ModuleSignal OnGetIglassSignal(ModuleSignal dimmerOutVirtualGroupSignal);

        public abstract OptionDimmerWirelessModule OnGetDimmerProperty(ModuleSignal dimmerOutVirtualGroupSignal);

        /// <summary>
        /// Returns null when the signal is missing or belongs to another module, so derived classes
        /// only ever receive their own signals.
        /// </summary>
        public OptionDimmerWirelessModule GetDimmerProperty(ISignal dimmerOutVirtualGroupSignal)
        {
            // The null check comes first because the Provider comparison would fail on a null
            // signal.
            if (dimmerOutVirtualGroupSignal == null || dimmerOutVirtualGroupSignal.Provider.UId != this.UId)
            {
                return null;
            }

            // The "as" cast passes null to the derived class when the signal is not a
            // ModuleSignal.
            return OnGetDimmerProperty(dimmerOutVirtualGroupSignal as ModuleSignal);
        }

        public ISignal GetIglassSignal(ISignal dimmerOutVirtualGroupSignal)
        {
            if (dimmerOutVirtualGroupSignal == null || dimmerOutVirtualGroupSignal.Provider.UId != this.UId)
            {
                return null;
            }

            return OnGetIglassSignal(dimmerOutVirtualGroupSignal as ModuleSignal);
        }

        public override IResponse Execute(IRequest requestToExecute)
        {
            IResponse response = null;

            // Handles only the counter-reset request, the same way as the metering module; any
            // other request returns null.
            if (requestToExecute is WiDupResetCounterSmartRawPacketRequest)
            {
                response = GetResponse(requestToExecute as WiDupResetCounterSmartRawPacketRequest);
            }

            return response;
        }

        /// <summary>
        /// Responsible to construct the response handling the transciever request
        /// </summary>
        /// <param name="duplineResetCounterRawPacketsRequest">The Request From Cetral Unit</param>
        /// <returns>The response to the Central Unit</returns>
        private WiDupResetCounterSmartRawPacketResponse GetResponse(WiDupResetCounterSmartRawPacketRequest duplineResetCounterRawPacketsRequest)
        {
            WiDupResetCounterSmartRawPacketResponse response = ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest) as WiDupResetCounterSmartRawPacketResponse;

            if (response == null)
            {
                return null;
            }

            // Convert.ToByte throws an OverflowException if the module address is above 255.
            response.AddWiDupWriteCommand(0, 120, Convert.ToByte(this.AddressAsByte()));

            return response;
        }
    }
}
