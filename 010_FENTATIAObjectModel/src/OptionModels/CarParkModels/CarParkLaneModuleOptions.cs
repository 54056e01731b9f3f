/*
 * Defines a car park lane module's settings as named assets layered on CarParkBaseOptions. The
 * constructor creates twenty-one int, bool and double assets and registers each one. It then calls
 * Init, which gives each asset its range, starting value, unit and label. Each public property
 * fetches its asset by the same name constant, so the constants, the registrations and the
 * properties must stay in step. Reset reruns Init. The UpdateData methods copy caller values into
 * the assets, and the ByteLow and ByteHigh variants each write part of what UpdateData writes.
 */
using FENTATIA.Assets;
using FENTATIA.Common;
using static FENTATIA.Localization.OldKeys.Model;

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// Init overrides a base method and calls it first, so each Init or Reset here applies the base
    /// settings before the lane settings.
    /// </summary>
    public class CarParkLaneModuleOptions : CarParkBaseOptions
    {
        // Asset names
        private const string AssetFilter = "Filter";
        /// <summary>
        /// Each string names an asset when it is built and is also the key its property passes to
        /// GetManagedAsset. Renaming a property leaves the key unchanged.
        /// </summary>
        private const string AssetOccupiedColorCategory = "OccupiedColorCategory";
        private const string AssetVacantColorCategory = "VacantColorCategory";
        private const string AssetLocalCalibrationEnable = "LocalCalibrationEnable";
        private const string AssetTriggerAutoCalibration = "TriggerAutoCalibration";
        private const string AssetVacantDistance = "VacantDistance";
        private const string AssetOccupiedThreshold = "OccupiedThreshold";
        private const string AssetMaxDistance = "MaxDistance";
        private const string AssetLockedVacant = "LockedVacant";
        private const string AssetLockedOccupied = "LockedOccupied";
        private const string AssetInstallationMode = "InstallationMode";
        private const string AssetBayWidth = "BayWidth";
        private const string AssetPeaksLimit = "PeaksLimit";
        private const string AssetByte2Bit5 = "Byte2Bit5";
        private const string AssetByte2Bit6 = "Byte2Bit6";
        private const string AssetByte2Bit7 = "Byte2Bit7";
        private const string AssetByte3Bit3 = "Byte3Bit3";
        private const string AssetMainPeak = "MainPeak";
        private const string AssetCalLimit = "CalLimit";
        private const string AssetPeaksZone = "PeaksZone";
        /// <summary>
        /// The asset is stored as ColorTableDefault, unlike the ColorTable property that reads it,
        /// so any lookup by name must use this string.
        /// </summary>
        private const string AssetColorTable = "ColorTableDefault";

        //Constructors
        public CarParkLaneModuleOptions(int id, string ctx, bool isPersistent = false) : base(id, "Options.CarParkIndoorModule", ctx, isPersistent)
        {
            // Every asset here takes the same isPersistent flag that is also passed to the base
            // constructor.
            var occupiedColorCategory = new AssetInt(AssetOccupiedColorCategory, isPersistent);
            var vacantColorCategory = new AssetInt(AssetVacantColorCategory, isPersistent);
            var lockedOccupied = new AssetBool(AssetLockedOccupied, isPersistent);
            var lockedVacant = new AssetBool(AssetLockedVacant, isPersistent);
            var triggerAutoCalibration = new AssetBool(AssetTriggerAutoCalibration, isPersistent);
            var localCalibrationEnable = new AssetBool(AssetLocalCalibrationEnable, isPersistent);
            var byte2Bit5 = new AssetBool(AssetByte2Bit5, isPersistent);
            var byte2Bit6 = new AssetBool(AssetByte2Bit6, isPersistent);
            var byte2Bit7 = new AssetBool(AssetByte2Bit7, isPersistent);
            var byte3Bit3 = new AssetBool(AssetByte3Bit3, isPersistent);
            var bayWidth = new AssetInt(AssetBayWidth, isPersistent);
            var installationMode = new AssetInt(AssetInstallationMode, isPersistent);
            var mainPeak = new AssetBool(AssetMainPeak, isPersistent);
            var calLimit = new AssetBool(AssetCalLimit, isPersistent);
            var filter = new AssetInt(AssetFilter, isPersistent);
            var peaksZone = new AssetBool(AssetPeaksZone, isPersistent);
            var peaksLimit = new AssetBool(AssetPeaksLimit, isPersistent);
            var vacantDistance = new AssetDouble(AssetVacantDistance, isPersistent);
            var occupiedThreshold = new AssetDouble(AssetOccupiedThreshold, isPersistent);
            var maxDistance = new AssetDouble(AssetMaxDistance, isPersistent);
            var colorTable = new AssetBool(AssetColorTable, isPersistent);

            // Registration must come before Init, because Init reaches each asset only through its
            // property, and the property resolves it by name through GetManagedAsset.
            AddManagedAsset(occupiedColorCategory);
            AddManagedAsset(vacantColorCategory);
            AddManagedAsset(lockedOccupied);
            AddManagedAsset(lockedVacant);
            AddManagedAsset(triggerAutoCalibration);
            AddManagedAsset(localCalibrationEnable);
            AddManagedAsset(byte2Bit5);
            AddManagedAsset(byte2Bit6);
            AddManagedAsset(byte2Bit7);
            AddManagedAsset(byte3Bit3);
            AddManagedAsset(bayWidth);
            AddManagedAsset(installationMode);
            AddManagedAsset(mainPeak);
            AddManagedAsset(calLimit);
            AddManagedAsset(filter);
            AddManagedAsset(peaksZone);
            AddManagedAsset(peaksLimit);
            AddManagedAsset(vacantDistance);
            AddManagedAsset(occupiedThreshold);
            AddManagedAsset(maxDistance);
            AddManagedAsset(colorTable);

            Init();
        }

        //Properties
        public AssetInt OccupiedColorCategory => GetManagedAsset(AssetOccupiedColorCategory) as AssetInt;

        public AssetInt VacantColorCategory => GetManagedAsset(AssetVacantColorCategory) as AssetInt;

        public AssetBool LockedOccupied => GetManagedAsset(AssetLockedOccupied) as AssetBool;

        public AssetBool LockedVacant => GetManagedAsset(AssetLockedVacant) as AssetBool;

        public AssetBool TriggerAutoCalibration => GetManagedAsset(AssetTriggerAutoCalibration) as AssetBool;

        public AssetBool LocalCalibrationEnable => GetManagedAsset(AssetLocalCalibrationEnable) as AssetBool;

        /// <summary>
        /// The four Byte…Bit assets get no label in Init, and no UpdateData method writes them.
        /// Within this class only Init sets them.
        /// </summary>
        public AssetBool Byte2Bit5 => GetManagedAsset(AssetByte2Bit5) as AssetBool;

        public AssetBool Byte2Bit6 => GetManagedAsset(AssetByte2Bit6) as AssetBool;

        public AssetBool Byte2Bit7 => GetManagedAsset(AssetByte2Bit7) as AssetBool;

        public AssetBool Byte3Bit3 => GetManagedAsset(AssetByte3Bit3) as AssetBool;

        public AssetInt BayWidth => GetManagedAsset(AssetBayWidth) as AssetInt;

        public AssetInt InstallationMode => GetManagedAsset(AssetInstallationMode) as AssetInt;

        public AssetBool MainPeak => GetManagedAsset(AssetMainPeak) as AssetBool;

        public AssetBool CalLimit => GetManagedAsset(AssetCalLimit) as AssetBool;

        public AssetInt Filter => GetManagedAsset(AssetFilter) as AssetInt;

        public AssetBool PeaksZone => GetManagedAsset(AssetPeaksZone) as AssetBool;

        public AssetBool PeaksLimit => GetManagedAsset(AssetPeaksLimit) as AssetBool;

        public AssetDouble VacantDistance => GetManagedAsset(AssetVacantDistance) as AssetDouble;

        public AssetDouble OccupiedThreshold => GetManagedAsset(AssetOccupiedThreshold) as AssetDouble;

        public AssetDouble MaxDistance => GetManagedAsset(AssetMaxDistance) as AssetDouble;

        public AssetBool ColorTable => GetManagedAsset(AssetColorTable) as AssetBool;

        // Constant
        public const int LaneLinePositionMinValue = 0;
        public const int LaneLinePositionMaxValue = 255;
        public const int ColorMinValue = 0;
        public const int ColorMaxValue = 9;
        public const double VacantDistanceMinValue = 0.0;
        public const double VacantDistanceMaxValue = 6.0;
        public const double OccupiedThresholdMinValue = 0.0;
        public const double OccupiedThresholdMaxValue = 10.0;
        public const double MaxDistanceMinValue = 0.0;
        public const double MaxDistanceMaxValue = 10.0;
        public const int InstallationModeMinValue = 0;
        public const int InstallationModeMaxValue = 1;
        public const int BayWidthMinValue = 0;
        public const int BayWidthMaxValue = 1;
        public const int BayLenghtMinValue = 0;
        public const int BayLenghtMaxValue = 2;
        public const int FilterMinValue = 0;
        public const int FilterMaxValue = 3;
        public const int PeaksLimitMinValue = 0;
        public const int PeaksLimitMaxValue = 1;

        protected override void Init()
        {
            // The base defaults run first, so the lane values below are applied afterwards.
            base.Init();

            // Both color categories share the 0..9 range. Occupied starts at 0 and vacant at 1, so
            // the two states begin on different categories.
            OccupiedColorCategory.SetDefault(ColorMinValue, ColorMaxValue, 0, MeasureUnits.Number.ToString(), SBPSUSL.OccupiedColorCategory);
            VacantColorCategory.SetDefault(ColorMinValue, ColorMaxValue, 1, MeasureUnits.Number.ToString(), SBPSUSL.VacantColorCategory);
            // Every bool asset set in this method starts false, and each bool SetDefault takes
            // only a default, a unit and, for most of them, a label.
            LockedVacant.SetDefault(false, MeasureUnits.None.ToString(), SBPSUSL.LockedVacant);
            LockedOccupied.SetDefault(false, MeasureUnits.None.ToString(), SBPSUSL.LockedOccupied);
            TriggerAutoCalibration.SetDefault(false, MeasureUnits.None.ToString(), SBPSUSL.TriggerLocalCalibration);
            LocalCalibrationEnable.SetDefault(false, MeasureUnits.None.ToString(), SBPSUSL.EnableLocalCalibration);
            Byte2Bit5.SetDefault(false, MeasureUnits.None.ToString());
            Byte2Bit6.SetDefault(false, MeasureUnits.None.ToString());
            Byte2Bit7.SetDefault(false, MeasureUnits.None.ToString());
            Byte3Bit3.SetDefault(false, MeasureUnits.None.ToString());
            // Both use a 0..1 range. BayWidth starts at its minimum of 0, while InstallationMode
            // starts at its maximum of 1.
            BayWidth.SetDefault(BayWidthMinValue, BayWidthMaxValue, BayWidthMinValue, MeasureUnits.None.ToString(), SBPSUSL.BayWidth);
            InstallationMode.SetDefault(InstallationModeMinValue, InstallationModeMaxValue, InstallationModeMaxValue, MeasureUnits.None.ToString(), SBPSUSL.Mode);
            MainPeak.SetDefault(false, MeasureUnits.None.ToString(), SBPSUSL.MainPeak);
            CalLimit.SetDefault(false, MeasureUnits.None.ToString(), SBPSUSL.CalLimit);
            Filter.SetDefault(FilterMinValue, FilterMaxValue, 10, MeasureUnits.Number.ToString(), SBPSUSL.Filter);
            PeaksZone.SetDefault(false, MeasureUnits.None.ToString(), SBPSUSL.PeaksZone);
            PeaksLimit.SetDefault(false, MeasureUnits.None.ToString(), SBPSUSL.PeaksLimit);
            // VacantDistance starts at 2.25 on 0..6, OccupiedThreshold at 0.2 on 0..10 and
            // MaxDistance at 5.0 on 0..10, each as a plain number.
            VacantDistance.SetDefault(VacantDistanceMinValue, VacantDistanceMaxValue, 2.25, MeasureUnits.Number.ToString(), SBPSUSL.VacantDistance);
            OccupiedThreshold.SetDefault(OccupiedThresholdMinValue, OccupiedThresholdMaxValue, 0.2, MeasureUnits.Number.ToString(), SBPSUSL.OccupiedThreshold);
            MaxDistance.SetDefault(MaxDistanceMinValue, MaxDistanceMaxValue, 5.0, MeasureUnits.Number.ToString(), SBPSUSL.MaxDistance);
            ColorTable.SetDefault(false, MeasureUnits.None.ToString());
        }

        public override void Reset()
        {
            // Reset only reruns Init, so it reapplies the base defaults and then the lane defaults
            // through SetDefault.
            Init();
        }

        /// <summary>
        /// Writes ten settings from caller values in one call. The color categories, lock flags,
        /// calibration flags, byte bits and color table are left untouched.
        /// </summary>
        public void UpdateData(int selectedMode, int selectedBayWidth, int selectedFilters, bool mainPeak, bool calLimit, bool peaksZone, bool peaksLimit, double vacantDistance, double occupiedThreshold, double maxDistance)
        {
            VacantDistance.Value = vacantDistance;
            BayWidth.Value = selectedBayWidth;
            InstallationMode.Value = selectedMode;
            MainPeak.Value = mainPeak;
            CalLimit.Value = calLimit;
            Filter.Value = selectedFilters;
            PeaksZone.Value = peaksZone;
            PeaksLimit.Value = peaksLimit;
            OccupiedThreshold.Value = occupiedThreshold;
            MaxDistance.Value = maxDistance;
        }

        /// <summary>
        /// Writes the seven int and bool settings that UpdateData covers and leaves the three
        /// distances as they are.
        /// </summary>
        public void UpdateDataByteLow(int selectedMode, int selectedBayWidth, int selectedFilters, bool mainPeak, bool calLimit, bool peaksZone, bool peaksLimit)
        {
            BayWidth.Value = selectedBayWidth;
            InstallationMode.Value = selectedMode;
            MainPeak.Value = mainPeak;
            CalLimit.Value = calLimit;
            Filter.Value = selectedFilters;
            PeaksZone.Value = peaksZone;
            PeaksLimit.Value = peaksLimit;
        }

        /// <summary>
        /// Writes the three double settings of UpdateData. Calling it together with
        /// UpdateDataByteLow writes the same ten values as one UpdateData call.
        /// </summary>
        public void UpdateDataByteHigh(double vacantDistance, double occupiedThreshold, double maxDistance)
        {
            VacantDistance.Value = vacantDistance;
            OccupiedThreshold.Value = occupiedThreshold;
            MaxDistance.Value = maxDistance;
        }
    }
}
