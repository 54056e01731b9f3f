/*
 * Models the BPC_INCON2A module as a simple Dupline element in the decentral-units family.
 * GetNewInstance chooses the restoring or the fresh constructor from the optional Uid and then
 * sets the location. OnInit runs the base setup first, then sets the bus load, adds two inputs
 * from one shared two-entry setup list and names them. It then adds three LED outputs one at a
 * time, naming each by index right after its Add. Five accessor properties return those signals by
 * position, so the Add order decides what each one returns.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// BPC_INCON2A unit
    /// </summary>
    class PNBPCINCON2A : SimpleDuplineBase
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        public PNBPCINCON2A() : base("BPC_INCON2A", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Restore an existing instance
        /// </summary>
        /// <param name="idToRestore">The id of the used instance</param>
        public PNBPCINCON2A(int idToRestore) : base("BPC_INCON2A", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Create new instance using the instance parameter
        /// This is neccessary for each module class
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNBPCINCON2A GetNewInstance(InstanceParameter instParam)
        {
            // Placeholder; every path below assigns it before the return.
            PNBPCINCON2A newElement = null;

            // A Uid value restores the element under that id; no value uses the constructor that
            // takes no id.
            if (instParam.Uid != null)
            {
                newElement = new PNBPCINCON2A(instParam.Uid.Value);
            }
            else
            {
                newElement = new PNBPCINCON2A();
            }

            // Location is applied after construction on both paths.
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

            // Set after base.OnInit, so this replaces any bus load set there.
            BusLoad = new BusLoad(1.5, 5.5);

            // Built once and passed to both input GetSignal calls, so both inputs share these two
            // entries.
            FactorySignal.SignalSetupInfo inParam = new FactorySignal.SignalSetupInfo();
            // Push-button entry carrying the fast IO and long two-click activation option
            // families.
            inParam.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation));
            // Switch entry carrying the fast IO option family only.
            inParam.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_SimpleDuplineFastIO));

            // --- Provided signal input :
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, inParam, 1, 1));
            // Input 2 uses integers 2,2. Both inputs must exist before the index 0 and index 1
            // naming below.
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

            // The second output, with 6,2, must be added before index 1 is named just below; the
            // first output used 5,1.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 6, 2));

            // --- Set parameters : 
            (ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "out_2";

            // The third output uses 7,3, continuing the pattern. It lands at index 2, which the
            // naming below and SignalOutput3 rely on.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 7, 3));

            // --- Set parameters : 
            (ProvidedSignals[SignalDirections.Output][2] as Signal).Relationship = "out_3";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).SystemName = "out_3";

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
                // Re-reads input index 0 on each call; the as cast gives null if the stored signal
                // is not a ModuleSignal.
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
                // Output index 0, numbered separately from the inputs, named out_1.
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
                // Output index 2, the last one OnInit adds, named out_3.
                return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
            }
        }

        #endregion
    }
}
