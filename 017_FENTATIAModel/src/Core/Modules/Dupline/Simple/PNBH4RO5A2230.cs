/*
 * Describes the PNBH4RO5A2230 element, a roller-blind module on the simple Dupline network. It has
 * four outputs that form two up/down motor pairs. GetNewInstance builds a fresh or restored
 * instance and sets its location. OnInit sets the bus load and appends the outputs without setting
 * Relationship or SystemName. The accessors read them back by position.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Common.Attributes;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    [ImageDictKey(Keys.PNBH4RO5A2230)]
    internal class PNBH4RO5A2230 : SimpleDuplineBase
    {
        public PNBH4RO5A2230()
            : base("BH4_RO5A2_230", ElementFamilies.Module__RollerblindModule, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBH4RO5A2230(Int32 idToRestore)
            : base("BH4_RO5A2_230", ElementFamilies.Module__RollerblindModule, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// A non-null Uid selects the restoring constructor; the location is set afterwards either
        /// way.
        /// </summary>
        public static PNBH4RO5A2230 GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
        {
            PNBH4RO5A2230 receiver = null;
            if (instParam.Uid != null)
            {
                receiver = new PNBH4RO5A2230((Int32)instParam.Uid);
            }
            else
            {
                receiver = new PNBH4RO5A2230();
            }
            receiver.CurrentLocation = instParam.Location;
            return receiver;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // This is set after base.OnInit, so it overrides any base value.
            BusLoad = new BusLoad(0.5, 5.5);

            // The outputs alternate up and down. Each pair shares its second number: 1,1 up and
            // 2,1 down form one pair, 3,2 up and 4,2 down the other.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dupline_Motor_Up, OptionFamilies.Signal_SimpleDuplineFastIO,
                1, 1));

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dupline_Motor_Down, OptionFamilies.Signal_SimpleDuplineFastIO,
                2, 1));

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dupline_Motor_Up, OptionFamilies.Signal_SimpleDuplineFastIO,
                3, 2));

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dupline_Motor_Down, OptionFamilies.Signal_SimpleDuplineFastIO,
                4, 2));

            // Clears properties last, after the base initialisation.
            Properties.Clear();
        }

        public ModuleSignal SignalOutput1
        {
            // Index 0 is the up output of the first pair. Index 1 is its down output, and indexes
            // 2 and 3 are the second pair.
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
    }
}
