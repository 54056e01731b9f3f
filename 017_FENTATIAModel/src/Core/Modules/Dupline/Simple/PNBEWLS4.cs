/*
 * Defines the Simple Dupline light-switch module type "BEW_LS4", which has four push-button inputs
 * and four LED outputs. GetNewInstance creates the instance, either with a restored id or a new
 * one, and then assigns its location. OnInit runs the base setup first. It then sets the bus load,
 * appends the four inputs and then the four outputs in a fixed order, gives each one matching
 * Relationship and SystemName values, and finally clears Properties. The shortcut properties index
 * straight into those lists, so adding, removing or reordering signals in OnInit changes what each
 * shortcut returns.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBEWLS4 : SimpleDuplineBase
    {
        #region Constructor

        /// <summary>
        /// The parameterless constructor lets the base assign an id. The other one passes
        /// idToRestore so a saved element keeps its identity.
        /// </summary>
        public PNBEWLS4() : base("BEW_LS4", ElementFamilies.Module__LightSwitch, NetworkFamilies.SimpleDupline) { }
        public PNBEWLS4(int idToRestore) : base("BEW_LS4", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SimpleDupline) { }
        #endregion

        #region Signals raccourcis

        /// <summary>
        /// These shortcuts read by position and are valid only after OnInit has added four inputs.
        /// The as cast returns null for an entry that is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput4 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// Index 0 to 3 correspond to the order in which OnInit adds the outputs.
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalOutput2 { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }
        public ModuleSignal SignalOutput3 { get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }
        public ModuleSignal SignalOutput4 { get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; } }
        #endregion

        #region Functions

        /// <summary>
        /// When Uid has a value it is cast to int and passed to the restoring constructor.
        /// Otherwise a new element is made. Location is copied afterwards in both cases.
        /// </summary>
        public static PNBEWLS4 GetNewInstance(InstanceParameter instParam)
        {
            PNBEWLS4 newInstance = null;
            if (instParam.Uid != null)
            {
                newInstance = new PNBEWLS4((int)instParam.Uid);
            }
            else
            {
                newInstance = new PNBEWLS4();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        #endregion

        #region methods

        protected override void OnInit()
        {
            // Called before this module's own setup, so the values assigned below come after
            // whatever the base sets.
            base.OnInit();

            #region Bus Load
            // Replaces any bus load set by the base with this module's pair of values.
            BusLoad = new BusLoad(3.5, 5.5);
            #endregion

            #region Création des Inputs

            // The first input is created without the trailing integers. The following inputs pass
            // (2, 2), (3, 3) and (4, 4), each pair matching the input's position.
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

            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton,
                OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 4, 4)
                );

            // All four adds must come before these lines because each shortcut reads an existing
            // list entry. The names run in_1 to in_4 in list order.
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";

            SignalInput2.Relationship = "in_2";
            SignalInput2.SystemName = "in_2";

            SignalInput3.Relationship = "in_3";
            SignalInput3.SystemName = "in_3";

            SignalInput4.Relationship = "in_4";
            SignalInput4.SystemName = "in_4";
            #endregion

            #region Création des Secteurs
            // The outputs pass (5, 1), (6, 2), (7, 3) and (8, 4). The second value of each pair is
            // the output's position in the list.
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

            ProvidedSignals[SignalDirections.Output].Add(
                FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led,
                OptionFamilies.Signal_SimpleDuplineFastIO, 8, 4)
                );

            // Output names run out_1 to out_4, following the same order as the adds above.
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            SignalOutput3.Relationship = "out_3";
            SignalOutput3.SystemName = "out_3";

            SignalOutput4.Relationship = "out_4";
            SignalOutput4.SystemName = "out_4";

            #endregion

            #region properties
            // Done last, so Properties ends empty no matter what the base initialisation added.
            Properties.Clear();
            #endregion
        }

        #endregion
    }
}
