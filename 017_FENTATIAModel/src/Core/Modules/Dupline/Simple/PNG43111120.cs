/*
 * Defines a wide-range light module on the simple Dupline network with one analogue lux input.
 * GetNewInstance picks the restore constructor or the default constructor and sets the location.
 * OnInit runs the base initialisation and sets the bus load. It builds the lux input with a 0 to
 * 100000 option held in 4 bytes, adds it and clears Properties. SignalInput1Lux reads that input
 * back by position once OnInit has run.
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
    ///  Wide-range Luxmeter
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PNG43111120 : SimpleDuplineBase
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public PNG43111120()
            : base("G43111120", ElementFamilies.Module__LuxSensor, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Constructor to restore from database
        /// </summary>
        /// <param name="idToRestore">the identifier to restore</param>
        public PNG43111120(int idToRestore)
            : base("G43111120", ElementFamilies.Module__LuxSensor, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Get a new instance of the module
        /// </summary>
        public static PNG43111120 GetNewInstance(InstanceParameter instParam)
        {
            PNG43111120 _instance = null;

            // A Uid with a value means a stored module is restored under that id. Otherwise the
            // default constructor builds a new one.
            if (instParam.Uid.HasValue)
            {
                _instance = new PNG43111120(instParam.Uid.Value);
            }
            else
            {
                _instance = new PNG43111120();
            }

            // Runs after either constructor, so both paths end with the same location.
            _instance.CurrentLocation = instParam.Location;

            return _instance;
        }

        /// <summary>
        ///     Initialize the data of the module
        /// </summary>
        protected override void OnInit()
        {
            // Called before the signal is created, so the base initialisation has finished first.
            base.OnInit();

            BusLoad = new BusLoad(3.2, 4.5);

            // Input list
            Signal _sgnIn = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Lux, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null) as Signal;

            // A null from the `as` cast, when the factory returns a non-Signal, would throw
            // NullReferenceException here.
            _sgnIn.Relationship = "light";
            _sgnIn.SystemName = "light";

            // A direct cast, so a different option type throws InvalidCastException.
            OptionAnalogueSignal _opSensor =
                (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_Luxmeter, this);
            // The range 0..100000 lux starts at zero.
            _opSensor.Min_Value = 0;
            _opSensor.Max_Value = 100000;
            _opSensor.Priority = SchedulerPriority.LOW_PRIORITY;
            _opSensor.ReadAddress = -1;
            _opSensor.WriteAddress = -1;
            // 100000 exceeds the 65535 limit of an unsigned 2-byte value, and 4 bytes hold up to
            // 4294967295.
            _opSensor.Num_bytes = 4;
            // uint.MaxValue, 4294967295, is the largest unsigned 32-bit value and lies well above
            // 100000. The invariant culture fixes the text.
            _opSensor.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            _opSensor.MeasureUnit = MeasureUnits.Lux;
            _opSensor.Multiplier = 1.0d;
            _opSensor.Unit_Exponent = 1;

            _sgnIn.AnalogInfo = _opSensor;

            // The sole Input entry, at index 0 for SignalInput1Lux.
            ProvidedSignals[SignalDirections.Input].Add(_sgnIn);

            // Leaves Properties empty after the input is set up.
            Properties.Clear();
        }

        /// <summary>
        ///     Get the signal Input 1 - Luxmeter
        /// </summary>
        public ModuleSignal SignalInput1Lux
        {
            // Null if the entry is not a ModuleSignal.
            get => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        }
    }
}
