/*
 * Describes the PNB4XLS4 element, a light-switch module on the simple Dupline network, with four
 * push-button inputs and four LED outputs. A caller creates it through GetNewInstance, which picks
 * the constructor by whether an id is being restored. OnInit then runs the base initialisation,
 * sets the bus load, appends the eight signals and names them. The SignalInput and SignalOutput
 * accessors read those signals back by position. Because they use list indexes, the order of the
 * Add calls in OnInit decides which signal each accessor returns.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    using System;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Common.Attributes;
    using FENTATIA.Model.Factories;

    [ImageDictKey(Keys.PNB4XLS4)]
    internal class PNB4XLS4 : SimpleDuplineBase
    {
        #region Costruttori

        /// <summary>
        /// Builds a new element with no id to restore, passing the "B4X_LS4" name and the
        /// light-switch and simple-Dupline families to the base.
        /// </summary>
        public PNB4XLS4()
            : base("B4X_LS4", ElementFamilies.Module__LightSwitch, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// Rebuilds an element under an existing id, which the base constructor receives as
        /// idToRestore.
        /// </summary>
        public PNB4XLS4(Int32 idToRestore)
            : base("B4X_LS4", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }
        #endregion


        /// <summary>
        /// Uses the restoring constructor when instParam.Uid is set and the plain one otherwise,
        /// then copies the location onto the element in both cases.
        /// </summary>
        public static PNB4XLS4 GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
        {
            PNB4XLS4 prodShutter = null;
            if (instParam.Uid != null)
            {
                // Uid is cast to Int32 only on this branch, after the null check.
                prodShutter = new PNB4XLS4((Int32)instParam.Uid);
            }
            else
            {
                prodShutter = new PNB4XLS4();
            }
            prodShutter.CurrentLocation = instParam.Location;
            return prodShutter;
        }


        protected override void OnInit()
        {
            base.OnInit();

            // This is assigned after base.OnInit, so it replaces any bus load the base
            // initialisation may have set.
            BusLoad = new BusLoad(1.5, 5.5);

            // +-------- SEGNALI SUL DISPOSITIVO -------+

            // input
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO,
                OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
            // Each Add appends, so the inputs take indexes 0 to 3 in this order. Their trailing
            // number pairs run 1,1 through 4,4.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO,
                OptionFamilies.Signal_LongTwoClickActivation, 2, 2));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO,
                OptionFamilies.Signal_LongTwoClickActivation, 3, 3));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO,
                OptionFamilies.Signal_LongTwoClickActivation, 4, 4));

            // The accessors read from the lists filled just above, so these assignments must come
            // after the Adds. Each signal gets the same text for Relationship and SystemName.
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";

            SignalInput2.Relationship = "in_2";
            SignalInput2.SystemName = "in_2";

            SignalInput3.Relationship = "in_3";
            SignalInput3.SystemName = "in_3";

            SignalInput4.Relationship = "in_4";
            SignalInput4.SystemName = "in_4";

            //out
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO,
                5, 1));
            // The outputs use first numbers 5 to 8, paired with 1 to 4, and take output indexes 0
            // to 3.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO,
                6, 2));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO,
                7, 3));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO,
                8, 4));

            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            SignalOutput3.Relationship = "out_3";
            SignalOutput3.SystemName = "out_3";

            SignalOutput4.Relationship = "out_4";
            SignalOutput4.SystemName = "out_4";
         

            // Runs last, so it also removes any properties the base initialisation added.
            Properties.Clear();
        }

        public ModuleSignal SignalInput1
        {
            // Reads slot 0 of the input list, so it only has meaning once OnInit has added the
            // inputs. The as cast yields null for an entry that is not a ModuleSignal.
            get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2
        {
            get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignal SignalInput3
        {
            get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }

        public ModuleSignal SignalInput4
        {
            get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1
        {
            // Reads the first appended output, the one created with numbers 5, 1.
            get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput2
        {
            get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput3
        {
            get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput4
        {
            get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; }
        }
    } // class
} // namespace
