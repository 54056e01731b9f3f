/*
 * Defines the Simple Dupline light-switch module type "BEW_LS3", which has three push-button
 * inputs and three LED outputs. GetNewInstance builds an instance, reusing a stored id when one is
 * given, and then sets its location. OnInit first runs the base initialisation. It then sets the
 * bus load, fills the input and output signal lists in a fixed order, names each signal, and
 * empties Properties. The shortcut properties read those lists by position, so they rely on that
 * order.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBEWLS3 : SimpleDuplineBase
    {
        #region Constructor

        /// <summary>
        /// Both constructors pass the same type name and families to the base. The second also
        /// passes an id, so a restored element keeps its identity.
        /// </summary>
        public PNBEWLS3() : base("BEW_LS3", ElementFamilies.Module__LightSwitch, NetworkFamilies.SimpleDupline) { }
        public PNBEWLS3(int idToRestore) : base("BEW_LS3", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SimpleDupline) { }
        #endregion

        #region Signals raccourcis

        /// <summary>
        /// Each shortcut reads by index, so it works only after OnInit has added at least that many
        /// inputs. The as cast gives null if the stored element is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }

        /// <summary>
        /// Outputs follow the same positional rule as inputs: index 0 is the first output added in
        /// OnInit.
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalOutput2 { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }
        public ModuleSignal SignalOutput3 { get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }
        #endregion

        #region Functions

        /// <summary>
        /// A null Uid means a fresh element and a non-null Uid means a restore. In both cases
        /// Location is copied only after construction.
        /// </summary>
        public static PNBEWLS3 GetNewInstance(InstanceParameter instParam)
        {
            PNBEWLS3 newInstance = null;
            if (instParam.Uid != null)
            {
                newInstance = new PNBEWLS3((int)instParam.Uid);
            }
            else
            {
                newInstance = new PNBEWLS3();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        #endregion

        #region methods

        protected override void OnInit()
        {
            // The base runs first, so the bus load and signals set below come after, and take the
            // place of, anything the base sets.
            base.OnInit();

            #region Bus Load
            BusLoad = new BusLoad(3.0, 5.5);
            #endregion

            #region Création des Inputs

            // The first input uses the factory overload without the two trailing integers. Inputs
            // 2 and 3 pass the pairs (2, 2) and (3, 3).
            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton,
                OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation)
                );

            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton,
                OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 2, 2)
                );

            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton,
                OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 3, 3)
                );

            // Names are set only after all three adds, because the shortcuts need the entries to
            // exist. Relationship and SystemName always get the same value.
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";

            SignalInput2.Relationship = "in_2";
            SignalInput2.SystemName = "in_2";

            SignalInput3.Relationship = "in_3";
            SignalInput3.SystemName = "in_3";
            #endregion

            #region Création des Secteurs
            // The outputs pass the pairs (5, 1), (6, 2) and (7, 3). The second number matches the
            // output's position in the list.
            ProvidedSignals[SignalDirections.Output].Add(
                FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led,
                OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1)
                );

            ProvidedSignals[SignalDirections.Output].Add(
                FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led,
                OptionFamilies.Signal_SimpleDuplineFastIO, 6, 2)
                );

            ProvidedSignals[SignalDirections.Output].Add(
                FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led,
                OptionFamilies.Signal_SimpleDuplineFastIO, 7, 3)
                );

            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            SignalOutput3.Relationship = "out_3";
            SignalOutput3.SystemName = "out_3";

            #endregion

            #region properties
            // Runs last and empties Properties, including anything the base initialisation may
            // have put there.
            Properties.Clear();
            #endregion
        }

        #endregion
    }
}
