/*
 * Describes a smoke detector module on the simple Dupline network with four digital inputs and one
 * siren output. The first input is a smoke alarm and the other three are generic alarms. The
 * factory method chooses between the restoring and the fresh constructor from the parameter's Uid,
 * then sets the location. OnInit first runs the base setup, then fills the signal lists, names
 * each signal by its position, and finally empties Properties. The getters read those lists by
 * fixed index, so they assume OnInit has run and that the add order is unchanged.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    using FENTATIA.Common;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// Holds no state of its own. Both constructors pass the type string "BSG_SMO" and the smoke
    /// detector family to the base.
    /// </summary>
    internal class PNBSGSMO : SimpleDuplineBase
    {
        #region Constructors
        /// <summary>
        /// Fresh instance; the base constructor decides the id.
        /// </summary>
        public PNBSGSMO() : base("BSG_SMO", ElementFamilies.Module__SmokeDetector, NetworkFamilies.SimpleDupline)
        { }

        /// <summary>
        /// Restoring instance that keeps the saved idToRestore.
        /// </summary>
        public PNBSGSMO(int idToRestore) : base("BSG_SMO", ElementFamilies.Module__SmokeDetector, idToRestore, NetworkFamilies.SimpleDupline)
        { }

        /// <summary>
        /// Example: a parameter with Uid 7 yields new PNBSGSMO(7), and without a Uid the
        /// parameterless constructor runs. Location is assigned only after construction, and a null
        /// instParam throws on the Uid access.
        /// </summary>
        public static PNBSGSMO GetNewInstance(InstanceParameter instParam)
        {
            PNBSGSMO module;

            if (instParam.Uid.HasValue)
            {
                module = new PNBSGSMO(instParam.Uid.Value);
            }
            else
            {
                module = new PNBSGSMO();
            }

            module.CurrentLocation = instParam.Location;
            return module;
        }

        protected override void OnInit()
        {
            // Must come first so that the base setup exists before the signals are appended.
            base.OnInit();

            // Same pair of values as PNBSGSMOA. They are handed to BusLoad without any computation
            // here.
            this.BusLoad = new BusLoad(10, 5.5);

            // Each input is named right after it is added, so the index used just after each Add
            // is the signal just appended. The Signal cast throws if the factory returns a
            // different type.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm_Smoke,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   1,
                                                                                   1));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).Relationship = "in_1";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).SystemName = "in_1";

            // For the three generic alarm inputs the fifth and sixth factory arguments are equal
            // (2/2, 3/3, 4/4), while the smoke input uses 1/1.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   2,
                                                                                   2));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][1]).Relationship = "in_2";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][1]).SystemName = "in_2";

            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   3,
                                                                                   3));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][2]).Relationship = "in_3";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][2]).SystemName = "in_3";

            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   4,
                                                                                   4));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][3]).Relationship = "in_4";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][3]).SystemName = "in_4";

            // The siren is the fifth signal created and gets 5 as its fifth argument, but 1 as its
            // sixth because it is the first output.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                                                                                    SignalModalities.Out_Real_Digital_Siren,
                                                                                    OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                    5,
                                                                                    1));

            ((Signal)this.ProvidedSignals[SignalDirections.Output][0]).Relationship = "out_1";
            ((Signal)this.ProvidedSignals[SignalDirections.Output][0]).SystemName = "out_1";

            // Clears whatever properties the base setup left, so the module ends with none.
            this.Properties.Clear();
        }

        /// <summary>
        /// Returns the smoke input despite the generic name, because index 0 holds the first signal
        /// added. Returns null if that entry is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        /// <summary>
        /// Indices 1 to 3 map to in_2, in_3 and in_4 in creation order.
        /// </summary>
        public ModuleSignal SignalInput2Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignal SignalInput3Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }

        public ModuleSignal SignalInput4Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }

        /// <summary>
        /// The only output, so index 0 of the output list.
        /// </summary>
        public ModuleSignal SignalOutput1Siren
        {
            get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }
        #endregion
    }
}
