/*
 * A signal provider for a bus module. It has options keyed by family, a SIN set as three bytes
 * with a formatted form, a bus load and a network family. Its DCT driver info is settable, and
 * SwitchToRevision moves it to a revision number.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Interfaces {
    public interface IModule : ISignalProvider {
        IDictionary<Common.OptionFamilies, Option> Properties { get; }
        byte SinLow { get; set; }
        byte SinMed { get; set; }
        byte SinHigh { get; set; }
        string FormattedSin { get; }
        BusLoad BusLoad { get; }
        NetworkFamilies NetFamily { get; }
        void SwitchToRevision(int revNo);

        ModuleDctDriverInfo DctDriverInfo { get; set; }
    }
}
