using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// B5X_PIR90 unit
    /// </summary>
    class PNB5XPIR90 : SimpleDuplineBase
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        public PNB5XPIR90() : base("B5X_PIR90", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Restore an existing instance
        /// </summary>
        /// <param name="idToRestore">The id of the used instance</param>
        public PNB5XPIR90(int idToRestore) : base("B5X_PIR90", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Create new instance using the instance parameter
        /// This is neccessary for each module class
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNB5XPIR90 GetNewInstance(InstanceParameter instParam)
        {
            // The null start is always replaced, since one of the two branches below always runs.
            PNB5XPIR90 newElement = null;

            // A Uid restores the element under its stored id; without one a new element is
            // created.
            if (instParam.Uid != null)
            {
                newElement = new PNB5XPIR90(instParam.Uid.Value);
            }
            else
            {
                newElement = new PNB5XPIR90();
            }

            // The location is set the same way for restored and new elements.
            newElement.CurrentLocation = instParam.Location;

            return newElement;
        }

        /// <summary>
        /// Initialize instance
        /// </summary>
        protected override void OnInit()
        {
            // --- Never delete this line
            base.OnInit();

            // This uses the same bus load as the other motion detector, 3.5 and 5.5.
            BusLoad = new BusLoad(3.5, 5.5);

            // --- Provided signal input :
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Dupline, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1));

            // --- Set parameters :
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_mov";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_mov";

            // --- Provided signal output :
            Signal sigOut_1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1) as Signal;

            // --- Set parameters : 
            sigOut_1.Relationship = "out_1";
            // Unlike the other motion detector, this one has no alarm input, so output indices
            // start right after its single input.
            sigOut_1.SystemName = "out_1";

            // Output 1 must be added before output 2 so it keeps index 0.
            ProvidedSignals[SignalDirections.Output].Add(sigOut_1);

            // --- Provided signal output :
            Signal sigOut_2 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 6, 2) as Signal;

            // --- Set parameters : 
            sigOut_2.Relationship = "out_2";
            // The second output uses the values 6 and 2, one step past output 1, which uses 5 and
            // 1.
            sigOut_2.SystemName = "out_2";

            // This lands at index 1, which SignalOutput2 reads.
            ProvidedSignals[SignalDirections.Output].Add(sigOut_2);

            // Clear all defined default parameter names
            Properties.Clear();
        }

        #region Direct Signal Access

        /// <summary>
        /// Signal input 1
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                // The list holds only one input, so index 0 is the only valid one.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal output 1
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal output 2
        /// </summary>
        public ModuleSignal SignalOutput2
        {
            get
            {
                // This throws if output 2 has not been added yet.
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }

        #endregion
    }
}
