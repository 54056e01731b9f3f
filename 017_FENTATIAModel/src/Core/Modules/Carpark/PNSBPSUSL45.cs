/*
 * Defines the PNSBPSUSL45 car park lane sensor module on PNCPLaneSensorBase. GetNewInstance
 * restores or creates an instance and then places it. OnInit runs the base initialisation and sets
 * sub-family PN_SBPSUS_L45, firmware revisions 0 to 8 and the bus load. Its option defaults differ
 * from PNSBPSUSL: InstallationMode is not set here, a PeaksLimit flag is enabled, and both the max
 * distance and the occupied threshold are lower.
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
    internal class PNSBPSUSL45 : PNCPLaneSensorBase
    {
        public PNSBPSUSL45() 
            : base("SBPSUSL45", ElementFamilies.Module__CarPark)
        {
            
        }
        /// <summary>
        /// Restoring constructor: it hands the type name "SBPSUSL45" and the stored id to the base.
        /// </summary>
        public PNSBPSUSL45(int idToRestore)
            : base("SBPSUSL45", ElementFamilies.Module__CarPark, idToRestore)
        {
            
        }

        public static PNSBPSUSL45 GetNewInstance(Templates.InstanceParameter instParam)
        {
            // The Uid on the template parameter decides the path: restoring when it has a value,
            // otherwise a fresh instance.
            PNSBPSUSL45 newInstance = instParam.Uid.HasValue ? new PNSBPSUSL45(instParam.Uid.Value) : new PNSBPSUSL45();
            newInstance.CurrentLocation = instParam.Location;
            return newInstance;
        }
        protected override void OnInit()
        {
            // Base initialisation goes first so that the revision data and option defaults below
            // win over its values.
            base.OnInit();

            Revision.TypeFamily = (byte)ObjectModel.TypeModels.DeviceFamilies.MODULE;
            Revision.TypeSubFamily = (byte)BackendProductTypeModuleEnum.PN_SBPSUS_L45;
            // Current and MaxFwRevision both become 8, giving a window of 0 to 8 together with
            // MinFwRevision.
            Revision.Current = Revision.MaxFwRevision = 8;
            Revision.MinFwRevision = 0;
            // Revisions 0 to 7 form one comma-separated entry, and revision 8 is added separately.
            Revision.Compatibility.Add("0,1,2,3,4,5,6,7");
            Revision.Compatibility.Add("8");            

            // After this come the defaults: max distance 5 m and occupied threshold 0.12 m, both
            // ranging from 0 to 10 m. Calibration and peak limitation are both enabled.
            // TotalPeakOut ranges from 0 to 3 with a default of 1, and is labelled from
            // ParameterV8.
            BusLoad = new BusLoad(1, 4.5);                        

            // Max Distance
            // default: 5
            CarParkOption.MaxDistance.SetDefault(
                0 ,
                10,
                5,
                MeasureUnits.Meter.ToString(),
                OldModelKeys.SBPSUSL.MaxDistance,
                0,
                true);

            // Occupied Threshold
            // default: 0.12
            CarParkOption.OccupiedThreshold.SetDefault(
                0,
                10,
                0.12,
                MeasureUnits.Meter.ToString(),
                OldModelKeys.SBPSUSL.OccupiedThreshold,
                0,
                true);

            // Calibration Limitation
            CarParkOption.CalLimit.SetDefault(
                true,
                MeasureUnits.None.ToString(),
                OldModelKeys.SBPSUSL.CalLimit,
                0,
                true);

            // Peak Limitation
            CarParkOption.PeaksLimit.SetDefault(
                true,                
                MeasureUnits.None.ToString(),
                OldModelKeys.SBPSUSL.PeaksLimit,
                0,
                true);

            // Total Peak Out
            CarParkOption.TotalPeakOut.SetDefault(
                0,
                3,
                1,
                "Eu.None",
                ParameterV8.TotalPeakOut,
                0,
                true);
        }        
    }
}
