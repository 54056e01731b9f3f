/*
 * Defines an abstract set of car-park sensor options. Editable settings are kept as named assets
 * in the base class, and readings are kept as plain public fields. The constructor creates fifteen
 * integer assets and eight boolean assets, each under its own name constant, and registers them.
 * Each property fetches one asset back by the same constant and casts it. Init gives every asset
 * its default and starts all measurement lists empty. The constructor does not call Init, so
 * something else has to run it before the lists are used or the defaults are relied on.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;
using FENTATIA.Memento;
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// Because the class is abstract, it is created only through a derived type, which supplies the
    /// system name, context and persistence flag.
    /// </summary>
    public abstract class CarParkBaseOptions : OptionBase
    {
        /// <summary>
        /// Each constant is both the name given to an asset in the constructor and the key its
        /// property looks it up by, so one edit changes both sides together. The texts must stay
        /// distinct for each property to reach its own asset.
        /// </summary>
        protected const string AssetFilterMeas = "AssetFilterMeas";
        protected const string AssetNearPeakOut = "AssetNearPeakOut";
        protected const string AssetTotalPeakOut = "AssetTotalPeakOut";
        protected const string AssetPeakMissed = "AssetPeakMissed";
        protected const string AssetTotalPeak = "AssetTotalPeak";
        protected const string AssetForceNumSample = "AssetForceNumSample";
        protected const string AssetForceValue = "AssetForceValue";
        protected const string AssetMaskWidth = "AssetMaskWidth";
        protected const string AssetNearPositionSample = "AssetNearPositionSample";
        protected const string AssetNearPeakValue = "AssetNearPeakValue";
        protected const string AssetFarPositionSample = "AssetFarPositionSample";
        protected const string AssetFarPeakValue = "AssetFarPeakValue";
        protected const string AssetEnableNoPeakCheck = "AssetEnableNoPeakCheck";
        protected const string AssetCrossTalkLevel = "AssetCrossTalkLevel";
        protected const string AssetCrossTalkCounter = "AssetCrossTalkCounter";
        protected const string AssetEnableLocalCal = "AssetEnableLocalCal";
        protected const string AssetDisableLed = "AssetDisableLed";
        protected const string AssetEnableAutoCalAmp = "AssetEnableAutoCalAmp";
        protected const string AssetEnableLockLedOccupied = "AssetEnableLockLedOccupied";
        protected const string AssetEnableLockLedNotOccupied = "AssetEnableLockLedNotOccupied";
        protected const string AssetEnableLockStatusOccupied = "AssetEnableLockStatusOccupied";
        protected const string AssetEnableLockStatusNotOccupied = "AssetEnableLockStatusNotOccupied";
        protected const string AssetEnableDemoCaseMode = "AssetEnableDemoCaseMode";
#pragma warning disable CS0169
#pragma warning disable CS0414
        protected const string AssetDataStatus = "AssetDataStatus";
#pragma warning restore CS0169
#pragma warning restore CS0414

#pragma warning disable CS0169
        /// <summary>
        /// This is a plain field, not a managed asset. Init sets it directly to
        /// ConfigurationStatus.
        /// </summary>
        public DataStatusEnumV8 DataStatus;
#pragma warning restore CS0169
        /// <summary>
        /// These status fields, and the diagnostic, voltage, text and firmware fields below, are
        /// plain fields that Init leaves untouched. They keep the language default, or whatever was
        /// last written to them, across Init calls.
        /// </summary>
        public WriteStatusEnumV8 WriteStatusV8;
        public ReadStatusEnumV8 ReadStatusV8;
        public ChartDataTypeEnum ChartDatTypeRequested;
        public bool CalibrationStarted;

        /// <summary>
        /// All eleven list fields stay null until Init runs. Init assigns each a new empty list
        /// rather than clearing the old one, so code still holding an earlier list keeps its
        /// contents while this object starts over.
        /// </summary>
        public List<int> NearPeakOut32Array;
        public List<int> TotalPeakOut32Array;
        public List<int> PeakMissed32Array;
        public List<int> TotalPeak32Array;
        public List<int> Area32Array;
        public List<int> Status32Array;
        public List<int> Measure128Array;
        public List<int> Reference128Array;
        public List<int> Mask128Array;
        public List<int> Peak128Array;
        public List<int> CrossTalk128Array;

        public DiagnosticByteEnum DiagnostcByte;
        public double PowVoltage;
        public double DupVoltage;
        public double Temperature;
        public string sensorHolderTxt;
        public string sensorTxt;
        public int Tburst;
        public int NumBurst;
        public int CalAmp;
        public int Tref;
        public int TADref;
        public int CalAmpTe;
        public int FwFamily;
        public int FwSubFamily;
        public int FwRevision;
        public int FwCompiler;

        /// <summary>
        /// Only builds and registers the assets; the defaults come later from Init. The base
        /// constructor runs first, so OptionBase is set up before any AddManagedAsset call. Every
        /// asset gets the same isPersistent flag and is editable.
        /// </summary>
        public CarParkBaseOptions(int id, string sysName, string ctx, bool isPersistent)
            : base(id, sysName, ctx)
        {
            // Fifteen integer assets come first. The boolean ones start at assetEnableLocalCal.
            var assetFilterMeas = new AssetInt(AssetFilterMeas, isPersistent, isEditable: true);
            var assetNearPeakOut = new AssetInt(AssetNearPeakOut, isPersistent, isEditable: true);
            var assetTotalPeakOut = new AssetInt(AssetTotalPeakOut, isPersistent, isEditable: true);
            var assetPeakMissed = new AssetInt(AssetPeakMissed, isPersistent, isEditable: true);
            var assetTotalPeak = new AssetInt(AssetTotalPeak, isPersistent, isEditable: true);
            var assetForceNumSample = new AssetInt(AssetForceNumSample, isPersistent, isEditable: true);
            var assetForceValue = new AssetInt(AssetForceValue, isPersistent, isEditable: true);
            var assetMaskWidth = new AssetInt(AssetMaskWidth, isPersistent, isEditable: true);
            var assetNearPositionSample = new AssetInt(AssetNearPositionSample, isPersistent, isEditable: true);
            var assetNearPeakValue = new AssetInt(AssetNearPeakValue, isPersistent, isEditable: true);
            var assetFarPositionSample = new AssetInt(AssetFarPositionSample, isPersistent, isEditable: true);
            var assetFarPeakValue = new AssetInt(AssetFarPeakValue, isPersistent, isEditable: true);
            var assetCrossTalkLevel = new AssetInt(AssetCrossTalkLevel, isPersistent, isEditable: true);
            var assetCrossTalkCounter = new AssetInt(AssetCrossTalkCounter, isPersistent, isEditable: true);
            // EnableNoPeakCheck is backed by an integer asset, unlike the other Enable settings,
            // which are booleans.
            var assetEnableNoPeakCheck = new AssetInt(AssetEnableNoPeakCheck, isPersistent, isEditable: true);
            var assetEnableLocalCal = new AssetBool(AssetEnableLocalCal, isPersistent, isEditable: true);
            var assetDisableLed = new AssetBool(AssetDisableLed, isPersistent, isEditable: true);
            var assetEnableAutoCalAmp = new AssetBool(AssetEnableAutoCalAmp, isPersistent, isEditable: true);
            var assetEnableLockLedOccupied = new AssetBool(AssetEnableLockLedOccupied, isPersistent, isEditable: true);
            var assetEnableLockLedNotOccupied = new AssetBool(AssetEnableLockLedNotOccupied, isPersistent, isEditable: true);
            var assetEnableLockStatusOccupied = new AssetBool(AssetEnableLockStatusOccupied, isPersistent, isEditable: true);
            var assetEnableLockStatusNotOccupied = new AssetBool(AssetEnableLockStatusNotOccupied, isPersistent, isEditable: true);
            var assetEnableDemoCaseMode = new AssetBool(AssetEnableDemoCaseMode, isPersistent, isEditable: true);


            // Every asset created above is registered here under its constant's text, and the
            // properties below reach assets only through this registration.
            AddManagedAsset(assetFilterMeas);
            AddManagedAsset(assetNearPeakOut);
            AddManagedAsset(assetTotalPeakOut);
            AddManagedAsset(assetPeakMissed);
            AddManagedAsset(assetTotalPeak);
            AddManagedAsset(assetForceNumSample);
            AddManagedAsset(assetForceValue);
            AddManagedAsset(assetMaskWidth);
            AddManagedAsset(assetNearPositionSample);
            AddManagedAsset(assetNearPeakValue);
            AddManagedAsset(assetFarPositionSample);
            AddManagedAsset(assetFarPeakValue);
            AddManagedAsset(assetCrossTalkLevel);
            AddManagedAsset(assetCrossTalkCounter);
            AddManagedAsset(assetEnableNoPeakCheck);
            AddManagedAsset(assetEnableLocalCal);
            AddManagedAsset(assetDisableLed);
            AddManagedAsset(assetEnableAutoCalAmp);
            AddManagedAsset(assetEnableLockLedOccupied);
            AddManagedAsset(assetEnableLockLedNotOccupied);
            AddManagedAsset(assetEnableLockStatusOccupied);
            AddManagedAsset(assetEnableLockStatusNotOccupied);
            AddManagedAsset(assetEnableDemoCaseMode);
        }

        /// <summary>
        /// Each property looks its asset up by name on every read and casts with as. That cast
        /// yields null instead of throwing when the object registered under the name is of another
        /// type.
        /// </summary>
        public AssetInt FilterMeas
        {
            get
            {
                return GetManagedAsset(AssetFilterMeas) as AssetInt;
            }
        }
        public AssetInt NearPeakOut
        {
            get
            {
                return GetManagedAsset(AssetNearPeakOut) as AssetInt;
            }
        }
        public AssetInt TotalPeakOut
        {
            get
            {
                return GetManagedAsset(AssetTotalPeakOut) as AssetInt;
            }
        }
        public AssetInt PeakMissed
        {
            get
            {
                return GetManagedAsset(AssetPeakMissed) as AssetInt;
            }
        }
        public AssetInt TotalPeak
        {
            get
            {
                return GetManagedAsset(AssetTotalPeak) as AssetInt;
            }
        }
        public AssetInt ForceNumSample
        {
            get
            {
                return GetManagedAsset(AssetForceNumSample) as AssetInt;
            }
        }
        public AssetInt ForceValue
        {
            get
            {
                return GetManagedAsset(AssetForceValue) as AssetInt;
            }
        }
        public AssetInt MaskWidth
        {
            get
            {
                return GetManagedAsset(AssetMaskWidth) as AssetInt;
            }
        }
        public AssetInt NearPositionSample
        {
            get
            {
                return GetManagedAsset(AssetNearPositionSample) as AssetInt;
            }
        }
        public AssetInt NearPeakValue
        {
            get
            {
                return GetManagedAsset(AssetNearPeakValue) as AssetInt;
            }
        }
        public AssetInt FarPositionSample
        {
            get
            {
                return GetManagedAsset(AssetFarPositionSample) as AssetInt;
            }
        }
        public AssetInt FarPeakValue
        {
            get
            {
                return GetManagedAsset(AssetFarPeakValue) as AssetInt;
            }
        }
        public AssetInt CrossTalkLevel
        {
            get
            {
                return GetManagedAsset(AssetCrossTalkLevel) as AssetInt;
            }
        }
        public AssetInt CrossTalkCounter
        {
            get
            {
                return GetManagedAsset(AssetCrossTalkCounter) as AssetInt;
            }
        }
        /// <summary>
        /// Callers read a number here, which Init limits to 0 and 1, not a bool.
        /// </summary>
        public AssetInt EnableNoPeakCheck
        {
            get
            {
                return GetManagedAsset(AssetEnableNoPeakCheck) as AssetInt;
            }
        }
        public AssetBool EnableLocalCal
        {
            get
            {
                return GetManagedAsset(AssetEnableLocalCal) as AssetBool;
            }
        }
        public AssetBool DisableLed
        {
            get
            {
                return GetManagedAsset(AssetDisableLed) as AssetBool;
            }
        }
        public AssetBool EnableAutoCalAmp
        {
            get
            {
                return GetManagedAsset(AssetEnableAutoCalAmp) as AssetBool;
            }
        }
        public AssetBool EnableLockLedOccupied
        {
            get
            {
                return GetManagedAsset(AssetEnableLockLedOccupied) as AssetBool;
            }
        }
        public AssetBool EnableLockLedNotOccupied
        {
            get
            {
                return GetManagedAsset(AssetEnableLockLedNotOccupied) as AssetBool;
            }
        }
        public AssetBool EnableLockStatusOccupied
        {
            get
            {
                return GetManagedAsset(AssetEnableLockStatusOccupied) as AssetBool;
            }
        }
        public AssetBool EnableLockStatusNotOccupied
        {
            get
            {
                return GetManagedAsset(AssetEnableLockStatusNotOccupied) as AssetBool;
            }
        }
        public AssetBool EnableDemoCaseMode
        {
            get
            {
                return GetManagedAsset(AssetEnableDemoCaseMode) as AssetBool;
            }
        }

        /// <summary>
        /// Sets every asset's default and resets DataStatus and all lists. An override that skips
        /// the base call leaves the lists null. For each integer asset the third number lies within
        /// the first two; for example, FilterMeas passes 0, 7 and 3. Every call also passes the
        /// same "Eu.None" string and a Carpark.ParameterV8 key.
        /// </summary>
        protected virtual void Init()
        {
            FilterMeas.SetDefault(0, 7, 3, "Eu.None", Carpark.ParameterV8.FilterMeas);

            NearPeakOut.SetDefault(0, 3, 0, "Eu.None", Carpark.ParameterV8.NearPeakOut);

            TotalPeakOut.SetDefault(0, 3, 2, "Eu.None", Carpark.ParameterV8.TotalPeakOut);

            PeakMissed.SetDefault(0, 3, 1, "Eu.None", Carpark.ParameterV8.PeakMissed);

            TotalPeak.SetDefault(0, 3, 3, "Eu.None", Carpark.ParameterV8.TotalPeak);

            // ForceNumSample and ForceValue are tied to the keys AreaNumSample and
            // AreaMinDiffValue, not to keys matching their own property names.
            ForceNumSample.SetDefault(0, 7, 0, "Eu.None", Carpark.ParameterV8.AreaNumSample);

            ForceValue.SetDefault(0, 7, 2, "Eu.None", Carpark.ParameterV8.AreaMinDiffValue);

            MaskWidth.SetDefault(0, 3, 1, "Eu.None", Carpark.ParameterV8.MaskWidth);

            // NearPositionSample and FarPositionSample take the widest span here, 0 to 15.
            // NearPositionSample starts at 8, and FarPositionSample starts at 15, equal to its
            // second number.
            NearPositionSample.SetDefault(0, 15, 8, "Eu.None", Carpark.ParameterV8.NearPositionSample);

            NearPeakValue.SetDefault(0, 7, 2, "Eu.None", Carpark.ParameterV8.NearPeakValue);

            FarPositionSample.SetDefault(0, 15, 15, "Eu.None", Carpark.ParameterV8.FarPositionSample);

            FarPeakValue.SetDefault(0, 7, 3, "Eu.None", Carpark.ParameterV8.FarPeakValue);

            // CrossTalkLevel and EnableNoPeakCheck both take 0 and 1 and start at 0.
            CrossTalkLevel.SetDefault(0, 1, 0, "Eu.None", Carpark.ParameterV8.CrossTalkLevel);

            CrossTalkCounter.SetDefault(0, 3, 1, "Eu.None", Carpark.ParameterV8.CrossTalkCounter);

            EnableNoPeakCheck.SetDefault(0, 1, 0, "Eu.None", Carpark.ParameterV8.EnableNoPeakCheck);

            // Boolean assets take just a value, the same string and a key. All of them start false
            // except EnableAutoCalAmp.
            EnableLocalCal.SetDefault(false, "Eu.None", Carpark.ParameterV8.EnableLocalCal);

            DisableLed.SetDefault(false, "Eu.None", Carpark.ParameterV8.DisableLed);

            // This is the only boolean whose default is true.
            EnableAutoCalAmp.SetDefault(true, "Eu.None", Carpark.ParameterV8.EnableAutoCalAmp);

            EnableLockLedOccupied.SetDefault(false, "Eu.None", Carpark.ParameterV8.EnableLockLedOccupied);

            EnableLockLedNotOccupied.SetDefault(false, "Eu.None", Carpark.ParameterV8.EnableLockLedNotOccupied);

            EnableLockStatusOccupied.SetDefault(false, "Eu.None", Carpark.ParameterV8.EnableLockStatusOccupied);

            EnableLockStatusNotOccupied.SetDefault(false, "Eu.None", Carpark.ParameterV8.EnableLockStatusNotOccupied);

            EnableDemoCaseMode.SetDefault(false, "Eu.None", Carpark.ParameterV8.EnableDemoCaseMode);

            DataStatus = DataStatusEnumV8.ConfigurationStatus;

            // Six lists with 32 in their names and five with 128 are created empty. Their names
            // set no capacity, so each list grows to whatever is added.
            NearPeakOut32Array = new List<int>();
            TotalPeakOut32Array = new List<int>();
            PeakMissed32Array = new List<int>();
            TotalPeak32Array = new List<int>();
            Area32Array = new List<int>();
            Status32Array = new List<int>();

            Measure128Array = new List<int>();
            Reference128Array = new List<int>();
            CrossTalk128Array = new List<int>();
            Mask128Array = new List<int>();
            Peak128Array = new List<int>();
        }
    }
}
