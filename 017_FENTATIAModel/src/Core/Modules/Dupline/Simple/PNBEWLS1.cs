/*
 * Models a Simple Dupline light-switch module with one push-button input and one LED output.
 * GetNewInstance picks the constructor and sets the location. OnInit runs the base setup, sets a
 * bus load of (2, 5.5), adds both signals, and names each one through its getter right after
 * adding it. It then clears Properties.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;


namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBEWLS1 : SimpleDuplineBase
    {

        public PNBEWLS1()
            : base("BEW_LS1", ElementFamilies.Module__LightSwitch, NetworkFamilies.SimpleDupline)
        {

        }


        public PNBEWLS1(Int32 idToRestore)
            : base("BEW_LS1", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SimpleDupline)
        {

        }


        /// <summary>
        /// Returns index 0 of the input list, or null if that element is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }


        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }


        /// <summary>
        /// The Uid decides between the restoring and fresh constructors. The location is assigned
        /// once the module exists.
        /// </summary>
        public static PNBEWLS1 GetNewInstance(InstanceParameter instParam)
        {

            PNBEWLS1 retMod = null;


            if (instParam.Uid != null)
            {
                retMod = new PNBEWLS1(instParam.Uid.Value);
            }
            else
            {
                retMod = new PNBEWLS1();
            }

            retMod.CurrentLocation = instParam.Location;


            return retMod;

        }


        protected override void OnInit()
        {

            base.OnInit();


            // BUS LOAD
            this.BusLoad = new BusLoad(2, 5.5);

            // SEGNALI -->
            
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
            // These lines run through the getter. They therefore need the signal added just above,
            // and the factory result must be a ModuleSignal, or the getter returns null.
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";


            // First number 5 and channel 1, the same output numbering the other modules use for
            // their first LED.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1));
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            // <-- SEGNALI

            this.Properties.Clear();

        }


    }

}
