/*
 * Describes a decentral-unit module on the simple Dupline network with eight inputs on hardware
 * channels 1 to 8 and no outputs. GetNewInstance restores by Uid when present and sets the
 * location. OnInit runs the base setup and sets a bus load of 1.5 and 5.5. It builds one setup
 * object listing two possible input modalities and passes it to all eight GetSignal calls. It then
 * names each input by reading back its slot and clears the property set.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBDBINCON8 : SimpleDuplineBase
    {
        public PNBDBINCON8()
            : base("BDB_INCON8"
                  , ElementFamilies.Module__DecentralUnits
                  , NetworkFamilies.SimpleDupline)
        { }

        public PNBDBINCON8(int idToRestore)
            : base("BDB_INCON8"
                  , ElementFamilies.Module__DecentralUnits
                  , idToRestore
                  , NetworkFamilies.SimpleDupline)
        { }

        #region STATIC FUNCTIONS: instance creator

        /// <summary>
        /// A non-null Uid means an existing element is being restored with that id; a null one
        /// creates a new element. The location from instParam is then applied.
        /// </summary>
        public static PNBDBINCON8 GetNewInstance(InstanceParameter instParam)
        {
            PNBDBINCON8 rv = null;

            if (instParam.Uid != null)
                rv = new PNBDBINCON8(instParam.Uid.Value);
            else
                rv = new PNBDBINCON8();

            rv.CurrentLocation = instParam.Location;

            return rv;
        }

        #endregion

        #region INIT

        protected override void OnInit()
        {
            // The base initialisation runs first, so the Properties.Clear at the end removes
            // whatever it put in place.
            base.OnInit();

            //load
            BusLoad = new BusLoad(1.5, 5.5);

            //signals - makes input
            FactorySignal.SignalSetupInfo sigInfo = new FactorySignal.SignalSetupInfo();
            sigInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton
                                                                                    , OptionFamilies.Signal_SimpleDuplineFastIO
                                                                                    , OptionFamilies.Signal_LongTwoClickActivation));
            sigInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch
                                                                                    , OptionFamilies.Signal_SimpleDuplineFastIO));

            // The same sigInfo object is passed to all eight calls, and the hardware channel
            // equals the last argument each time, from 1 to 8.
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , sigInfo
                                             , 1
                                             , 1
));//hw channel = 1, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , sigInfo
                                             , 2
                                             , 2
));//hw channel = 2, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , sigInfo
                                             , 3
                                             , 3
));//hw channel = 3, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , sigInfo
                                             , 4
                                             , 4
));//hw channel = 4, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , sigInfo
                                             , 5
                                             , 5
));//hw channel = 5, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , sigInfo
                                             , 6
                                             , 6
));//hw channel = 6, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , sigInfo
                                             , 7
                                             , 7
));//hw channel = 7, 
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , sigInfo
                                             , 8
                                             , 8
));//hw channel = 8, 

            // The naming reads slots 0 to 7 back after all eight Add calls. Slot n holds the input
            // on channel n+1, so in_1 lands on channel 1 and in_8 on channel 8.
            Signal _s_in_1 = this.ProvidedSignals[SignalDirections.Input][0] as Signal;
            _s_in_1.Relationship = "in_1";
            _s_in_1.SystemName = "in_1";
            Signal _s_in_2 = this.ProvidedSignals[SignalDirections.Input][1] as Signal;
            _s_in_2.Relationship = "in_2";
            _s_in_2.SystemName = "in_2";
            Signal _s_in_3 = this.ProvidedSignals[SignalDirections.Input][2] as Signal;
            _s_in_3.Relationship = "in_3";
            _s_in_3.SystemName = "in_3";
            Signal _s_in_4 = this.ProvidedSignals[SignalDirections.Input][3] as Signal;
            _s_in_4.Relationship = "in_4";
            _s_in_4.SystemName = "in_4";
            Signal _s_in_5 = this.ProvidedSignals[SignalDirections.Input][4] as Signal;
            _s_in_5.Relationship = "in_5";
            _s_in_5.SystemName = "in_5";
            Signal _s_in_6 = this.ProvidedSignals[SignalDirections.Input][5] as Signal;
            _s_in_6.Relationship = "in_6";
            _s_in_6.SystemName = "in_6";
            Signal _s_in_7 = this.ProvidedSignals[SignalDirections.Input][6] as Signal;
            _s_in_7.Relationship = "in_7";
            _s_in_7.SystemName = "in_7";
            Signal _s_in_8 = this.ProvidedSignals[SignalDirections.Input][7] as Signal;
            _s_in_8.Relationship = "in_8";
            _s_in_8.SystemName = "in_8";

            //properties - NONE

            //remove not allowed properties
            this.Properties.Clear();
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// The getters use the same positional slots as the naming above, so reordering the Add
        /// calls changes which channel each getter returns. The as cast gives null for a slot that
        /// is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return (this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal); } }
        public ModuleSignal SignalInput2 { get { return (this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal); } }
        public ModuleSignal SignalInput3 { get { return (this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal); } }
        public ModuleSignal SignalInput4 { get { return (this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal); } }
        public ModuleSignal SignalInput5 { get { return (this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal); } }
        public ModuleSignal SignalInput6 { get { return (this.ProvidedSignals[SignalDirections.Input][5] as ModuleSignal); } }
        public ModuleSignal SignalInput7 { get { return (this.ProvidedSignals[SignalDirections.Input][6] as ModuleSignal); } }
        public ModuleSignal SignalInput8 { get { return (this.ProvidedSignals[SignalDirections.Input][7] as ModuleSignal); } }

        #endregion
    }
}
