/*
 * Models the BFW_PIR90 motion detector on the simple Dupline network. GetNewInstance chooses
 * between a restored or new id and then sets the location. OnInit adds one movement input
 * "pir_mov" and one LED output "out_1", then clears Properties. The two getters read those signals
 * back at index 0 of their lists.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBFWPIR90 : SimpleDuplineBase
    {
        public PNBFWPIR90() : base("BFW_PIR90", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBFWPIR90(int idToRestore) : base("BFW_PIR90", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// instParam must not be null. When Uid has a value, that id is restored; otherwise the
        /// base assigns one. Location is set in both branches.
        /// </summary>
        public static PNBFWPIR90 GetNewInstance(InstanceParameter instParam)
        {
            PNBFWPIR90 newInstance = null;
            if (instParam.Uid.HasValue)
            {
                newInstance = new PNBFWPIR90(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNBFWPIR90();
            }
            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Bus load 3.5 and 5.5, the same as BEL_PIR90.
            this.BusLoad = new BusLoad(3.5, 5.5);

            // As the only input, this sits at Input[0], which is the index used to read it back on
            // the next line and in SignalInput1Pir.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Dupline, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null, true));
            Signal sigIn1 = this.ProvidedSignals[SignalDirections.Input][0] as Signal;
            sigIn1.Relationship = "pir_mov";
            sigIn1.SystemName = "pir_mov";

            // Configured before the Add; since Signal is a reference type, the list holds the same
            // named object.
            Signal sigOut1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1, null, true) as Signal;
            sigOut1.Relationship = "out_1";
            sigOut1.SystemName = "out_1";
            ProvidedSignals[SignalDirections.Output].Add(sigOut1);

            // Clears Properties after the signals are built.
            Properties.Clear();
        }


        #region Property
        /// <summary>
        /// Both getters index position 0 of their list and return null through `as` if that item is
        /// not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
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
