/*
 * Models a Simple Dupline decentral-unit module with four inputs and four LED outputs.
 * GetNewInstance chooses the restoring or the fresh constructor and then sets the location. OnInit
 * runs the base setup first, then sets the bus load, builds and names the eight signals through
 * FactorySignal, and empties Properties. The getters read the signal lists by position, so they
 * rely on OnInit having added the signals in exactly the order shown.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;


namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{

    internal class PNBDBIOCP8 : SimpleDuplineBase
    {

        public PNBDBIOCP8()
            : base("BDB_IOCP8", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SimpleDupline)
        {

        }


        /// <summary>
        /// Restore path: idToRestore goes to the base unchanged. GetNewInstance uses this
        /// constructor whenever Uid has a value.
        /// </summary>
        public PNBDBIOCP8(Int32 idToRestore)
            : base("BDB_IOCP8", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SimpleDupline)
        {

        }


        /// <summary>
        /// A non-null Uid, for example 42, gives new PNBDBIOCP8(42). A null Uid gives the
        /// parameterless constructor. Location is copied to CurrentLocation only after
        /// construction, so neither constructor sees it.
        /// </summary>
        public static PNBDBIOCP8 GetNewInstance(InstanceParameter instParam)
        {

            PNBDBIOCP8 retMod = null;


            if (instParam.Uid != null)
            {
                retMod = new PNBDBIOCP8(instParam.Uid.Value);
            }
            else
            {
                retMod = new PNBDBIOCP8();
            }

            retMod.CurrentLocation = instParam.Location;


            return retMod;

        }


        protected override void OnInit()
        {

            // The index lookups below, [0] to [3], assume the base leaves the input and output
            // lists empty. The BusLoad and Properties values set below replace whatever the base
            // left there.
            base.OnInit();


            // BUS LOAD 
            this.BusLoad = new BusLoad(10, 5.5);


            // SEGNALI -->


            FactorySignal.SignalSetupInfo ssiFastInputs = new FactorySignal.SignalSetupInfo();
            // One setup info object offers each input a choice of two modes. The first is a push
            // button with the fast-IO and long/two-click option families. The second is a switch
            // with fast-IO only. The same object is passed to all four inputs.
            ssiFastInputs.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation));
            ssiFastInputs.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_SimpleDuplineFastIO));


            // For inputs, both numbers run from 1 to 4. For outputs, the first number continues
            // from 5 to 8 while the second restarts at 1. The order of these Add calls fixes the
            // positions the getters read.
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


            // Outputs use the overload that takes one modality and one option family directly,
            // with every output an LED with fast-IO.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 6, 2));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 7, 3));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 8, 4));

            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "out_2";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).Relationship = "out_3";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).SystemName = "out_3";
            (ProvidedSignals[SignalDirections.Output][3] as Signal).Relationship = "out_4";
            (ProvidedSignals[SignalDirections.Output][3] as Signal).SystemName = "out_4";


            // <-- SEGNALI



            this.Properties.Clear();

        }


        /// <summary>
        /// Returns position 0, the signal created with numbers 1, 1. The as-cast yields null rather
        /// than throwing if that element is not a ModuleSignal.
        /// </summary>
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
        /// Output positions 0 to 3 hold the signals created with first numbers 5 to 8. For example,
        /// SignalOutput3 reads index 2, created with 7, 3.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }


        public ModuleSignal SignalOutput2
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }


        public ModuleSignal SignalOutput3
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
            }
        }


        public ModuleSignal SignalOutput4
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
            }
        }


    }

}
