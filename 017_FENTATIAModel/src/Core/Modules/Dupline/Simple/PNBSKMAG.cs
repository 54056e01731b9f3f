/*
 * Defines the Simple Dupline alarm-product module type "BSK_MAG", which has a single switch input.
 * GetNewInstance restores the id when Uid is given and sets the location. OnInit runs the base
 * setup, sets the bus load, adds and names the one input, and clears Properties.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBSKMAG : SimpleDuplineBase
    {
        #region Constructor

        public PNBSKMAG() : base("BSK_MAG", ElementFamilies.Module__AlarmProduct, NetworkFamilies.SimpleDupline) { }
        public PNBSKMAG(int idToRestore) : base("BSK_MAG", ElementFamilies.Module__AlarmProduct, idToRestore, NetworkFamilies.SimpleDupline) { }
        #endregion

        #region Functions

        /// <summary>
        /// Uses the restoring constructor only when Uid has a value. Location is assigned
        /// afterwards.
        /// </summary>
        public static PNBSKMAG GetNewInstance(InstanceParameter instParam)
        {
            PNBSKMAG newInstance = null;
            if (instParam.Uid != null)
            {
                newInstance = new PNBSKMAG((int)instParam.Uid);
            }
            else
            {
                newInstance = new PNBSKMAG();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        #endregion

        #region methods

        protected override void OnInit()
        {
            // Runs first, so the bus load set below comes after any value from the base.
            base.OnInit();

            #region Bus Load
            BusLoad = new BusLoad(1.5, 5.5);
            #endregion

            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Switch,
                OptionFamilies.Signal_SimpleDuplineFastIO)
                );

            // The input is read back from index 0 after adding, so it must remain the first input.
            Signal tempSignal = ProvidedSignals[SignalDirections.Input][0] as Signal;

            tempSignal.Relationship = "in_1";
            tempSignal.SystemName = "in_1";

            #region properties
            // Empties Properties as the final step.
            Properties.Clear();
            #endregion
        }

        #endregion

        #region Signals raccourcis

        /// <summary>
        /// Valid only after OnInit has added the input. The as cast gives null if the entry is not
        /// a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        #endregion
    }
}
