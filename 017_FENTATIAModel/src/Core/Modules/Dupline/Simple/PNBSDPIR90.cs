/*
 * Defines the Simple Dupline motion-detector module type "BSD_PIR90", which has a PIR input, an
 * alarm input and one LED output. GetNewInstance picks the restoring or the fresh constructor from
 * Uid and then sets the location. OnInit runs the base setup and sets the bus load. It then
 * appends the PIR input at index 0 and the alarm input at index 1, each named right after it is
 * added, and adds a named output. Finally it clears Properties. The shortcuts read these
 * positions.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBSDPIR90 : SimpleDuplineBase
    {
        #region Constructor

        /// <summary>
        /// The second constructor passes idToRestore to the base so a saved element keeps its id.
        /// </summary>
        public PNBSDPIR90() : base("BSD_PIR90", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline) { }
        public PNBSDPIR90(int idToRestore) : base("BSD_PIR90", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline) { }
        #endregion

        #region Functions

        /// <summary>
        /// The Uid check decides whether an existing id is reused. Location is assigned afterwards
        /// in both branches.
        /// </summary>
        public static PNBSDPIR90 GetNewInstance(InstanceParameter instParam)
        {
            PNBSDPIR90 newInstance = null;
            if (instParam.Uid != null)
            {
                newInstance = new PNBSDPIR90((int)instParam.Uid);
            }
            else
            {
                newInstance = new PNBSDPIR90();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        #endregion

        #region methods

        protected override void OnInit()
        {
            // Runs before the module's own setup, so the bus load and signals below are applied
            // after whatever the base sets.
            base.OnInit();

            #region Bus Load
            BusLoad = new BusLoad(3.5, 5.5);
            #endregion

            // The PIR input must be added first, because the naming lines that follow read index
            // 0.
            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Dupline,
                OptionFamilies.Signal_SimpleDuplineFastIO)
                );
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_mov";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_mov";


            // The alarm input passes (3, 1) and lands at index 1. The naming lines after it rely
            // on that position.
            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm,
                OptionFamilies.Signal_SimpleDuplineFastIO, 3, 1)
                );
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "pir_al";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "pir_al";

            // The output passes (2, 1) and is named before being appended to the output list.
            Signal tempsignal = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led,
                OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1) as Signal;
            tempsignal.Relationship = "out_1";
            tempsignal.SystemName = "out_1";

            ProvidedSignals[SignalDirections.Output].Add(tempsignal);

            #region properties
            // Empties Properties as the last step of initialisation.
            Properties.Clear();
            #endregion
        }

        #endregion

        #region Signals raccourcis

        /// <summary>
        /// The indices match the add order in OnInit: PIR at 0 and alarm at 1. A non-ModuleSignal
        /// entry yields null.
        /// </summary>
        public ModuleSignal SignalInput1Pir { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Alarm { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        #endregion
    }
}
