/*
 * Describes the options of a car park counter module as a set of named, typed assets kept by the
 * base options class. The constructor creates each asset with the caller's persistence flag and
 * registers it under its name constant. It then calls Init, which gives every asset its range,
 * default value, unit and description key. Each property looks up the registered asset by that
 * same name and casts it, so Init only works once registration is done. Reset reruns Init to put
 * every value back to its default.
 */
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Localization.OldKeys;
using MeasureUnits = FENTATIA.Common.MeasureUnits;

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// Extends CarParkBaseOptions, so base.Init in Init sets up the inherited options before this
    /// class's own.
    /// </summary>
    public class CarParkCounterModuleOptions : CarParkBaseOptions
    {
        #region Properties

        #region Constants

        /// <summary>
        /// A range of 0 to 255 is exactly the span of one unsigned byte.
        /// </summary>
        public const int LaneLinePositionMinValue = 0;
        public const int LaneLinePositionMaxValue = 255;

        /// <summary>
        /// Init passes these bounds as the range of Filter.
        /// </summary>
        public const int FilterMinValue = 1;
        public const int FilterMaxValue = 4;

        /// <summary>
        /// The inclusive range 0 to 9 holds ten values, which matches AvailableColors.
        /// </summary>
        public const int ColorMinValue = 0;
        public const int ColorMaxValue = 9;

        /// <summary>
        /// These bounds are not the ones Init gives DetectThreshold; Init passes the literals 0 and
        /// 2.
        /// </summary>
        public const double DetectThresholdMinValue = 0;
        public const double DetectThresholdMaxValue = 1;

        public const int BroadcastAddress = 0;
        public const int AvailableColors = 10;
        public const int AvailableEchoMasks = 8;

        /// <summary>
        /// Init uses these bounds for VacantDistance with a default of 2.5, which lies inside them.
        /// </summary>
        public const double VacantDistanceMinValue = 0;
        public const double VacantDistanceMaxValue = 10;

        /// <summary>
        /// Init uses these bounds for PeakThreshold with a default of 5.
        /// </summary>
        public const double PeakThresholdMinValue = 0;
        public const double PeakThresholdMaxValue = 10;

        public const double OccupiedThresholdMinValue = 0;
        public const double OccupiedThresholdMaxValue = 2;

        public const double MaxDistanceMinValue = 2;
        public const double MaxDistanceMaxValue = 10;

        public const int ModeMinValue = 0;
        public const int ModeMaxValue = 1;

        #endregion

        #region Asset Names

        /// <summary>
        /// Each name is used both to register an asset in the constructor and to find it in the
        /// matching property, so one constant keeps both sides on the same key.
        /// </summary>
        private const string AssetFilter = "Filter";

        private const string AssetDetectColorCategory = "DetectColorCategory";
        private const string AssetNotDetectColorCategory = "NotDetectColorCategory";
        private const string AssetLockNotDetectStatus = "LockNotDetectStatus";
        private const string AssetLockDetectStatus = "LockDetectStatus";
        private const string AssetDpoBit = "DpoBit";

        private const string AssetLocalCalibrationEnable = "LocalCalibrationEnable";
        private const string AssetTriggerAutoCalibration = "TriggerAutoCalibration";

        private const string AssetDetectThreshold = "DetectThreshold";
        private const string AssetVacantDistance = "VacantDistance";
        private const string AssetPeakThreshold = "PeakThreshold";

        private const string AssetRemoteCalibration = "RemoteCalibration";
        private const string AssetPeaksLimit = "PeaksLimit";

        private const string AssetAlgorithmBit1 = "AlgorithmBit1";
        private const string AssetAlgorithmBit2 = "AlgorithmBit2";
        private const string AssetAlgorithmBit6 = "AlgorithmBit6";

        private const string AssetByte2Bit5 = "Byte2Bit5";
        private const string AssetByte2Bit6 = "Byte2Bit6";
        private const string AssetByte2Bit7 = "Byte2Bit7";
        private const string AssetByte3Bit3 = "Byte3Bit3";

        private const string AssetColorTable = "ColorTableDefault";
        #endregion

        #region Assets

        /// <summary>
        /// Each getter looks up the asset on every access and keeps no cached copy; the as cast
        /// gives null instead of throwing if the asset under that name has another type.
        /// </summary>
        public AssetInt Filter => GetManagedAsset(AssetFilter) as AssetInt;

        public AssetInt DetectColorCategory => GetManagedAsset(AssetDetectColorCategory) as AssetInt;
        public AssetInt NotDetectColorCategory => GetManagedAsset(AssetNotDetectColorCategory) as AssetInt;
        public AssetBool LockNotDetectStatus => GetManagedAsset(AssetLockNotDetectStatus) as AssetBool;
        public AssetBool LockDetectStatus => GetManagedAsset(AssetLockDetectStatus) as AssetBool;
        public AssetBool DpoBit => GetManagedAsset(AssetDpoBit) as AssetBool;

        public AssetBool LocalCalibrationEnable => GetManagedAsset(AssetLocalCalibrationEnable) as AssetBool;
        public AssetBool TriggerAutoCalibration => GetManagedAsset(AssetTriggerAutoCalibration) as AssetBool;


        public AssetDouble DetectThreshold => GetManagedAsset(AssetDetectThreshold) as AssetDouble;
        public AssetDouble VacantDistance => GetManagedAsset(AssetVacantDistance) as AssetDouble;
        public AssetDouble PeakThreshold => GetManagedAsset(AssetPeakThreshold) as AssetDouble;

        public AssetBool RemoteCalibration => GetManagedAsset(AssetRemoteCalibration) as AssetBool;
        public AssetBool PeaksLimit => GetManagedAsset(AssetPeaksLimit) as AssetBool;

        public AssetBool AlgorithmBit1 => GetManagedAsset(AssetAlgorithmBit1) as AssetBool;
        public AssetBool AlgorithmBit2 => GetManagedAsset(AssetAlgorithmBit2) as AssetBool;
        public AssetBool AlgorithmBit6 => GetManagedAsset(AssetAlgorithmBit6) as AssetBool;

        public AssetBool Byte2Bit5 => GetManagedAsset(AssetByte2Bit5) as AssetBool;
        public AssetBool Byte2Bit6 => GetManagedAsset(AssetByte2Bit6) as AssetBool;
        public AssetBool Byte2Bit7 => GetManagedAsset(AssetByte2Bit7) as AssetBool;
        public AssetBool Byte3Bit3 => GetManagedAsset(AssetByte3Bit3) as AssetBool;

        public AssetBool ColorTable => GetManagedAsset(AssetColorTable) as AssetBool;
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// The third argument to each asset constructor is always true here. The isPersistent flag
        /// is passed both to the base and to every asset.
        /// </summary>
        public CarParkCounterModuleOptions(int id, string ctx, bool isPersistent) : base(id, "Options.CarParkCounterModule", ctx, isPersistent)
        {
            var assetFilter = new AssetInt(AssetFilter, isPersistent, true);

            var assetDetectColorCategory = new AssetInt(AssetDetectColorCategory, isPersistent, true);
            var assetNotDetectColorCategory = new AssetInt(AssetNotDetectColorCategory, isPersistent, true);
            // These local names differ from their asset names, but registration and lookup use
            // only the name string, so LockNotDetectStatus and LockDetectStatus still find these
            // two assets.
            var statusNotDetect = new AssetBool(AssetLockNotDetectStatus, isPersistent, true);
            var statusOccupied = new AssetBool(AssetLockDetectStatus, isPersistent, true);
            var assetDpoBit = new AssetBool(AssetDpoBit, isPersistent, true);

            var assetLocalCalibrationEnable = new AssetBool(AssetLocalCalibrationEnable, isPersistent, true);
            var assetTriggerAutoCalibration = new AssetBool(AssetTriggerAutoCalibration, isPersistent, true);

            var assetDetectThreshold = new AssetDouble(AssetDetectThreshold, isPersistent, true);
            var assetVacantDistance = new AssetDouble(AssetVacantDistance, isPersistent, true);
            var assetPeakThreshold = new AssetDouble(AssetPeakThreshold, isPersistent, true);

            var assetRemoteCalibration = new AssetBool(AssetRemoteCalibration, isPersistent, true);
            var assetPeaksLimit = new AssetBool(AssetPeaksLimit, isPersistent, true);

            var assetAlgorithmBit1 = new AssetBool(AssetAlgorithmBit1, isPersistent, true);
            var assetAlgorithmBit2 = new AssetBool(AssetAlgorithmBit2, isPersistent, true);
            var assetAlgorithmBit6 = new AssetBool(AssetAlgorithmBit6, isPersistent, true);

            var assetByte2Bit5 = new AssetBool(AssetByte2Bit5, isPersistent, true);
            var assetByte2Bit6 = new AssetBool(AssetByte2Bit6, isPersistent, true);
            var assetByte2Bit7 = new AssetBool(AssetByte2Bit7, isPersistent, true);
            var assetByte3Bit3 = new AssetBool(AssetByte3Bit3, isPersistent, true);

            var assetColorTable = new AssetBool(AssetColorTable, isPersistent, true);

            // Every created asset must be registered before Init runs, because Init reaches each
            // one through its property lookup.
            AddManagedAsset(assetFilter);

            AddManagedAsset(assetDetectColorCategory);
            AddManagedAsset(assetNotDetectColorCategory);
            AddManagedAsset(statusNotDetect);
            AddManagedAsset(statusOccupied);
            AddManagedAsset(assetDpoBit);

            AddManagedAsset(assetLocalCalibrationEnable);
            AddManagedAsset(assetTriggerAutoCalibration);

            AddManagedAsset(assetDetectThreshold);
            AddManagedAsset(assetVacantDistance);
            AddManagedAsset(assetPeakThreshold);

            AddManagedAsset(assetRemoteCalibration);
            AddManagedAsset(assetPeaksLimit);

            AddManagedAsset(assetAlgorithmBit1);
            AddManagedAsset(assetAlgorithmBit2);
            AddManagedAsset(assetAlgorithmBit6);

            AddManagedAsset(assetByte2Bit5);
            AddManagedAsset(assetByte2Bit6);
            AddManagedAsset(assetByte2Bit7);
            AddManagedAsset(assetByte3Bit3);

            AddManagedAsset(assetColorTable);

            // Init runs last so that all twenty assets are registered and can take their defaults.
            Init();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calling base.Init first sets the inherited options before the ones declared here.
        /// </summary>
        protected override void Init()
        {
            // Call to the inherited method.
            base.Init();

            // The numeric overload takes the minimum, maximum and default, in that order.
            Filter.SetDefault(FilterMinValue, FilterMaxValue, 0, units: MeasureUnits.None.ToString(), descriptionKey: Model.SBPSUSCNT.Filter);

            // The defaults are 9 for the detect color and 2 for the not-detect color, both inside
            // the color range 0 to 9.
            DetectColorCategory.SetDefault(ColorMinValue, ColorMaxValue, 9, units: MeasureUnits.SquareMeters.ToString(), descriptionKey: Model.SBPSUSCNT.DetectColorCategory);
            NotDetectColorCategory.SetDefault(ColorMinValue, ColorMaxValue, 2, units: MeasureUnits.SquareMeters.ToString(), descriptionKey: Model.SBPSUSCNT.NotDetectColorCategory);
            // Boolean assets take only a default value, with no range.
            LockNotDetectStatus.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.SBPSUSCNT.LockNotDetectStatus);
            LockDetectStatus.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.SBPSUSCNT.LockDetectStatus);
            DpoBit.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.SBPSUSCNT.DpoBit);

            LocalCalibrationEnable.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.SBPSUSCNT.EnableLocalCalibration);
            TriggerAutoCalibration.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.SBPSUSCNT.TriggerLocalCalibration);

            // The range is written as literals, 0 to 2, with a default of 0.4.
            DetectThreshold.SetDefault(0, 2, 0.4, units: MeasureUnits.SquareMeters.ToString(), descriptionKey: Model.SBPSUSCNT.DetectThreshold);
            VacantDistance.SetDefault(VacantDistanceMinValue, VacantDistanceMaxValue, 2.5, units: MeasureUnits.SquareMeters.ToString(), descriptionKey: Model.SBPSUSCNT.VacantDistance);
            PeakThreshold.SetDefault(PeakThresholdMinValue, PeakThresholdMaxValue, 5, units: MeasureUnits.SquareMeters.ToString(), descriptionKey: Model.SBPSUSCNT.PeakThreshold);

            RemoteCalibration.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.SBPSUSCNT.RemoteCalibration);
            PeaksLimit.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.SBPSUSCNT.PeaksLimit);

            // The algorithm and byte-bit flags get a unit but no description key.
            AlgorithmBit1.SetDefault(false, units: MeasureUnits.None.ToString());
            AlgorithmBit2.SetDefault(false, units: MeasureUnits.None.ToString());
            AlgorithmBit6.SetDefault(false, units: MeasureUnits.None.ToString());

            Byte2Bit5.SetDefault(false, units: MeasureUnits.None.ToString());
            Byte2Bit6.SetDefault(false, units: MeasureUnits.None.ToString());
            Byte2Bit7.SetDefault(false, units: MeasureUnits.None.ToString());
            // Byte3Bit3 is the only flag in this group whose default is true.
            Byte3Bit3.SetDefault(true, units: MeasureUnits.None.ToString());

            // Despite its name, ColorTable is a boolean flag that defaults to false.
            ColorTable.SetDefault(false, units: MeasureUnits.None.ToString());
        }

        /// <summary>
        /// Init is virtual and calls base.Init, so a reset also restores the inherited options.
        /// </summary>
        public override void Reset()
        {
            Init();
        }

        #endregion
    }
}
