namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    using System;
    using System.Globalization;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Common.Attributes;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options;
    using FENTATIA.Common;

    [ImageDictKey(Keys.PNBFWHUM)]
    internal class PNBFWHUM : SimpleDuplineBase
    {
        public PNBFWHUM()
            : base("BFW_HUM", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBFWHUM(Int32 idToRestore)
            : base("BFW_HUM", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// Same pattern as the other modules: a non-null Uid selects the restoring constructor, and
        /// the location is set afterwards either way.
        /// </summary>
        public static PNBFWHUM GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
        {
            PNBFWHUM prodSensor = null;
            if (instParam.Uid != null)
            {
                prodSensor = new PNBFWHUM((Int32)instParam.Uid);
            }
            else
            {
                prodSensor = new PNBFWHUM();
            }
            prodSensor.CurrentLocation = instParam.Location;
            return prodSensor;
        }


        protected override void OnInit()
        {
            base.OnInit();

            // This is set after base.OnInit, so it overrides any base value.
            BusLoad = new BusLoad(2.5, 5.5);

            // +-------- SEGNALI SUL DISPOSITIVO -------+

            // input
            var signalInput1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Humidity, OptionFamilies.Signal_SimpleDuplineFastIO,
            1, 1) as Signal;
            // Unlike the digital modules, this signal is named and configured before it is added
            // to the list.
            signalInput1.Relationship = "humidity";
            signalInput1.SystemName = "humidity";
            // The option comes from the factory for the humidity family and is cast to
            // OptionAnalogueSignal. Its range is 5 to 95 in percent.
            var optSignalInput1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this) as OptionAnalogueSignal;
            optSignalInput1.Min_Value = 5;
            optSignalInput1.Max_Value = 95;
            optSignalInput1.MeasureUnit = MeasureUnits.Percentage;
            optSignalInput1.Priority = SchedulerPriority.LOW_PRIORITY;
            optSignalInput1.ReadAddress = -1;
            optSignalInput1.WriteAddress = -1;
            optSignalInput1.Num_bytes = 2;
            // 32767 is the largest signed 16-bit value, in line with Num_bytes = 2. The invariant
            // culture keeps the marker string free of culture-specific formatting.
            optSignalInput1.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            optSignalInput1.Multiplier = 1;
            optSignalInput1.Unit_Exponent = 1;
            signalInput1.AnalogInfo = optSignalInput1;
            // Appended first, so it sits at input index 0 and SignalInput1Humidity returns it.
            ProvidedSignals[SignalDirections.Input].Add(signalInput1);

            var signalInput2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, OptionFamilies.Signal_SimpleDuplineFastIO,
                2, 1) as Signal;
            signalInput2.Relationship = "temperature";
            signalInput2.SystemName = "temperature";
            // Temperature uses its own option family, a 0 to 50 range and the Celsius unit set
            // below. Its other settings match the humidity signal.
            var optSignalInput2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            optSignalInput2.Min_Value = 0;
            optSignalInput2.Max_Value = 50;
            optSignalInput2.Priority = SchedulerPriority.LOW_PRIORITY;
            optSignalInput2.ReadAddress = -1;
            optSignalInput2.WriteAddress = -1;
            optSignalInput2.Num_bytes = 2;
            optSignalInput2.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            optSignalInput2.Multiplier = 1;
            optSignalInput2.MeasureUnit = MeasureUnits.CelsiusDegrees;
            optSignalInput2.Unit_Exponent = 1;
            signalInput2.AnalogInfo = optSignalInput2;
            // Appended second, so it sits at index 1. Both inputs share the trailing number 1 and
            // differ in the first number, 1 and 2.
            ProvidedSignals[SignalDirections.Input].Add(signalInput2);

            // output
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_SimpleDuplineFastIO,
                3, 1));
            // Read back at index 0 right after the single output Add, so it is the signal just
            // created.
            var signalOutput1 = ProvidedSignals[SignalDirections.Output][0] as Signal;
            signalOutput1.Relationship = "out_1";
            signalOutput1.SystemName = "out_1";

            // Clears properties last, after the base initialisation.
            Properties.Clear();
        }

        public ModuleSignal SignalInput1Humidity
        {
            // Positional lookup, so it depends on humidity being added before temperature in
            // OnInit.
            get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2Temperature
        {
            get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1
        {
            get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }
    } // class
} // namespace
