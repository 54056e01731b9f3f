/*
 * Option set for one LoRa signal, registered under the system name Options.LoRaSignal. It holds a
 * name, a label, a text format, a double multiplier and a measure unit. It also has five header
 * strings (Inst, Counter, Avg, Max, Min), each paired with a bool asset of the same name, plus a
 * time interval and a diagnostic header. As in the module options, the constructor creates each
 * asset with one persistence flag and registers it, then calls Init. Init sets defaults and label
 * keys through the getters, and Reset reruns Init.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using static FENTATIA.Localization.Keys.LoRa;

namespace FENTATIA.ObjectModel.OptionModels.LoRaModels
{
    public class LoRaSignalOptions : OptionBase
    {
        /// <summary>
        /// These names link each registered asset to the property getter that fetches it back.
        /// </summary>
        protected const string AssetSampling = "AssetSampling";
        protected const string AssetFormat = "AssetFormat";
        protected const string AssetMultiplier = "AssetMultiplier";
        protected const string AssetMeasureUnit = "AssetMeasureUnit";
        protected const string AssetHeaderInst = "AssetHeaderInst";
        protected const string AssetHeaderCounter = "AssetHeaderCounter";
        protected const string AssetHeaderAvg = "AssetHeaderAvg";
        protected const string AssetHeaderMax = "AssetHeaderMax";
        protected const string AssetHeaderMin = "AssetHeaderMin";
        protected const string AssetInst = "AssetInst";
        protected const string AssetCounter = "AssetCounter";
        protected const string AssetAvg = "AssetAvg";
        protected const string AssetMax = "AssetMax";
        protected const string AssetMin = "AssetMin";
        protected const string AssetTimeInterval = "AssetTimeInterval";
        protected const string AssetHeaderDiag = "AssetHeaderDiag";
        protected const string AssetName = "AssetName";
        protected const string AssetLabel = "AssetLabel";

        /// <summary>
        /// The system name given to the base is the key OptionsFactory uses to build this class.
        /// </summary>
        public LoRaSignalOptions(int id, string ctx, bool isPersistent)
            : base(id, "Options.LoRaSignal", ctx)
        {
            var name = new AssetString(AssetName, isPersistent);
            var label = new AssetString(AssetLabel, isPersistent);
            var sampling = new AssetString(AssetSampling, isPersistent);
            // The multiplier is the only floating-point asset here, and it is stored as an
            // AssetDouble.
            var multiplyer = new AssetDouble(AssetMultiplier, isPersistent);
            var measureUnit = new AssetString(AssetMeasureUnit, isPersistent);
            var headerInst = new AssetString(AssetHeaderInst, isPersistent);
            var headerCnt = new AssetString(AssetHeaderCounter, isPersistent);
            var headerAvg = new AssetString(AssetHeaderAvg, isPersistent);
            var headerMax = new AssetString(AssetHeaderMax, isPersistent);
            var headerMin = new AssetString(AssetHeaderMin, isPersistent);
            var inst = new AssetBool(AssetInst, isPersistent);
            var counter = new AssetBool(AssetCounter, isPersistent);
            var avg = new AssetBool(AssetAvg, isPersistent);
            var max = new AssetBool(AssetMax, isPersistent);
            var min = new AssetBool(AssetMin, isPersistent);
            var timeInterval = new AssetInt(AssetTimeInterval, isPersistent);
            var headerDiag = new AssetString(AssetHeaderDiag, isPersistent);

            // Every asset must be registered before Init runs, because Init reaches them through
            // the getters.
            AddManagedAsset(name);
            AddManagedAsset(label);
            AddManagedAsset(sampling);
            AddManagedAsset(multiplyer);
            AddManagedAsset(measureUnit);
            AddManagedAsset(headerInst);
            AddManagedAsset(headerCnt);
            AddManagedAsset(headerAvg);
            AddManagedAsset(headerMax);
            AddManagedAsset(headerMin);
            AddManagedAsset(inst);
            AddManagedAsset(counter);
            AddManagedAsset(avg);
            AddManagedAsset(max);
            AddManagedAsset(min);
            AddManagedAsset(timeInterval);
            AddManagedAsset(headerDiag);

            Init();
        }

        /// <summary>
        /// Format is backed by the asset registered under the name AssetSampling, so reading or
        /// setting Format changes that asset.
        /// </summary>
        public AssetString Format { get { return GetManagedAsset(AssetSampling) as AssetString; } }
        public AssetDouble Multiplier { get { return GetManagedAsset(AssetMultiplier) as AssetDouble; } }
        public AssetString MeasureUnit { get { return GetManagedAsset(AssetMeasureUnit) as AssetString; } }
        public AssetString Name { get { return GetManagedAsset(AssetName) as AssetString; } }
        public AssetString Label { get { return GetManagedAsset(AssetLabel) as AssetString; } }
        public AssetString HeaderInst { get { return GetManagedAsset(AssetHeaderInst) as AssetString; } }
        public AssetString HeaderCounter { get { return GetManagedAsset(AssetHeaderCounter) as AssetString; } }
        public AssetString HeaderAvg { get { return GetManagedAsset(AssetHeaderAvg) as AssetString; } }
        public AssetString HeaderMax { get { return GetManagedAsset(AssetHeaderMax) as AssetString; } }
        public AssetString HeaderMin { get { return GetManagedAsset(AssetHeaderMin) as AssetString; } }
        /// <summary>
        /// Each flag shares its label key with the matching header string in Init.
        /// </summary>
        public AssetBool Inst { get { return GetManagedAsset(AssetInst) as AssetBool; } }
        public AssetBool Counter { get { return GetManagedAsset(AssetCounter) as AssetBool; } }
        public AssetBool Avg { get { return GetManagedAsset(AssetAvg) as AssetBool; } }
        public AssetBool Max { get { return GetManagedAsset(AssetMax) as AssetBool; } }
        public AssetBool Min { get { return GetManagedAsset(AssetMin) as AssetBool; } }
        public AssetInt TimeInterval { get { return GetManagedAsset(AssetTimeInterval) as AssetInt; } }
        public AssetString HeaderDiag { get { return GetManagedAsset(AssetHeaderDiag) as AssetString; } }

        protected void Init()
        {
            // Text assets all start as empty strings with unit Eu.None.
            Name.SetDefault(string.Empty, "Eu.None", Signal.Option.Name);
            Label.SetDefault(string.Empty, "Eu.None", Signal.Option.Label);
            Format.SetDefault(string.Empty, "Eu.None", Signal.Option.Format);
            // The multiplier runs from 0 with no practical upper bound and defaults to 0.1, and its label key
            // is Signal.Option.Sampling.
            Multiplier.SetDefault(0, double.MaxValue, 0.1, "Eu.None", Signal.Option.Sampling);
            MeasureUnit.SetDefault(string.Empty, "Eu.None", Signal.Option.Format);
            HeaderInst.SetDefault(string.Empty, "Eu.None", Signal.Option.Inst);
            HeaderCounter.SetDefault(string.Empty, "Eu.None", Signal.Option.Counter);
            HeaderAvg.SetDefault(string.Empty, "Eu.None", Signal.Option.Avg);
            HeaderMax.SetDefault(string.Empty, "Eu.None", Signal.Option.Max);
            HeaderMin.SetDefault(string.Empty, "Eu.None", Signal.Option.Min);
            // All five flags start false, so a newly built or reset signal has none of them
            // switched on.
            Inst.SetDefault(false, "Eu.None", Signal.Option.Inst);
            Counter.SetDefault(false, "Eu.None", Signal.Option.Counter);
            Avg.SetDefault(false, "Eu.None", Signal.Option.Avg);
            Max.SetDefault(false, "Eu.None", Signal.Option.Max);
            Min.SetDefault(false, "Eu.None", Signal.Option.Min);
            // Unlike the module interval, which stops at 1440, this interval runs from 1 up to
            // int.MaxValue minutes, with a default of 1.
            TimeInterval.SetDefault(1, int.MaxValue, 1, "Eu.Min", Signal.Option.TimeInterval);
            HeaderDiag.SetDefault(string.Empty, "Eu.None", Signal.Option.Diag);
        }

        public override void Reset()
        {
            Init();
        }
    }
}
