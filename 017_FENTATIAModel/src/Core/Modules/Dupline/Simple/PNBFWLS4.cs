/*
 * Describes a light-switch module on the simple Dupline network with four push-button inputs on
 * channels 1 to 4 and four LED outputs on channels 5 to 8. Apart from the type string passed to
 * the base, its construction and OnInit match the B5X_LS4 module. GetNewInstance restores by Uid
 * when present and sets the location. OnInit runs the base setup, sets the bus load, and adds then
 * names the inputs and then the outputs. It finishes by clearing the property set.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBFWLS4 : SimpleDuplineBase
    {
        /// <summary>
        /// The fresh constructor leaves id assignment to the base and passes the type string, the
        /// light-switch family and the network.
        /// </summary>
        public PNBFWLS4()
            : base("BFW_LS4"
                  , ElementFamilies.Module__LightSwitch
                  , NetworkFamilies.SimpleDupline)
        { }

        /// <summary>
        /// The restoring constructor forwards idToRestore so the element keeps the id it had when
        /// saved.
        /// </summary>
        public PNBFWLS4(int idToRestore)
            : base("BFW_LS4"
                  , ElementFamilies.Module__LightSwitch
                  , idToRestore
                  , NetworkFamilies.SimpleDupline)
        { }

        #region STATIC FUNCTIONS: instance creator

        /// <summary>
        /// instParam.Uid decides the path: with a value the element is restored under that id,
        /// without one a new element is created; the location is set afterwards.
        /// </summary>
        public static PNBFWLS4 GetNewInstance(InstanceParameter instParam)
        {
            PNBFWLS4 rv = null;

            if (instParam.Uid != null)
                rv = new PNBFWLS4(instParam.Uid.Value);
            else
                rv = new PNBFWLS4();

            rv.CurrentLocation = instParam.Location;

            return rv;
        }

        #endregion

        #region INIT

        protected override void OnInit()
        {
            // The base setup must come first here, since the clear at the end of this method is
            // what leaves the module without properties.
            base.OnInit();

            //load
            BusLoad = new BusLoad(3.5, 5.5);

            //signals - makes input
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             ,SignalDirections.Input
                                             ,SignalModalities.In_Real_Digital_PushButton
                                             ,OptionFamilies.Signal_SimpleDuplineFastIO
                                             ,OptionFamilies.Signal_LongTwoClickActivation
                                             ,1
                                             ,1));//hw channel = 1, 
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

            // The getters index by position, so the inputs can only be named once all four Add
            // calls have filled slots 0 to 3.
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

            // The outputs are named through SignalOutput1 to SignalOutput4 after all four are
            // added, for the same positional reason as the inputs.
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
        /// Input slots 0 to 3 correspond to hardware channels 1 to 4 in the order they were added;
        /// a slot that is not a ModuleSignal yields null.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return (this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal); } }
        public ModuleSignal SignalInput2 { get { return (this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal); } }
        public ModuleSignal SignalInput3 { get { return (this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal); } }
        public ModuleSignal SignalInput4 { get { return (this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal); } }

        /// <summary>
        /// Output slots 0 to 3 correspond to hardware channels 5 to 8, so SignalOutput1 is channel
        /// 5.
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return (this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal); } }
        public ModuleSignal SignalOutput2 { get { return (this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal); } }
        public ModuleSignal SignalOutput3 { get { return (this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal); } }
        public ModuleSignal SignalOutput4 { get { return (this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal); } }
        
        #endregion
    }
}
