/*
 * Models the BEL_PIR90 motion detector on the simple Dupline network. It follows the same
 * construction path as the other modules here: GetNewInstance restores by Uid or creates a new
 * instance, then sets the location. OnInit adds two digital inputs (movement "pir_mov" and alarm
 * "pir_al") and one LED output "out_1", then clears Properties. The getters return signals by
 * their list position.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBELPIR90 : SimpleDuplineBase
    {
        public PNBELPIR90() : base("BEL_PIR90", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBELPIR90(int idToRestore) : base("BEL_PIR90", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// A Uid with a value selects the restoring constructor, and an empty Uid a new id.
        /// Location is assigned afterwards either way, and instParam must be non-null.
        /// </summary>
        public static PNBELPIR90 GetNewInstance(InstanceParameter instParam)
        {
            PNBELPIR90 newInstance = null;
            if (instParam.Uid.HasValue)
            {
                newInstance = new PNBELPIR90(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNBELPIR90();
            }
            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }


        protected override void OnInit()
        {
            base.OnInit();
            // 3.5 and 5.5, the same as the other PIR and relay modules in this folder.
            this.BusLoad = new BusLoad(3.5, 5.5);

            // Added first, so it is Input[0]. The read-back on the next line relies on this
            // position.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Dupline, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null, true));
            Signal sigIn1 = this.ProvidedSignals[SignalDirections.Input][0] as Signal;
            sigIn1.Relationship = "pir_mov";
            sigIn1.SystemName = "pir_mov";

            // Added second and read back as Input[1]. Swapping these two blocks would make
            // SignalInput1Pir and SignalInput2Alarm return each other's signal.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1, null, true));
            Signal sigIn2 = this.ProvidedSignals[SignalDirections.Input][1] as Signal;
            sigIn2.Relationship = "pir_al";
            sigIn2.SystemName = "pir_al";

            // The numeric argument is 5 here but 2 in the other PIR modules. The names are set
            // before the Add, which is equivalent because Signal is a reference type.
            Signal sigOut1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1, null, true) as Signal;
            sigOut1.Relationship = "out_1";
            sigOut1.SystemName = "out_1";
            ProvidedSignals[SignalDirections.Output].Add(sigOut1);

            // Empties Properties once all signals exist.
            Properties.Clear();
        }


        #region Property
        /// <summary>
        /// Each getter depends on the Add order in OnInit and returns null if the stored item is
        /// not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput2Alarm
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }
        #endregion Property
    }
}
