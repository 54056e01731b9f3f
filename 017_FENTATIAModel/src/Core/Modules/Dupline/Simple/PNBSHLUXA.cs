/*
 * Defines a light-level module on the simple Dupline network with one analogue lux input.
 * GetNewInstance picks the restore constructor or the default constructor and sets the location.
 * OnInit runs the base initialisation and sets the bus load. It builds the lux input with a 5 to
 * 5000 option stored in 4 bytes, adds the input and clears Properties. SignalInput1Lux returns
 * that input by position once OnInit has run.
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
    /// Module with the "BSH_LUX_A" code in the LuxSensor family. It has a single lux input.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PNBSHLUXA : SimpleDuplineBase
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public PNBSHLUXA()
            : base("BSH_LUX_A", ElementFamilies.Module__LuxSensor, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Constructor to restore from database
        /// </summary>
        /// <param name="idToRestore">the identifier to restore</param>
        public PNBSHLUXA(int idToRestore)
            : base("BSH_LUX_A", ElementFamilies.Module__LuxSensor, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Get a new instance of the module
        /// </summary>
        public static PNBSHLUXA GetNewInstance(InstanceParameter instParam)
        {
            PNBSHLUXA _instance = null;

            // A Uid with a value restores the module under that id. Otherwise a new module is
            // built.
            if (instParam.Uid.HasValue)
            {
                _instance = new PNBSHLUXA(instParam.Uid.Value);
            }
            else
            {
                _instance = new PNBSHLUXA();
            }

            // Set after either constructor, so both paths end with the same location.
            _instance.CurrentLocation = instParam.Location;

            return _instance;
        }

        /// <summary>
        ///     Initialize the data of the module
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            BusLoad = new BusLoad(4.0, 5.5);

            // Input list
            Signal _sgnIn = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Lux, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null) as Signal;

            // A null from the `as` cast, for a non-Signal factory result, would throw
            // NullReferenceException here.
            _sgnIn.Relationship = "light";
            _sgnIn.SystemName = "light";

            // A direct cast, so an option of another type throws InvalidCastException.
            OptionAnalogueSignal _opSensor =
                (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_Luxmeter, this);
            // The range 5..5000 lux spans 4995 lux.
            _opSensor.Min_Value = 5;
            _opSensor.Max_Value = 5000;
            _opSensor.Priority = SchedulerPriority.LOW_PRIORITY;
            _opSensor.ReadAddress = -1;
            _opSensor.WriteAddress = -1;
            // 4 bytes hold unsigned values up to 4294967295. The 2 bytes used by the temperature
            // inputs top out at 65535.
            _opSensor.Num_bytes = 4;
            // uint.MaxValue, 4294967295, is the largest unsigned 32-bit value, matching Num_bytes
            // = 4 and far above 5000. The invariant culture fixes the string.
            _opSensor.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            _opSensor.MeasureUnit = MeasureUnits.Lux;
            _opSensor.Multiplier = 1.0d;
            _opSensor.Unit_Exponent = 1;

            _sgnIn.AnalogInfo = _opSensor;

            // The sole Input entry, at index 0 for SignalInput1Lux.
            ProvidedSignals[SignalDirections.Input].Add(_sgnIn);

            // Properties ends up empty once the input is built.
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
