/*
 * Defines a temperature module for the simple Dupline network with one analogue input and one LED
 * output. GetNewInstance picks the restore constructor or the default constructor and sets the
 * location. OnInit runs the base initialisation and sets the bus load. It builds the temperature
 * input with a 10 to 35 Celsius option, adds it, then adds the LED output and names it through
 * SignalOutput1, and clears Properties. Both accessors depend on the Add order in OnInit, because
 * they read list positions rather than searching by name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    ///  Analog Temperature / OW_TEMANA
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PNBOWTEMANA : SimpleDuplineBase
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public PNBOWTEMANA()
            : base("BOW_TEMANA", ElementFamilies.Module__TempSensor, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Constructor to restore from database
        /// </summary>
        /// <param name="idToRestore">the identifier to restore</param>
        public PNBOWTEMANA(int idToRestore)
            : base("BOW_TEMANA", ElementFamilies.Module__TempSensor, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Get a new instance of the module
        /// </summary>
        public static PNBOWTEMANA GetNewInstance(InstanceParameter instParam)
        {
            PNBOWTEMANA _instance = null;

            // A Uid with a value selects the constructor that hands the id to the base. Otherwise
            // the default constructor creates a new module.
            if (instParam.Uid.HasValue)
            {
                _instance = new PNBOWTEMANA(instParam.Uid.Value);
            }
            else
            {
                _instance = new PNBOWTEMANA();
            }

            // Runs after either branch, so location is set the same way for restored and new
            // modules.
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

            // Input list
            Signal _sgnIn = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Temp, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null) as Signal;

            // A non-Signal factory result makes the `as` cast null, and this assignment would then
            // throw NullReferenceException.
            _sgnIn.Relationship = "temperature";
            _sgnIn.SystemName = "temperature";

            // A direct cast, so a different option type throws InvalidCastException.
            OptionAnalogueSignal _opSensor =
                (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this);
            // The range 10..35 spans 25 degrees Celsius.
            _opSensor.Min_Value = 10;
            _opSensor.Max_Value = 35;
            _opSensor.Multiplier = 1.0d;
            _opSensor.ReadAddress = -1;
            _opSensor.Priority = SchedulerPriority.LOW_PRIORITY;
            _opSensor.Unit_Exponent = 1;
            _opSensor.Num_bytes = 2;
            // 32767 is the largest signed 16-bit value, consistent with Num_bytes = 2, and far
            // above 35. The invariant culture fixes the string.
            _opSensor.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            _opSensor.WriteAddress = -1;
            _opSensor.MeasureUnit = MeasureUnits.CelsiusDegrees;

            _sgnIn.AnalogInfo = _opSensor;

            // First Input entry, which is what SignalInput1 reads at index 0.
            ProvidedSignals[SignalDirections.Input].Add(_sgnIn);

            // The LED passes 5 where the input passes 1 in that argument.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1, null));
            // Uses SignalOutput1, which reads Output index 0. It names the LED only because the
            // LED was just added as the first output.
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            // Clears Properties after both signals are set.
            Properties.Clear();
        }

        /// <summary>
        ///     Get the signal Input 1 - Temperature
        /// </summary>
        public ModuleSignal SignalInput1
        {
            // Null if the stored entry is not a ModuleSignal.
            get => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        }

        /// <summary>
        ///     Get the signal Output Led #1
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            // The LED added in OnInit occupies index 0.
            get => ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
        }
    }
}
