/*
 * Represents a motion detector module on the simple Dupline network with one digital PIR input
 * named "pir_mov" and one LED output named "out_1". GetNewInstance restores by Uid when one is
 * given and then sets the location. OnInit runs the base setup, adds the input and names it by
 * index, builds and names the output before adding it, and clears Properties. Its signal setup
 * matches PNBSQPIR360.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    using FENTATIA.Common;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// No fields of its own. Both constructors pass "BSP_PIR90A" and the motion detector family to
    /// the base.
    /// </summary>
    internal class PNBSPPIR90A : SimpleDuplineBase
    {
        #region Constructors

        public PNBSPPIR90A() : base("BSP_PIR90A", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline)
        { }

        public PNBSPPIR90A(int idToRestore) : base("BSP_PIR90A", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline)
        { }

        /// <summary>
        /// A present Uid restores that id and an absent one creates a fresh module. Location is set
        /// after construction.
        /// </summary>
        public static PNBSPPIR90A GetNewInstance(InstanceParameter instParam)
        {
            PNBSPPIR90A module;

            if (instParam.Uid.HasValue)
            {
                module = new PNBSPPIR90A(instParam.Uid.Value);
            }
            else
            {
                module = new PNBSPPIR90A();
            }

            module.CurrentLocation = instParam.Location;
            return module;
        }

        protected override void OnInit()
        {
            // Base setup before the signals are appended.
            base.OnInit();

            this.BusLoad = new BusLoad(3.5, 5.5);

            // The PIR input gets 1/1 as its last factory arguments and is named through index 0
            // right after being added.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                                  SignalDirections.Input,
                                                                                  SignalModalities.In_Real_Digital_Pir_Dupline,
                                                                                  OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                  1,
                                                                                  1));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).Relationship = "pir_mov";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).SystemName = "pir_mov";

            Signal tmp;
            // The output's fifth argument jumps from 1 to 5, and its sixth is 1. The signal is
            // named before it is added.
            tmp = (Signal)FactorySignal.GetSignal(this,
                               SignalDirections.Output,
                               SignalModalities.Out_Real_Digital_Led,
                               OptionFamilies.Signal_SimpleDuplineFastIO,
                               5,
                               1);
            tmp.Relationship = "out_1";
            tmp.SystemName = "out_1";

            this.ProvidedSignals[SignalDirections.Output].Add(tmp);

            // Leaves Properties empty after initialisation.
            this.Properties.Clear();
        }

        /// <summary>
        /// Index 0 of the inputs; returns null if that entry is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Index 0 of the outputs, the LED named out_1.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }
        #endregion
    }
}
