/*
 * Defines a temperature module with a single input on the simple Dupline network. GetNewInstance
 * picks the restore constructor or the default constructor, then sets the location. OnInit runs
 * the base initialisation, sets the bus load, builds one input signal with an analogue option for
 * the -30 to 60 Celsius range, adds that signal to the Input list and clears Properties.
 * SignalInput1 reads the signal back by position, so it depends on OnInit having run.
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
    ///  Analog Temperature / EL_TEMANA
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PNBELTEMANA : SimpleDuplineBase
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public PNBELTEMANA()
            : base("BEL_TEMANA", ElementFamilies.Module__TempSensor, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Constructor to restore from database
        /// </summary>
        /// <param name="idToRestore">the identifier to restore</param>
        public PNBELTEMANA(int idToRestore)
            : base("BEL_TEMANA", ElementFamilies.Module__TempSensor, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Get a new instance of the module
        /// </summary>
        public static PNBELTEMANA GetNewInstance(InstanceParameter instParam)
        {
            PNBELTEMANA _instance = null;

            // A Uid with a value means an existing module is being restored, so that id goes to
            // the base through the restoring constructor. With no Uid, the default constructor
            // creates a fresh module.
            if (instParam.Uid.HasValue)
            {
                _instance = new PNBELTEMANA(instParam.Uid.Value);
            }
            else
            {
                _instance = new PNBELTEMANA();
            }

            // Set after either constructor has run, so both paths end with the same location.
            _instance.CurrentLocation = instParam.Location;

            return _instance;
        }

        /// <summary>
        ///     Initialize the data of the module
        /// </summary>
        protected override void OnInit()
        {
            // Runs before anything else here, so the signal lists and options this method fills
            // are whatever the base set up.
            base.OnInit();

            BusLoad = new BusLoad(2.5, 5.5);

            // Input list
            Signal _sgnIn = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Temp, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null) as Signal;

            // The `as` cast gives null if the factory returns something other than a Signal, and
            // this first member access would then throw NullReferenceException.
            _sgnIn.Relationship = "temperature";
            _sgnIn.SystemName = "temperature";

            // A direct cast, so a factory result that is not an OptionAnalogueSignal throws
            // InvalidCastException here.
            OptionAnalogueSignal _opSensor =
                (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this);
            _opSensor.Min_Value = -30;
            _opSensor.Max_Value = 60;
            _opSensor.Multiplier = 1.0d;
            _opSensor.ReadAddress = -1;
            _opSensor.Priority = SchedulerPriority.LOW_PRIORITY;
            _opSensor.Unit_Exponent = 1;
            _opSensor.Num_bytes = 2;
            // 32767 is the largest signed 16-bit value, matching Num_bytes = 2, and lies far
            // outside -30..60. The invariant culture keeps the stored string independent of
            // regional settings.
            _opSensor.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            _opSensor.WriteAddress = -1;
            _opSensor.MeasureUnit = MeasureUnits.CelsiusDegrees;

            _sgnIn.AnalogInfo = _opSensor;

            // Added only after AnalogInfo is attached. As the first Input entry it is what
            // SignalInput1 returns at index 0.
            ProvidedSignals[SignalDirections.Input].Add(_sgnIn);

            // Leaves the module with an empty Properties collection once its signals are built.
            Properties.Clear();
        }

        /// <summary>
        ///     Get the signal Input 1 - Temperature
        /// </summary>
        public ModuleSignal SignalInput1
        {
            // Yields null if the entry is not a ModuleSignal.
            get => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        }
    }
}
