using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// Thermostat |TEM| / FW_TEMTHE: the thermostat switch as input, the LED and the night
    /// setback as outputs.
    /// </summary>
    internal class PNBFWTEMTHE : SimpleDuplineBase
    {
        public PNBFWTEMTHE()
            : base("BFW_TEMTHE", ElementFamilies.Module__Temperature, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBFWTEMTHE(int idToRestore)
            : base("BFW_TEMTHE", ElementFamilies.Module__Temperature, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Get a new instance of the module
        /// </summary>
        public static PNBFWTEMTHE GetNewInstance(InstanceParameter instParam)
        {
            PNBFWTEMTHE _instance = null;

            // A Uid means the module is being restored from storage with its stored identifier;
            // without one a new module is created.
            if (instParam.Uid.HasValue)
            {
                _instance = new PNBFWTEMTHE(instParam.Uid.Value);
            }
            else
            {
                _instance = new PNBFWTEMTHE();
            }

            _instance.CurrentLocation = instParam.Location;

            return _instance;
        }

        /// <summary>
        ///     Initialize the data of the module
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            BusLoad = new BusLoad(2.5, 5.5);

            // Input list: the thermostat switch (the thermostat function's thermostat input)
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Thermostat, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null));
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";

            // Output list: the LED, then the night setback (the thermostat function's night
            // setback output); SignalOutput1 and SignalOutput2 read them in this order.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1, null));
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_NightSetBack, OptionFamilies.Signal_SimpleDuplineFastIO, 3, 1, null));
            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            Properties.Clear();
        }

        /// <summary>
        ///     Get the signal Input 1 - Thermostat
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        }

        /// <summary>
        ///     Get the signal Output Led #1
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get => ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
        }

        /// <summary>
        ///     Get the signal Output 2 - Night setback
        /// </summary>
        public ModuleSignal SignalOutput2
        {
            get => ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
        }
    }
}
