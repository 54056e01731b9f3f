/*
 * Models a Simple Dupline decentral-unit module that has the same signal layout as the four-input,
 * four-output unit: four selectable inputs and four LED outputs, each built by FactorySignal and
 * named in OnInit. It also has a getter that reads the first entry of the diagnostic signal list.
 * GetNewInstance picks the constructor from the instance parameter and then sets the location.
 * Every getter reads its list by position, so the Add order in OnInit and the getter indices must
 * stay in step.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;


namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBDBIOCP8A : SimpleDuplineBase
    {
        public PNBDBIOCP8A()
            : base("BDB_IOCP8A", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SimpleDupline)
        {
        }


        /// <summary>
        /// Used when a saved module is rebuilt. The given id is passed to the base alongside the
        /// same name, element family and network family as the fresh constructor.
        /// </summary>
        public PNBDBIOCP8A(Int32 idToRestore)
            : base("BDB_IOCP8A", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }


        /// <summary>
        /// Reads position 0 of the Diagnostic list. The as-cast returns null when that element is
        /// not a ModuleSignalDiagnostic. Nothing in OnInit adds to this list, so the entry has to
        /// come from elsewhere.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnosticQualityIndex
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }

        

        /// <summary>
        /// The branch is based only on whether the nullable Uid has a value. Location is applied
        /// afterwards in both cases.
        /// </summary>
        public static PNBDBIOCP8A GetNewInstance(InstanceParameter instParam)
        {

            PNBDBIOCP8A retMod = null;


            if (instParam.Uid != null)
            {
                retMod = new PNBDBIOCP8A(instParam.Uid.Value);
            }
            else
            {
                retMod = new PNBDBIOCP8A();
            }

            retMod.CurrentLocation = instParam.Location;


            return retMod;

        }


        protected override void OnInit()
        {

            // Base setup comes first. Everything below adds to the signal lists or replaces
            // BusLoad and Properties afterwards, and the fixed indices assume the lists start
            // empty.
            base.OnInit();


            // BUS LOAD 
            this.BusLoad = new BusLoad(10, 5.5);


            // SEGNALI -->


            FactorySignal.SignalSetupInfo ssiFastInputs = new FactorySignal.SignalSetupInfo();
            // Both entries carry the fast-IO option family. Only the push-button entry also
            // carries the long/two-click activation family.
            ssiFastInputs.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation));
            ssiFastInputs.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_SimpleDuplineFastIO));


            // The second number is the channel within the input direction, from 1 to 4. The first
            // number matches it here, but for the outputs it continues from 5 to 8.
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


            // Each output is created with first numbers 5 to 8 and second numbers 1 to 4. The list
            // position equals the second number minus one, for example 6, 2 goes to index 1.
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
        /// Returns the input at position 0, or null if that element is not a ModuleSignal.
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


        /// <summary>
        /// Returns the last output, at index 3, which was created with numbers 8, 4.
        /// </summary>
        public ModuleSignal SignalOutput4
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
            }
        }


    }

}
