/*
 * Defines the Simple Dupline motion-detector module type "BSB_PIR90", which has one PIR input and
 * one LED output. GetNewInstance restores the id when one is given and sets the location. OnInit
 * runs the base setup, sets the bus load, adds and names the two signals, and clears Properties.
 * The shortcuts at the end read the signal lists by position.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBSBPIR90 : SimpleDuplineBase
    {
        #region Constructor

        /// <summary>
        /// The second constructor forwards idToRestore so a reloaded element keeps its id.
        /// </summary>
        public PNBSBPIR90() : base("BSB_PIR90", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline) { }
        public PNBSBPIR90(int idToRestore) : base("BSB_PIR90", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline) { }
        #endregion

        #region Functions

        /// <summary>
        /// A non-null Uid selects the restoring constructor. Location is set after construction
        /// either way.
        /// </summary>
        public static PNBSBPIR90 GetNewInstance(InstanceParameter instParam)
        {
            PNBSBPIR90 newInstance = null;
            if (instParam.Uid != null)
            {
                newInstance = new PNBSBPIR90((int)instParam.Uid);
            }
            else
            {
                newInstance = new PNBSBPIR90();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        #endregion

        #region methods

        protected override void OnInit()
        {
            // Runs before this module's own setup, so the bus load below comes after any value the
            // base sets.
            base.OnInit();

            #region Bus Load
            BusLoad = new BusLoad(3.5, 5.5);
            #endregion

            // The PIR input is added first and is then named through index 0. It must therefore
            // stay the first input.
            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Dupline,
                OptionFamilies.Signal_SimpleDuplineFastIO)
                );
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_mov";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_mov";

            // Unlike the input, the output is named before it is added. It passes (2, 1) to the
            // factory.
            Signal tempsignal = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led,
                OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1) as Signal;
            tempsignal.Relationship = "out_1";
            tempsignal.SystemName = "out_1";

            ProvidedSignals[SignalDirections.Output].Add(tempsignal);

            #region properties
            // Clears Properties last, dropping anything placed there earlier during
            // initialisation.
            Properties.Clear();
            #endregion
        }

        #endregion

        #region Signals raccourcis

        /// <summary>
        /// Both shortcuts are usable only after OnInit has run. They return null if the entry is
        /// not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Pir { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        #endregion
    }
}
