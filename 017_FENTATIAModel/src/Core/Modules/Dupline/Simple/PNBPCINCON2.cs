/*
 * Models the BPC_INCON2 module as a simple Dupline element in the decentral-units family.
 * GetNewInstance selects the restoring or the fresh constructor from the optional Uid and then
 * sets the location. OnInit runs the base setup first, then sets the bus load and adds two inputs
 * built from one shared two-entry setup list, naming them by index. It then adds two LED outputs,
 * naming each right after its Add. The accessors return these four signals by list position.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// BPC_INCON2 unit
    /// </summary>
    class PNBPCINCON2 : SimpleDuplineBase
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        public PNBPCINCON2() : base("BPC_INCON2", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Restore an existing instance
        /// </summary>
        /// <param name="idToRestore">The id of the used instance</param>
        public PNBPCINCON2(int idToRestore) : base("BPC_INCON2", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Create new instance using the instance parameter
        /// This is neccessary for each module class
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNBPCINCON2 GetNewInstance(InstanceParameter instParam)
        {
            // Placeholder only; both branches replace it.
            PNBPCINCON2 newElement = null;

            // With a Uid value the element is restored under that id; otherwise the constructor
            // without an id builds a new one.
            if (instParam.Uid != null)
            {
                newElement = new PNBPCINCON2(instParam.Uid.Value);
            }
            else
            {
                newElement = new PNBPCINCON2();
            }

            // Set after either constructor, so both paths take the caller's location.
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

            // Placed after base.OnInit, so it overrides any bus load the base setup left.
            BusLoad = new BusLoad(1.5, 5.5);

            // Shared by both input GetSignal calls, so the two inputs get identical setup entries.
            FactorySignal.SignalSetupInfo inParam = new FactorySignal.SignalSetupInfo();
            // Push-button entry with the fast IO and long two-click activation option families.
            inParam.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation));
            // Switch entry with only the fast IO option family.
            inParam.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_SimpleDuplineFastIO));

            // --- Provided signal input :
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, inParam, 1, 1));
            // The second input uses integers 2,2, after the first at 1,1. Both must be added
            // before the index-based naming below.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, inParam, 2, 2));

            // --- Set parameters :
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";

            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";


            // --- Provided signal output :
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1));

            // --- Set parameters : 
            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";

            // Added only after output index 0 is named, and the naming of index 1 just below needs
            // this Add to have run. The first output used 5,1; this one uses 6,2.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 6, 2));

            // --- Set parameters : 
            (ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "out_2";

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
                // Re-reads input index 0 on each call; the as cast yields null if the stored
                // signal is not a ModuleSignal.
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
                // Input index 1, named in_2.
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
                // Output index 0, counted from 0 in the output list, named out_1.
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

        #endregion
    }
}
