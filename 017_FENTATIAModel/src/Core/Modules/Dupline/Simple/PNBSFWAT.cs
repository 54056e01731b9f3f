/*
 * Defines the Simple Dupline water-detector module type "BSF_WAT", which has a water-alarm input
 * and a second alarm input. GetNewInstance creates or restores the element from Uid and then sets
 * its location. OnInit runs the base setup, sets the bus load, adds the two inputs in order, and
 * clears Properties.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBSFWAT : SimpleDuplineBase
    {
        #region Constructor

        public PNBSFWAT() : base("BSF_WAT", ElementFamilies.Module__WaterDetector, NetworkFamilies.SimpleDupline) { }
        public PNBSFWAT(int idToRestore) : base("BSF_WAT", ElementFamilies.Module__WaterDetector, idToRestore, NetworkFamilies.SimpleDupline) { }
        #endregion

        #region Functions

        /// <summary>
        /// A non-null Uid is cast to int for the restoring constructor. Location is copied after
        /// construction in both cases.
        /// </summary>
        public static PNBSFWAT GetNewInstance(InstanceParameter instParam)
        {
            PNBSFWAT newInstance = null;
            if (instParam.Uid != null)
            {
                newInstance = new PNBSFWAT((int)instParam.Uid);
            }
            else
            {
                newInstance = new PNBSFWAT();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        #endregion

        #region methods

        protected override void OnInit()
        {
            base.OnInit();

            #region Bus Load
            // Set after base.OnInit, so this pair takes the place of any bus load the base
            // assigned.
            BusLoad = new BusLoad(1.5, 5.5);
            #endregion

            // The first input is named before it is added. The factory call passes no trailing
            // integers.
            Signal tempSignal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm_Water,
                OptionFamilies.Signal_SimpleDuplineFastIO) as Signal;

            tempSignal.Relationship = "in_1";
            tempSignal.SystemName = "in_1";

            ProvidedSignals[SignalDirections.Input].Add(tempSignal);

            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm,
                OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1)
                );

            // Named through the SignalInput2 shortcut, which works only because the add above has
            // just put the entry at index 1.
            SignalInput2.Relationship = "in_2";
            SignalInput2.SystemName = "in_2";

            #region properties
            // Clears Properties at the end of initialisation.
            Properties.Clear();
            #endregion
        }

        #endregion

        #region Signals raccourcis

        /// <summary>
        /// Reads by position, so it returns the correct signals only after OnInit has added both
        /// inputs.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        #endregion
    }
}
