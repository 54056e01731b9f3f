using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// BSD_PIR90A unit
    /// </summary>
    class PNBSDPIR90A : SimpleDuplineBase
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        public PNBSDPIR90A() : base("BSD_PIR90A", ElementFamilies.Module__MotionDetector, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Restore an existing instance
        /// </summary>
        /// <param name="idToRestore">The id of the used instance</param>
        public PNBSDPIR90A(int idToRestore) : base("BSD_PIR90A", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Create new instance using the instance parameter
        /// This is neccessary for each module class
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNBSDPIR90A GetNewInstance(InstanceParameter instParam)
        {
            // The null start is always replaced, since one of the two branches below always runs.
            PNBSDPIR90A newElement = null;

            // A Uid means the element is being restored and keeps its stored id; without one a new
            // element is created.
            if (instParam.Uid != null)
            {
                newElement = new PNBSDPIR90A(instParam.Uid.Value);
            }
            else
            {
                newElement = new PNBSDPIR90A();
            }

            // The location is set after construction for both branches, so restored and new
            // elements are placed the same way.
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

            // The bus load is fixed per device type; this one uses 3.5 and 5.5, while the input
            // units use 1.5 and 5.5.
            BusLoad = new BusLoad(3.5, 5.5);

            // --- Provided signal input :
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Dupline, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1));

            // --- Set parameters :
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_mov";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "pir_mov";

            // The add order fixes the list index, so the alarm input must be added second to stay
            // at index 1, which SignalInput2Alarm reads.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1));

            // --- Set parameters :
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "pir_al";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "pir_al";

            // --- Provided signal output :
            Signal sigOut_1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1) as Signal;

            // --- Set parameters : 
            sigOut_1.Relationship = "out_1";
            sigOut_1.SystemName = "out_1";

            // The output is set up before it is added; it is the only output, so it sits at index
            // 0.
            ProvidedSignals[SignalDirections.Output].Add(sigOut_1);

            // Clear all defined default parameter names
            Properties.Clear();
        }

        #region Direct Signal Access

        /// <summary>
        /// Signal entry 1
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                // The index matches the add order in OnInit; if the cast fails, the property
                // returns null instead of throwing.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal entry 2
        /// </summary>
        public ModuleSignal SignalInput2Alarm
        {
            get
            {
                // This reads index 1 and throws if OnInit has not added the second input yet.
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal output 1
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                // This reads output index 0, the LED signal built with the values 5 and 1.
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        #endregion
    }
}
