/*
 * Defines the Simple Dupline motion-detector module type "BSP_PIR90", which has one PIR input and
 * one LED output. GetNewInstance restores the id when one is given and sets the location. OnInit
 * runs the base setup, sets the bus load, and adds and names the PIR input and the output. It then
 * clears Properties. The shortcuts at the end read the signal lists by position.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBSPPIR90 : SimpleDuplineBase
    {
        #region Constructor

        /// <summary>
        /// The second constructor forwards idToRestore so a reloaded element keeps its id.
        /// </summary>
        public PNBSPPIR90() : base("BSP_PIR90", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline) { }
        public PNBSPPIR90(int idToRestore) : base("BSP_PIR90", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline) { }
        #endregion

        #region Functions

        /// <summary>
        /// The Uid check chooses between restoring and creating fresh. Location is set after
        /// construction in both cases.
        /// </summary>
        public static PNBSPPIR90 GetNewInstance(InstanceParameter instParam)
        {
            PNBSPPIR90 newInstance = null;
            if (instParam.Uid != null)
            {
                newInstance = new PNBSPPIR90((int)instParam.Uid);
            }
            else
            {
                newInstance = new PNBSPPIR90();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        #endregion

        #region methods

        protected override void OnInit()
        {
            // Called before this module's own setup, so the bus load below comes after any value
            // the base sets.
            base.OnInit();

            #region Bus Load
            BusLoad = new BusLoad(3.5, 5.5);
            #endregion

            // The PIR input is added and then named through index 0, so it has to be the first
            // input.
            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Dupline,
                OptionFamilies.Signal_SimpleDuplineFastIO)
                );
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_mov";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_mov";

            // The output passes (5, 1) to the factory and is named before it is added to the
            // output list.
            Signal tempsignal = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led,
                OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1) as Signal;
            tempsignal.Relationship = "out_1";
            tempsignal.SystemName = "out_1";

            ProvidedSignals[SignalDirections.Output].Add(tempsignal);

            #region properties
            // Clears Properties last, removing anything added earlier in initialisation.
            Properties.Clear();
            #endregion
        }

        #endregion

        #region Signals raccourcis

        /// <summary>
        /// Both shortcuts depend on OnInit having added the signals. They return null if an entry
        /// is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Pir { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        #endregion
    }
}
