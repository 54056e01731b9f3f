/*
 * Defines the PNSBPSUSL car park lane sensor module on top of PNCPLaneSensorBase. GetNewInstance
 * builds an instance from a template parameter. The OnInit override first runs the base
 * initialisation, then sets this model's device family, sub-family, firmware revision window and
 * bus load, and then its option defaults. As the existing comments show, each numeric SetDefault
 * call starts with minimum, maximum and default, followed by a unit name and a localization key.
 */
using static FENTATIA.Localization.Keys.Carpark;
using static FENTATIA.Localization.OldKeys.Model;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Carpark;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;

using OldModelKeys = FENTATIA.Localization.OldKeys.Model;

namespace FENTATIA.Model.Core.Modules.CarPark
{
    internal class PNSBPSUSL : PNCPLaneSensorBase
    {
        public PNSBPSUSL()
            : base("SBPSUSL", ElementFamilies.Module__CarPark)
        {

        }
        /// <summary>
        /// Same type name "SBPSUSL" as the parameterless constructor, plus the id to restore, which
        /// is handed to the base.
        /// </summary>
        public PNSBPSUSL(int idToRestore)
            : base("SBPSUSL", ElementFamilies.Module__CarPark, idToRestore)
        {

        }

        public static PNSBPSUSL GetNewInstance(Templates.InstanceParameter instParam)
        {
            // A template parameter with a Uid takes the restoring constructor. Without one, the
            // parameterless constructor is used.
            PNSBPSUSL newInstance = instParam.Uid.HasValue ? new PNSBPSUSL(instParam.Uid.Value) : new PNSBPSUSL();
            // Location is assigned only after construction, so neither constructor can rely on it.
            newInstance.CurrentLocation = instParam.Location;
            return newInstance;
        }
        protected override void OnInit()
        {
            // Base initialisation must come first so that the assignments below override whatever
            // it sets.
            base.OnInit();

            Revision.TypeFamily = (byte)ObjectModel.TypeModels.DeviceFamilies.MODULE;
            Revision.TypeSubFamily = (byte)BackendProductTypeModuleEnum.PN_SBPSUS_L;
            // Chained assignment: Current and MaxFwRevision both become 8, so together with
            // MinFwRevision the window is 0 to 8.
            Revision.Current = Revision.MaxFwRevision = 8;
            Revision.MinFwRevision = 0;
            // Revisions 0 to 7 are added as one comma-separated entry, and revision 8 as a
            // separate entry.
            Revision.Compatibility.Add("0,1,2,3,4,5,6,7");
            Revision.Compatibility.Add("8");

            // Of the defaults that follow, both distances range from 0 to 10 m, with a 0.4 m
            // occupied threshold and a 6 m max distance. TotalPeakOut ranges from 0 to 3 with a
            // default of 3, and takes its label from ParameterV8 rather than OldModelKeys.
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

            // Total Peak Out
            CarParkOption.TotalPeakOut.SetDefault(
                0,
                3,
                3,
                "Eu.None",
                ParameterV8.TotalPeakOut,
                0,
                true);
        }        
    }
}
