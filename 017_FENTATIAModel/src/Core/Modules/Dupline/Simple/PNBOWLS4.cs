/*
 * Models the BOW_LS4 module as a simple Dupline element in the light-switch family. GetNewInstance
 * picks the restoring or the fresh constructor from the optional Uid, then sets the location.
 * OnInit runs the base setup first, then sets the bus load, adds four push-button inputs and then
 * four LED outputs, and names each group right after it is added. OnInit names the signals through
 * the eight accessor properties, which read by list position, so the Add calls must come before
 * those assignments.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// BOW_LS4 unit
    /// </summary>
    class PNBOWLS4 : SimpleDuplineBase
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        public PNBOWLS4() : base("BOW_LS4", ElementFamilies.Module__LightSwitch, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Restore an existing instance
        /// </summary>
        /// <param name="idToRestore">The id of the used instance</param>
        public PNBOWLS4(int idToRestore) : base("BOW_LS4", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Create new instance using the instance parameter
        /// This is neccessary for each module class
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNBOWLS4 GetNewInstance(InstanceParameter instParam)
        {
            // Only a placeholder: both branches assign it before it is returned.
            PNBOWLS4 newElement = null;

            // A Uid value restores an element under that id; no value builds a new one through the
            // constructor without an id.
            if (instParam.Uid != null)
            {
                newElement = new PNBOWLS4(instParam.Uid.Value);
            }
            else
            {
                newElement = new PNBOWLS4();
            }

            // Applied after either constructor, so both paths carry the caller's location.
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

            // Set after base.OnInit, so it replaces any bus load the base setup assigned.
            BusLoad = new BusLoad(3.5, 5.5);

            // --- Provided signal input :
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
            // Each input is built directly from one push-button modality with the fast IO and long
            // two-click activation option families. The trailing integers rise together from 1,1
            // to 4,4.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 2, 2));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 3, 3));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 4, 4));

            // --- Set parameters : 
            SignalInput1.Relationship = "in_1";
            // SignalInput1 re-reads input index 0 on each call, so these assignments work only
            // because the four Adds above have already run. Because of the as ModuleSignal cast, a
            // stored signal that is not a ModuleSignal would turn this into a null dereference.
            SignalInput1.SystemName = "in_1";

            // --- Set parameters : 
            SignalInput2.Relationship = "in_2";
            SignalInput2.SystemName = "in_2";

            // --- Set parameters : 
            SignalInput3.Relationship = "in_3";
            SignalInput3.SystemName = "in_3";

            // --- Set parameters : 
            SignalInput4.Relationship = "in_4";
            // This is the last input, at index 3. Outputs are indexed from 0 in their own
            // direction, as the SignalOutput accessors show, so adding them after the inputs does
            // not shift any input index.
            SignalInput4.SystemName = "in_4";

            // --- Provided signal output :
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1));
            // Outputs use first integers 5 to 8 while the second runs 1 to 4; the first output,
            // with 5,1, is added just above.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 6, 2));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 7, 3));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 8, 4));

            // --- Set parameters : 
            SignalOutput1.Relationship = "out_1";
            // As with the inputs, output names are set through the accessors, so this needs the
            // four output Adds above.
            SignalOutput1.SystemName = "out_1";

            // --- Set parameters : 
            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            // --- Set parameters : 
            SignalOutput3.Relationship = "out_3";
            SignalOutput3.SystemName = "out_3";

            // --- Set parameters : 
            SignalOutput4.Relationship = "out_4";
            // Index 3, the fourth output, named out_4.
            SignalOutput4.SystemName = "out_4";

            // Clear all defined default parameter names
            Properties.Clear();
        }

        #region Direct Signal Access

        /// <summary>
        /// Signal input 1
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            {
                // Reads input index 0 on every call rather than caching it, and returns null if
                // the stored signal is not a ModuleSignal.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal input 2
        /// </summary>
        public ModuleSignal SignalInput2
        {
            get
            {
                // Input index 1, named in_2 in OnInit.
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal input 3
        /// </summary>
        public ModuleSignal SignalInput3
        {
            get
            {
                // Input index 2, named in_3.
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal input 4
        /// </summary>
        public ModuleSignal SignalInput4
        {
            get
            {
                // Input index 3, named in_4.
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal output 1
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                // Output index 0, counted separately from the inputs, named out_1.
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
                // Output index 1, named out_2.
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal output 3
        /// </summary>
        public ModuleSignal SignalOutput3
        {
            get
            {
                // Output index 2, named out_3.
                return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal output 4
        /// </summary>
        public ModuleSignal SignalOutput4
        {
            get
            {
                // Output index 3, named out_4.
                return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
            }
        }
        #endregion
    }
}
