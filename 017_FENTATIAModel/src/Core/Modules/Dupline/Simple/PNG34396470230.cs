/*
 * Models a four-channel Module__AnalogueOutput element on the simple Dupline network.
 * GetNewInstance restores the module by Uid or creates it, then sets the location. OnInit sets the
 * bus load and adds Out_Real_Analogue_Dupline outputs on channels 1 to 4. Each output is named
 * through its own accessor immediately after it is added, so adding and naming must stay in this
 * interleaved order. Properties is emptied last.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// Four-channel analogue output module on the simple Dupline network.
    /// </summary>
    internal class PNG34396470230 : SimpleDuplineBase
    {
        public PNG34396470230()
            : base("G34396470230", ElementFamilies.Module__AnalogueOutput, NetworkFamilies.SimpleDupline)
        {
        }

        public PNG34396470230(int idToRestore)
            : base("G34396470230", ElementFamilies.Module__AnalogueOutput, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// instParam must not be null. Its nullable Uid decides whether to restore or create.
        /// </summary>
        public static PNG34396470230 GetNewInstance(InstanceParameter instParam)
        {
            PNG34396470230 _instance = null;

            // A Uid means the module is being restored from storage with its stored identifier;
            // without one a new module is created.
            if (instParam.Uid.HasValue)
            {
                _instance = new PNG34396470230(instParam.Uid.Value);
            }
            else
            {
                _instance = new PNG34396470230();
            }

            _instance.CurrentLocation = instParam.Location;

            return _instance;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // The same values as the relay modules in this document.
            BusLoad = new BusLoad(0.5, 5.5);

            // The four analogue outputs are added in channel order; SignalOutput1 to
            // SignalOutput4 read them by position.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Analogue_Dupline, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1));
            // Naming goes through SignalOutput1, so it relies on the just-added signal sitting at
            // index 0. If the factory result is not a ModuleSignal, the accessor yields null and
            // this line throws.
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Analogue_Dupline, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 2));
            // Works only because exactly one output was added before, putting this one at index 1.
            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Analogue_Dupline, OptionFamilies.Signal_SimpleDuplineFastIO, 3, 3));
            SignalOutput3.Relationship = "out_3";
            SignalOutput3.SystemName = "out_3";

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Analogue_Dupline, OptionFamilies.Signal_SimpleDuplineFastIO, 4, 4));
            SignalOutput4.Relationship = "out_4";
            SignalOutput4.SystemName = "out_4";

            // Runs after all four outputs are named, leaving Properties empty.
            Properties.Clear();
        }

        public ModuleSignal SignalOutput1
        {
            // Reads by position, so it returns out_1 only while it stays the first output added.
            get => ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
        }

        public ModuleSignal SignalOutput2
        {
            get => ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
        }

        public ModuleSignal SignalOutput3
        {
            get => ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
        }

        public ModuleSignal SignalOutput4
        {
            // Used inside OnInit right after the fourth add, and by callers afterwards.
            get => ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
        }
    }
}
