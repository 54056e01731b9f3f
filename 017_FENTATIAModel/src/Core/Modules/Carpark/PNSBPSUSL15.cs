/*
 * Defines the PNSBPSUSL15 car park lane sensor module on PNCPLaneSensorBase, using the same
 * construction path as its siblings. GetNewInstance picks the restoring or fresh constructor and
 * then sets the location. OnInit runs the base initialisation, stamps sub-family PN_SBPSUS_L15,
 * firmware revisions 0 to 8 and the bus load, and then sets the option defaults. These defaults
 * match PNSBPSUSL: Ceiling installation mode, a 0.4 m occupied threshold, a 6 m max distance and
 * calibration limitation on. TotalPeakOut is not set here, so it keeps whatever base.OnInit gives
 * it.
 */
using static FENTATIA.Localization.Keys.Carpark;
using static FENTATIA.Localization.OldKeys.Model;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Carpark;

using OldModelKeys = FENTATIA.Localization.OldKeys.Model;

namespace FENTATIA.Model.Core.Modules.CarPark
{
    internal class PNSBPSUSL15 : PNCPLaneSensorBase
    {
        public PNSBPSUSL15()
            : base("SBPSUSL15", ElementFamilies.Module__CarPark)
        {

        }
        /// <summary>
        /// Passes the type name "SBPSUSL15" and the saved id to the base, so a restored element
        /// keeps its id.
        /// </summary>
        public PNSBPSUSL15(int idToRestore)
            : base("SBPSUSL15", ElementFamilies.Module__CarPark, idToRestore)
        {

        }

        public static PNSBPSUSL15 GetNewInstance(Templates.InstanceParameter instParam)
        {
            // A Uid present on the template parameter selects the restoring constructor. A null
            // Uid falls back to the parameterless one.
            PNSBPSUSL15 newInstance = instParam.Uid.HasValue ? new PNSBPSUSL15(instParam.Uid.Value) : new PNSBPSUSL15();
            newInstance.CurrentLocation = instParam.Location;
            return newInstance;
        }
        protected override void OnInit()
        {
            // Runs before the revision and option settings so that those settings are not replaced
            // by base defaults.
            base.OnInit();

            Revision.TypeFamily = (byte)ObjectModel.TypeModels.DeviceFamilies.MODULE;
            Revision.TypeSubFamily = (byte)BackendProductTypeModuleEnum.PN_SBPSUS_L15;
            // Current and MaxFwRevision are both set to 8 in one chained assignment.
            Revision.Current = Revision.MaxFwRevision = 8;
            Revision.MinFwRevision = 0;
            // Two compatibility entries: the grouped string for revisions 0 to 7, and revision 8
            // on its own.
            Revision.Compatibility.Add("0,1,2,3,4,5,6,7");
            Revision.Compatibility.Add("8");

            // The option defaults that follow are applied in sequence, and each one ends with the
            // same trailing arguments, 0 and true.
            BusLoad = new BusLoad(1, 4.5);

            // Installation Mode Parameter
            // range: 0 - 1, default: 0
            CarParkOption.InstallationMode.SetDefault(
                (int)FENTATIA.ObjectModel.Settings.SOption.InstallationMode.Mode.Ceiling,
                (int)FENTATIA.ObjectModel.Settings.SOption.InstallationMode.Mode.UpNW,
                (int)FENTATIA.ObjectModel.Settings.SOption.InstallationMode.Mode.Ceiling,
                MeasureUnits.None.ToString(),
                OldModelKeys.SBPSUSL.Mode,
                0,
                true);

            // Occupied Threshold
            // default: 0.4
            CarParkOption.OccupiedThreshold.SetDefault(
                0,
                10,
                0.4,
                MeasureUnits.Meter.ToString(),
                OldModelKeys.SBPSUSL.OccupiedThreshold,
                0,
                true);

            // Max Distance
            // default: 6
            CarParkOption.MaxDistance.SetDefault(
                0,
                10,
                6.0,
                MeasureUnits.Meter.ToString(),
                OldModelKeys.SBPSUSL.MaxDistance,
                0,
                true);

            // Calibration Limitation
            CarParkOption.CalLimit.SetDefault(
                true,
                MeasureUnits.None.ToString(),
                OldModelKeys.SBPSUSL.CalLimit,
                0,
                true);
        }        
    }
}
