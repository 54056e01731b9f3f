/*
 * Models a Simple Dupline light-switch module with two push-button inputs and two LED outputs.
 * GetNewInstance restores or creates the module and sets its location. OnInit runs the base setup,
 * sets a bus load of (2.5, 5.5), adds the signals in pairs, and names them through the getters
 * only after both signals of a direction exist. It then clears Properties.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;


namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{

    internal class PNBEWLS2 : SimpleDuplineBase
    {

        public PNBEWLS2()
            : base("BEW_LS2", ElementFamilies.Module__LightSwitch, NetworkFamilies.SimpleDupline)
        {

        }


        public PNBEWLS2(Int32 idToRestore)
            : base("BEW_LS2", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SimpleDupline)
        {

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


        /// <summary>
        /// A Uid with a value is restored through the id constructor. Otherwise a fresh module is
        /// built. Location follows construction in both cases.
        /// </summary>
        public static PNBEWLS2 GetNewInstance(InstanceParameter instParam)
        {

            PNBEWLS2 retMod = null;


            if (instParam.Uid != null)
            {
                retMod = new PNBEWLS2(instParam.Uid.Value);
            }
            else
            {
                retMod = new PNBEWLS2();
            }

            retMod.CurrentLocation = instParam.Location;


            return retMod;

        }


        protected override void OnInit()
        {

            base.OnInit();


            // BUS LOAD 
            this.BusLoad = new BusLoad(2.5, 5.5);


            // SEGNALI -->

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
            // Both inputs are fixed push buttons, with no switch alternative. They take numbers 1,
            // 1 and 2, 2 and become indices 0 and 1.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 2, 2));
            // Naming comes after both Add calls because SignalInput2 reads index 1. The getters
            // return null if the factory result is not a ModuleSignal.
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";
            SignalInput2.Relationship = "in_2";
            SignalInput2.SystemName = "in_2";


            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1));
            // Outputs take first numbers 5 and 6 with channels 1 and 2, at indices 0 and 1.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 6, 2));
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";


            // <-- SEGNALI



            this.Properties.Clear();

        }


    }

}
