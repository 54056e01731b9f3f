/*
 * Describes a light-switch module on the simple Dupline network with four push-button inputs and
 * four LED outputs. GetNewInstance restores by id when one is given and then sets the location.
 * OnInit first runs the base initialisation, then sets the bus load and adds the four inputs. It
 * names the inputs through the positional getters, then does the same for the four outputs, and
 * ends by clearing the property set. Because names are assigned through the getters, each group
 * must be fully added before it is named.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNB5XLS4 : SimpleDuplineBase
    {
        /// <summary>
        /// A new element takes its id from the base; only the type string, family and network are
        /// passed.
        /// </summary>
        public PNB5XLS4()
            : base("B5X_LS4"
                  , ElementFamilies.Module__LightSwitch
                  , NetworkFamilies.SimpleDupline)
        { }

        /// <summary>
        /// The restoring constructor hands idToRestore to the base so the element keeps the id it
        /// was saved with.
        /// </summary>
        public PNB5XLS4(int idToRestore)
            : base("B5X_LS4"
                  , ElementFamilies.Module__LightSwitch
                  , idToRestore
                  , NetworkFamilies.SimpleDupline)
        { }

        #region STATIC FUNCTIONS: instance creator

        /// <summary>
        /// Uid with a value selects the restoring constructor, a null Uid a fresh one; the location
        /// from instParam is then set either way.
        /// </summary>
        public static PNB5XLS4 GetNewInstance(InstanceParameter instParam)
        {
            PNB5XLS4 rv = null;

            if (instParam.Uid != null)
                rv = new PNB5XLS4(instParam.Uid.Value);
            else
                rv = new PNB5XLS4();

            rv.CurrentLocation = instParam.Location;

            return rv;
        }

        #endregion

        #region INIT

        protected override void OnInit()
        {
            // The base setup comes first, so clearing Properties at the end removes anything the
            // base added.
            base.OnInit();

            //load
            BusLoad = new BusLoad(3.5, 5.5);

            //signals - makes input
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , SignalModalities.In_Real_Digital_PushButton
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , OptionFamilies.Signal_LongTwoClickActivation
                                             , 1
                                             , 1));//hw channel = 1, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , SignalModalities.In_Real_Digital_PushButton
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , OptionFamilies.Signal_LongTwoClickActivation
                                             , 2
                                             , 2));//hw channel = 2, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , SignalModalities.In_Real_Digital_PushButton
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , OptionFamilies.Signal_LongTwoClickActivation
                                             , 3
                                             , 3));//hw channel = 3, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , SignalModalities.In_Real_Digital_PushButton
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , OptionFamilies.Signal_LongTwoClickActivation
                                             , 4
                                             , 4));//hw channel = 4, 

            // The names are set through the getters, which index the input list by position. This
            // only works after all four Add calls; done earlier, a getter would index a slot that
            // does not exist yet.
            this.SignalInput1.Relationship = "in_1";
            this.SignalInput1.SystemName = "in_1";
            this.SignalInput2.Relationship = "in_2";
            this.SignalInput2.SystemName = "in_2";
            this.SignalInput3.Relationship = "in_3";
            this.SignalInput3.SystemName = "in_3";
            this.SignalInput4.Relationship = "in_4";
            this.SignalInput4.SystemName = "in_4";

            //signals - makes output
            this.ProvidedSignals[SignalDirections.Output]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Output
                                             , SignalModalities.Out_Real_Digital_Led
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , 5
                                             , 1));//hw channel = 5, 
            this.ProvidedSignals[SignalDirections.Output]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Output
                                             , SignalModalities.Out_Real_Digital_Led
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , 6
                                             , 2));//hw channel = 6, 
            this.ProvidedSignals[SignalDirections.Output]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Output
                                             , SignalModalities.Out_Real_Digital_Led
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , 7
                                             , 3));//hw channel = 7, 
            this.ProvidedSignals[SignalDirections.Output]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Output
                                             , SignalModalities.Out_Real_Digital_Led
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , 8
                                             , 4));//hw channel = 8, 

            // As with the inputs, the outputs are named only after all four are in the list, since
            // SignalOutput1 to SignalOutput4 read slots 0 to 3.
            this.SignalOutput1.Relationship = "out_1";
            this.SignalOutput1.SystemName = "out_1";
            this.SignalOutput2.Relationship = "out_2";
            this.SignalOutput2.SystemName = "out_2";
            this.SignalOutput3.Relationship = "out_3";
            this.SignalOutput3.SystemName = "out_3";
            this.SignalOutput4.Relationship = "out_4";
            this.SignalOutput4.SystemName = "out_4";

            //properties - NONE

            //remove not allowed properties
            this.Properties.Clear();
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Slots 0 to 3 of the input list hold the inputs on channels 1 to 4, in the order they
        /// were added. The as cast gives null for a slot that is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return (this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal); } }
        public ModuleSignal SignalInput2 { get { return (this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal); } }
        public ModuleSignal SignalInput3 { get { return (this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal); } }
        public ModuleSignal SignalInput4 { get { return (this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal); } }

        /// <summary>
        /// Output slots 0 to 3 map to hardware channels 5 to 8, so SignalOutput3 is the LED on
        /// channel 7.
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return (this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal); } }
        public ModuleSignal SignalOutput2 { get { return (this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal); } }
        public ModuleSignal SignalOutput3 { get { return (this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal); } }
        public ModuleSignal SignalOutput4 { get { return (this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal); } }

        #endregion
    }
}
