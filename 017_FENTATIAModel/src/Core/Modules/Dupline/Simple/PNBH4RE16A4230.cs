/*
 * Describes the PNBH4RE16A4230 element, a relay module on the simple Dupline network with four
 * relay outputs and no inputs. GetNewInstance builds a fresh or restored instance and sets its
 * location. OnInit runs the base setup, sets the bus load and appends the four outputs. It then
 * names those outputs by reading them back by index. The SignalOutput accessors use the same
 * indexes, 0 to 3.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Common.Attributes;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    [ImageDictKey(Keys.PNBH4RE16A4230)]
    internal class PNBH4RE16A4230 : SimpleDuplineBase
    {
        public PNBH4RE16A4230()
            : base("BH4_RE16A4_230", ElementFamilies.Module__ReleModule, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBH4RE16A4230(Int32 idToRestore)
            : base("BH4_RE16A4_230", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// A non-null Uid selects the restoring constructor; the location is assigned in both
        /// branches.
        /// </summary>
        public static PNBH4RE16A4230 GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
        {
            PNBH4RE16A4230 receiver = null;
            if (instParam.Uid != null)
            {
                receiver = new PNBH4RE16A4230((Int32)instParam.Uid);
            }
            else
            {
                receiver = new PNBH4RE16A4230();
            }
            receiver.CurrentLocation = instParam.Location;
            return receiver;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // This is set after base.OnInit, so it overrides any base value.
            BusLoad = new BusLoad(0.5, 5.5);

            // The four relay outputs use number pairs 1,1 through 4,4 and take indexes 0 to 3 in
            // the order added.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO,
                1, 1));

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO,
                2, 2));

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO,
                3, 3));

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO,
                4, 4));

            // These reads depend on all four Adds above having run, since each one indexes into
            // the output list.
            var signalOutput1 = ProvidedSignals[SignalDirections.Output][0] as Signal;
            signalOutput1.Relationship = "out_1";
            signalOutput1.SystemName = "out_1";

            var signalOutput2 = ProvidedSignals[SignalDirections.Output][1] as Signal;
            signalOutput2.Relationship = "out_2";
            signalOutput2.SystemName = "out_2";

            var signalOutput3 = ProvidedSignals[SignalDirections.Output][2] as Signal;
            signalOutput3.Relationship = "out_3";
            signalOutput3.SystemName = "out_3";

            var signalOutput4 = ProvidedSignals[SignalDirections.Output][3] as Signal;
            signalOutput4.Relationship = "out_4";
            signalOutput4.SystemName = "out_4";

            // Clears properties after the base initialisation.
            Properties.Clear();
        }

        public ModuleSignal SignalOutput1
        {
            // The as cast yields null if the stored entry is not a ModuleSignal.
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
