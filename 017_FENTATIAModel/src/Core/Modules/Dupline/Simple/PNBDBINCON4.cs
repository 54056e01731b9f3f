/*
 * Models the BDB_INCON4 module as a simple Dupline element in the decentral-units family.
 * GetNewInstance picks the restoring or the fresh constructor from the optional Uid and then sets
 * the location. OnInit runs the base setup first, then sets the bus load and adds four input
 * signals, all built from one shared two-entry setup list. The SignalInput1 to SignalInput4
 * properties read those signals back by list position, so the order of the Add calls decides which
 * signal each property returns.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// BDB_INCON4 unit
    /// </summary>
    class PNBDBINCON4 : SimpleDuplineBase
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        public PNBDBINCON4() : base("BDB_INCON4", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Restore an existing instance
        /// </summary>
        /// <param name="idToRestore">The id of the used instance</param>
        public PNBDBINCON4(int idToRestore) : base("BDB_INCON4", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SimpleDupline) { }

        /// <summary>
        /// Create new instance using the instance parameter
        /// This is neccessary for each module class
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNBDBINCON4 GetNewInstance(InstanceParameter instParam)
        {
            // Both branches below assign this, so null is only a placeholder and is never
            // returned.
            PNBDBINCON4 newElement = null;

            // Uid is a nullable id. With a value, the restoring constructor reuses that id;
            // without one, the constructor that takes no id is used.
            if (instParam.Uid != null)
            {
                newElement = new PNBDBINCON4(instParam.Uid.Value);
            }
            else
            {
                newElement = new PNBDBINCON4();
            }

            // Set after either constructor, so restored and new elements both take their location
            // from instParam.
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

            // Assigned after base.OnInit, so this value replaces any bus load the base setup may
            // have set.
            BusLoad = new BusLoad(1.5, 5.5);

            // One setup object is built here and passed to all four GetSignal calls, so every
            // input receives the same two entries.
            FactorySignal.SignalSetupInfo inParam = new FactorySignal.SignalSetupInfo();
            // First entry: the push-button modality with the fast IO and long two-click activation
            // option families.
            inParam.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation));
            // Second entry: the switch modality with the fast IO option family only.
            inParam.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_SimpleDuplineFastIO));

            // --- Provided signal input :
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, inParam, 1, 1));
            // The add order fixes list indexes 0 to 3, which the Relationship and SystemName
            // assignments and the accessors rely on. The two trailing integers rise together from
            // 1,1 to 4,4.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, inParam, 2, 2));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, inParam, 3, 3));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, inParam, 4, 4));

            // --- Set parameters :
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";

            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";

            (ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "in_3";
            (ProvidedSignals[SignalDirections.Input][2] as Signal).SystemName = "in_3";

            (ProvidedSignals[SignalDirections.Input][3] as Signal).Relationship = "in_4";
            (ProvidedSignals[SignalDirections.Input][3] as Signal).SystemName = "in_4";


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
                // Reads by position each time it is called. The as cast yields null if the stored
                // signal is not a ModuleSignal, and the read needs OnInit to have added this input
                // first.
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
                // Same pattern for index 1, the input named in_2.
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
                // Index 2, the input named in_3 in OnInit.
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
                // Index 3, the last input OnInit adds, named in_4.
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        #endregion
    }
}
