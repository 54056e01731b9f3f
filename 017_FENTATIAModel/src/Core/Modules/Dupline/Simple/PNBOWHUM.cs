/*
 * Defines an environmental module on the simple Dupline network with a humidity input, a
 * temperature input and one LED output. GetNewInstance picks the restore constructor or the
 * default constructor and sets the location. OnInit runs the base initialisation and sets the bus
 * load. It then builds each analogue input with its own option: humidity 5 to 95, temperature 0 to
 * 50 Celsius. It adds the LED output and clears Properties. The three accessors read fixed
 * positions, so they rely on the Add order in OnInit: humidity first, temperature second, LED as
 * the first output.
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
    ///  Environmental Sensor / #BOW HUM | HUM |
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PNBOWHUM : SimpleDuplineBase
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public PNBOWHUM()
            : base("BOW_HUM", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Constructor to restore from database
        /// </summary>
        /// <param name="idToRestore">the identifier to restore</param>
        public PNBOWHUM(int idToRestore)
            : base("BOW_HUM", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Get a new instance of the module
        /// </summary>
        public static PNBOWHUM GetNewInstance(InstanceParameter instParam)
        {
            PNBOWHUM _instance = null;

            // A Uid with a value selects the constructor that passes that id to the base for
            // restoring. Otherwise a fresh module is created.
            if (instParam.Uid.HasValue)
            {
                _instance = new PNBOWHUM(instParam.Uid.Value);
            }
            else
            {
                _instance = new PNBOWHUM();
            }

            // Assigned after either constructor, so both paths set the location the same way.
            _instance.CurrentLocation = instParam.Location;

            return _instance;
        }

        /// <summary>
        ///     Initialize the data of the module
        /// </summary>
        protected override void OnInit()
        {
            // Called first, so the lists filled below are the ones the base prepares.
            base.OnInit();

            BusLoad = new BusLoad(2.5, 5.5);

            // Input list
            Signal _sgnInHumid = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Humidity, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null) as Signal;

            // A null from the `as` cast, when the factory returns a non-Signal, would throw
            // NullReferenceException on this line.
            _sgnInHumid.Relationship = "humidity";
            _sgnInHumid.SystemName = "humidity";

            // A direct cast, so an option of another type throws InvalidCastException.
            OptionAnalogueSignal _opHumidity =
                (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this);
            // Humidity readings span 5..95, a width of 90 units in MeasureUnits.Humidity.
            _opHumidity.Min_Value = 5;
            _opHumidity.Max_Value = 95;
            _opHumidity.MeasureUnit = MeasureUnits.Humidity;
            _opHumidity.Priority = SchedulerPriority.LOW_PRIORITY;
            _opHumidity.ReadAddress = -1;
            _opHumidity.WriteAddress = -1;
            _opHumidity.Num_bytes = 2;
            // 32767 is the largest signed 16-bit value, matching Num_bytes = 2, and sits far
            // outside 5..95. The invariant culture keeps the text independent of regional
            // settings.
            _opHumidity.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            _opHumidity.Multiplier = 1.0d;
            _opHumidity.Unit_Exponent = 1;

            _sgnInHumid.AnalogInfo = _opHumidity;

            // Added first, so it lands at Input index 0, which SignalInput1Humidity reads.
            ProvidedSignals[SignalDirections.Input].Add(_sgnInHumid);

            // The temperature input passes 2 where humidity passes 1, and the LED below passes 3,
            // so each signal of this module gets a distinct value in that argument.
            Signal _sgnInTemp = FactorySignal.GetSignal(this, SignalDirections.Input,
               SignalModalities.In_Real_Analogue_Temp, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1, null) as Signal;

            _sgnInTemp.Relationship = "temperature";
            _sgnInTemp.SystemName = "temperature";

            // A separate option object from the humidity one, so the two inputs keep independent
            // ranges and units.
            OptionAnalogueSignal _opTemperature =
                (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this);
            // Temperature readings span 0..50 Celsius.
            _opTemperature.Min_Value = 0;
            _opTemperature.Max_Value = 50;
            _opTemperature.Priority = SchedulerPriority.LOW_PRIORITY;
            _opTemperature.ReadAddress = -1;
            _opTemperature.WriteAddress = -1;
            _opTemperature.Num_bytes = 2;
            // Same 2-byte marker as humidity, 32767, well above the 50 maximum.
            _opTemperature.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            _opTemperature.Multiplier = 1.0d;
            _opTemperature.MeasureUnit = MeasureUnits.CelsiusDegrees;
            _opTemperature.Unit_Exponent = 1; 

            _sgnInTemp.AnalogInfo = _opTemperature;

            // Added second, so it sits at Input index 1 for SignalInput2Temperature. Swapping the
            // two Add calls would swap what the two accessors return.
            ProvidedSignals[SignalDirections.Input].Add(_sgnInTemp);

            // The only output, so it is at Output index 0.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO, 3, 1, null));
            // Reads the LED back from the list rather than keeping the factory result. It is null
            // if that entry is not a Signal.
            Signal _sgnOutLed = ProvidedSignals[SignalDirections.Output][0] as Signal;
            _sgnOutLed.Relationship = "out_1";
            _sgnOutLed.SystemName = "out_1";

            // Leaves Properties empty once the signals are in place.
            Properties.Clear();
        }

        /// <summary>
        ///     Get the signal Input 1 - Humidity
        /// </summary>
        public ModuleSignal SignalInput1Humidity
        {
            // Index 0 holds humidity only because it is added before temperature in OnInit.
            get => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        }

        /// <summary>
        ///     Get the signal Input 2 - Temperature
        /// </summary>
        public ModuleSignal SignalInput2Temperature
        {
            // Index 1 exists only after both inputs have been added.
            get => ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
        }

        /// <summary>
        ///     Get the signal Output Led #1
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            // Returns the LED added in OnInit, or null if that entry is not a ModuleSignal.
            get => ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
        }
    }
}
