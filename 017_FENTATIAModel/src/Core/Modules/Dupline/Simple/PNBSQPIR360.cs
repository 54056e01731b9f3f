/*
 * Represents a motion detector module on the simple Dupline network whose signals match
 * PNBSPPIR90A: one PIR input named "pir_mov" and one LED output named "out_1". The only difference
 * is the type string "BSQ_PIR360" given to the base. GetNewInstance restores by Uid when present
 * and sets the location. OnInit builds the two signals in a fixed order after the base setup and
 * clears Properties, and the getters rely on that order.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// Keeps no state of its own; the base receives the type string and the motion detector family.
    /// </summary>
    internal class PNBSQPIR360 : SimpleDuplineBase
    {
        #region Constructors
        public PNBSQPIR360() : base("BSQ_PIR360", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline)
        {
            
        }

        public PNBSQPIR360(int idToRestore) : base("BSQ_PIR360", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline)
        {
            
        }

        /// <summary>
        /// Example: a parameter with Uid 3 yields PNBSQPIR360(3), and a missing Uid yields a fresh
        /// module. The location is copied afterwards.
        /// </summary>
        public static PNBSQPIR360 GetNewInstance(InstanceParameter instParam)
        {
            PNBSQPIR360 module;

            if (instParam.Uid.HasValue)
            {
                module = new PNBSQPIR360(instParam.Uid.Value);
            }
            else
            {
                module = new PNBSQPIR360();
            }
            
            module.CurrentLocation = instParam.Location;
            return module;
        }

        protected override void OnInit()
        {
            // Must precede the signal setup below.
            base.OnInit();

            // Same values as PNBSPPIR90A, passed through unchanged.
            this.BusLoad = new BusLoad(3.5, 5.5);
            
            // Single input with 1/1 as its last factory arguments, named pir_mov through index 0
            // once it has been added.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                  SignalDirections.Input,
                                                                  SignalModalities.In_Real_Digital_Pir_Dupline,
                                                                  OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                  1,
                                                                  1));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).Relationship = "pir_mov";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).SystemName = "pir_mov";
            
            Signal tmp;
            // The output uses 5 as its fifth argument and 1 as its sixth, and is named before it
            // is added.
            tmp = (Signal)FactorySignal.GetSignal(this,
                               SignalDirections.Output,
                               SignalModalities.Out_Real_Digital_Led,
                               OptionFamilies.Signal_SimpleDuplineFastIO,
                               5,
                               1);
            tmp.Relationship = "out_1";
            tmp.SystemName = "out_1";

            this.ProvidedSignals[SignalDirections.Output].Add(tmp);

            // Clears the properties left by the base setup.
            this.Properties.Clear();
        }

        /// <summary>
        /// Returns the PIR input at index 0, or null if it is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Returns the LED output at index 0 of the output list.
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
