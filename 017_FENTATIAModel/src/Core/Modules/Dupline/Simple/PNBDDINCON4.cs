/*
 * Models a Simple Dupline decentral-unit module with four selectable inputs and a single LED
 * output. GetNewInstance constructs it, restoring an id when one is given, and sets its location.
 * OnInit runs the base setup, sets a bus load of (2, 5.5), adds and names the five signals, and
 * clears Properties. The getters read the signal lists by fixed positions that match the Add
 * order.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;


namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{

    internal class PNBDDINCON4 : SimpleDuplineBase
    {

        public PNBDDINCON4()
            : base("BDD_INCON4", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SimpleDupline)
        {

        }


        public PNBDDINCON4(Int32 idToRestore)
            : base("BDD_INCON4", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SimpleDupline)
        {

        }


        /// <summary>
        /// A Uid with a value keeps that id. Without one, the parameterless constructor is used.
        /// CurrentLocation is always set after construction.
        /// </summary>
        public static PNBDDINCON4 GetNewInstance(InstanceParameter instParam)
        {

            PNBDDINCON4 retMod = null;


            if (instParam.Uid != null)
            {
                retMod = new PNBDDINCON4(instParam.Uid.Value);
            }
            else
            {
                retMod = new PNBDDINCON4();
            }

            retMod.CurrentLocation = instParam.Location;


            return retMod;

        }


        protected override void OnInit()
        {

            // The fixed indices used below assume the base adds nothing to the input or output
            // lists.
            base.OnInit();


            // BUS LOAD 
            this.BusLoad = new BusLoad(2, 5.5);


            // SEGNALI -->


            FactorySignal.SignalSetupInfo ssiFastInputs = new FactorySignal.SignalSetupInfo();
            // Each of the four inputs can be set up either as a push button with fast-IO and
            // long/two-click activation, or as a switch with fast-IO only.
            ssiFastInputs.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation));
            ssiFastInputs.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_SimpleDuplineFastIO));


            // Inputs take numbers 1 to 4 in both positions. They are stored at indices 0 to 3 in
            // this order.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssiFastInputs, 1, 1));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssiFastInputs, 2, 2));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssiFastInputs, 3, 3));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, ssiFastInputs, 4, 4));

            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";
            (ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "in_3";
            (ProvidedSignals[SignalDirections.Input][2] as Signal).SystemName = "in_3";
            (ProvidedSignals[SignalDirections.Input][3] as Signal).Relationship = "in_4";
            (ProvidedSignals[SignalDirections.Input][3] as Signal).SystemName = "in_4";


            // The single output still takes 5 as its first number, continuing after the four
            // inputs, and 1 as its channel within the output direction.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1));

            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";


            // <-- SEGNALI



            this.Properties.Clear();

        }


        public ModuleSignal SignalInput1
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }


        public ModuleSignal SignalInput2
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }


        public ModuleSignal SignalInput3
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }


        public ModuleSignal SignalInput4
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }


        /// <summary>
        /// Only index 0 exists in the output list, so this is the only output getter.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }


    }

}
