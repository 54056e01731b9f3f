using FENTATIA.Model.Management.Import.ModBus.Instruments;

namespace FENTATIA.Model.Extensions
{
    public static class InstrumentExtensions
    {
        /// <summary>
        /// Part number of the module a DCT instrument becomes: driver and configuration names, whose
        /// spaces and dashes are already underscores, joined by an underscore.
        /// </summary>
        public static string GetPartNumber(this Instrument instrument)
        {
            return instrument.DriverName + "_" + instrument.ConfigurationName;
        }

        /// <summary>The name shown for the instrument: driver and configuration.</summary>
        public static string GetPartNumberDisplay(this Instrument instrument)
        {
            return instrument.DriverName + " - " + instrument.ConfigurationName;
        }
    }
}
