/*
 * Builds the event that carries an instrument list for a Modbus custom-driver import. The static
 * factory wraps the list in an ImportCustomDriver, which passes a fixed name to its base event
 * model and stores the list reference.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Import.ModBus.Instruments;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Common.Events.Import.Devices.ModBus
{
    public static class DevicesImportModBusEventFactory
    {
        #region Create

        public static ImportCustomDriver GetImportCustomDriver
                            (IList<Instrument> instrumentList)
        {
            return new ImportCustomDriver(instrumentList);
        }

        #endregion
    }

    public class ImportCustomDriver : FENTATIA.Events.BaseEventModel
    {
        /// <summary>
        /// A fixed literal, so renaming the class or namespace does not change the name the base
        /// receives.
        /// </summary>
        public const string Name = "UWP.Model.Management.Common.Events.Import.Devices.ModBus.ImportCustomDriver";
        public ImportCustomDriver(IList<Instrument> instrumentList)
            : base(Name)
        {
            InstrumentList = instrumentList;
        }

        #region Properties

        /// <summary>
        /// The protected setter lets subclasses replace the list; a null list given to the
        /// constructor is stored as null.
        /// </summary>
        public IList<Instrument> InstrumentList { get; protected set; }

        #endregion
    }
}
