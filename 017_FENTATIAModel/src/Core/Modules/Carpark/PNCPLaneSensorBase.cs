/*
 * Sets up a car park lane sensor module on the SmartDupline network. On initialisation it
 * registers two input signals and twelve diagnostic signals, attaches scaling and addressing
 * options to the analogue ones, and installs a single car park lane option set. Other code reaches
 * the signals through positional accessors that read fixed indexes in the input and diagnostic
 * lists. The order in which OnInit adds signals is therefore what ties each accessor to its
 * signal. CarParkOption finds the option set again by the identifier that OnInit stores.
 */
using System;
using System.Globalization;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Dupline;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;

namespace FENTATIA.Model.Core.Modules.Carpark
{
    /// <summary>
    /// Abstract, so only derived module types are created. Both constructors fix the network family
    /// to SmartDupline and leave the part number and element family to the caller.
    /// </summary>
    internal abstract class PNCPLaneSensorBase : CarParkBase
    {
        protected PNCPLaneSensorBase(string partNumber, ElementFamilies family)
            : base(partNumber, family, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Passes idToRestore through to the base constructor and otherwise matches the constructor
        /// above.
        /// </summary>
        protected PNCPLaneSensorBase(string partNumber, ElementFamilies family, int idToRestore) :
            base(partNumber, family, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #region Methods

        protected override void OnInit()
        {
            // Base initialisation runs first. The Clear calls at the end of this method then
            // discard any properties and options it added, so those do not survive initialisation.
            base.OnInit();
            BusLoad = new BusLoad(1, 4.5);
            #region Inputs

            #region Temperature

            // Temperature must be the first input added, because SignalInputTemperature reads
            // input index 0. Unlike the later signals, its Relationship is set on the local
            // reference before it is added rather than through the accessor afterwards.
            Signal signalInTemperature = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 1, 1) as Signal;
            signalInTemperature.Relationship = "temperature";
            OptionAnalogueSignal option_InTemp = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            option_InTemp.Min_Value = -40;
            option_InTemp.Max_Value = 80;
            option_InTemp.Multiplier = 1;
            option_InTemp.ReadAddress = 11;
            option_InTemp.Priority = SchedulerPriority.LOW_PRIORITY;
            option_InTemp.Unit_Exponent = 1;
            option_InTemp.Offset = -40;
            option_InTemp.Num_bytes = 1;
            // Convert.ToString of 0xFF with the invariant culture yields the string "255", which
            // is stored as the invalid marker for this one-byte reading.
            option_InTemp.InvalidValue = Convert.ToString(0xFF, CultureInfo.InvariantCulture);
            option_InTemp.WriteAddress = -1;
            option_InTemp.MeasureUnit = MeasureUnits.CelsiusDegrees;
            signalInTemperature.AnalogInfo = option_InTemp;
            this.ProvidedSignals[SignalDirections.Input].Add(signalInTemperature);


            #endregion



            #region BayStatusA
            // Added second so it lands at input index 1. The next line reads it back through
            // SignalInputBayStatusA, which only works once this Add has run.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Carpark, 2, 1));
            this.SignalInputBayStatusA.Relationship = "in_1";
            #endregion
            #endregion

            #region Diagnostics
            // Diagnostic signals are added in the order the accessors expect: index 0 (presence)
            // through 11 (bus voltage). Inserting or reordering an Add shifts every accessor after
            // it. The trailing number pairs continue the sequence started by the inputs, running 3
            // through 14.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4, 1));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            // The quality index is built as a local so its analogue option can be attached before
            // the Add. Its Relationship is set afterwards, through the index-2 accessor.
            Signal signalQualyIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;
            OptionAnalogueSignal option_qualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            option_qualityIndex.Min_Value = 0;
            option_qualityIndex.Max_Value = 100;
            option_qualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            option_qualityIndex.ReadAddress = 0x03;
            // 0xFFFFFFFF is a uint here, so the invariant string is "4294967295". The same marker
            // is used for both voltage readings below.
            option_qualityIndex.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            option_qualityIndex.WriteAddress = -1;
            option_qualityIndex.Num_bytes = 1;
            option_qualityIndex.Multiplier = 1;
            option_qualityIndex.Unit_Exponent = 1;
            option_qualityIndex.MeasureUnit = MeasureUnits.Humidity;
            signalQualyIndex.AnalogInfo = option_qualityIndex;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalQualyIndex);
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            // The seven flag diagnostics each get a DiagnosticInfoDigitalModule that shares its
            // first three arguments with the others. They differ only in the last argument, which
            // runs 1 to 7 in the same order the flags are added.
            DiagnosticInfoDigitalModule  diag_pow_voltage_drop = new DiagnosticInfoDigitalModule(8, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 1);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_powvoltage_drop, SchedulerPriority.LOWEST_PRIORITY, diag_pow_voltage_drop, 6, 1));
            this.SignalDiagnosticPowVoltageDrop.Relationship = "diagnostic_pow_voltage_drop";
            DiagnosticInfoDigitalModule diag_d_voltage_drop = new DiagnosticInfoDigitalModule(8, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 2);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_dvoltage_drop, SchedulerPriority.LOWEST_PRIORITY, diag_d_voltage_drop, 7, 1));
            this.SignalDiagnosticDVoltageDrop.Relationship = "diagnostic_d_voltage_drop";
            DiagnosticInfoDigitalModule diag_base_holder_fault = new DiagnosticInfoDigitalModule(8, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 3);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_base_holder_fault, SchedulerPriority.LOWEST_PRIORITY, diag_base_holder_fault, 8, 1));
            this.SignalDiagnosticBaseHolderFault.Relationship = "diagnostic_base_holder_fault";
            DiagnosticInfoDigitalModule diag_local_button_fault = new DiagnosticInfoDigitalModule(8, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 4);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_local_button_fault, SchedulerPriority.LOWEST_PRIORITY, diag_local_button_fault, 9, 1));
            this.SignalDiagnosticLocalButtonFault.Relationship = "diagnostic_local_button_fault";
            DiagnosticInfoDigitalModule diag_calibration_error = new DiagnosticInfoDigitalModule(8, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 5);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_calibration_error, SchedulerPriority.LOWEST_PRIORITY, diag_calibration_error, 10, 1));
            this.SignalDiagnosticCalibrationError.Relationship = "diagnostic_calibration_error";
            DiagnosticInfoDigitalModule diag_sensor_error = new DiagnosticInfoDigitalModule(8, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 6);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_sensorerror, SchedulerPriority.LOWEST_PRIORITY, diag_sensor_error, 11, 1));
            this.SignalDiagnosticSensorError.Relationship = "diagnostic_sensor_error";
            DiagnosticInfoDigitalModule diag_cross_talk = new DiagnosticInfoDigitalModule(8, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 7);
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_crosstalk, SchedulerPriority.LOWEST_PRIORITY, diag_cross_talk, 12, 1));
            this.SignalDiagnosticCrossTalk.Relationship = "diagnostic_cross_talk";

            // Supply voltage is read as one byte with a 0.1 multiplier and an offset of 100,
            // limited to 10 to 35.5. It sits at diagnostic index 10, so SignalDiagnosticPowVoltage
            // picks it up.
            Signal signalPowVoltage = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_powvoltage, SchedulerPriority.LOWEST_PRIORITY, 13, 1) as Signal;
            OptionAnalogueSignal option_powvoltage = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PowVoltage, this) as OptionAnalogueSignal;
            option_powvoltage.Min_Value = 10;
            option_powvoltage.Max_Value = 35.5;
            option_powvoltage.Priority = SchedulerPriority.LOW_PRIORITY;
            option_powvoltage.ReadAddress = 0x09;
            option_powvoltage.Offset = 100;
            option_powvoltage.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            option_powvoltage.WriteAddress = -1;
            option_powvoltage.Num_bytes = 1;
            option_powvoltage.Multiplier = 0.1;
            option_powvoltage.Unit_Exponent = 1;
            option_powvoltage.MeasureUnit = MeasureUnits.Volt;
            signalPowVoltage.AnalogInfo = option_powvoltage;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalPowVoltage);
            this.SignalDiagnosticPowVoltage.Relationship = "diagnostic_pow_voltage";

            // Bus voltage uses the same 0.1 multiplier without an offset and is limited to 0 to
            // 25.5. It is the last diagnostic, at index 11, and its Relationship is "vbus" rather
            // than a diagnostic_ name.
            Signal signalVBus = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_dvoltage, SchedulerPriority.LOWEST_PRIORITY, 14, 1) as Signal;
            OptionAnalogueSignal option_dvoltage = FactoryOption.GetOption(OptionFamilies.Module_Analogue_DVoltage, this) as OptionAnalogueSignal;
            option_dvoltage.Min_Value = 0;
            option_dvoltage.Max_Value = 25.5;
            option_dvoltage.Priority = SchedulerPriority.LOW_PRIORITY;
            option_dvoltage.ReadAddress = 0x0A;
            option_dvoltage.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            option_dvoltage.WriteAddress = -1;
            option_dvoltage.Num_bytes = 1;
            option_dvoltage.Multiplier = 0.1;
            option_dvoltage.Unit_Exponent = 1;
            option_dvoltage.MeasureUnit = MeasureUnits.Volt;
            signalVBus.AnalogInfo = option_dvoltage;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalVBus);
            this.SignalDiagnosticDVoltage.Relationship = "vbus";

            #endregion


            // The identifier is kept in _cpOtionId so CarParkOption can find the same option
            // object later. It is built from this element's UId, so each module gets its own
            // identifier.
            _cpOtionId = new OptionIdentifier(this.UId, "Options.CarParkIndoorModule", "ModuleProperty");

            // Clearing before the Add leaves the lane options as the only entry in
            // AvailableOptions. A repeated call to OnInit therefore replaces the entry instead of
            // adding a second one that could match the same identifier, which would make
            // SingleOrDefault in CarParkOption throw.
            this.Properties.Clear();
            this.AvailableOptions.Clear();
            this.AvailableOptions.Add(OptionsFactory.Instance.GetOption<CarParkLaneModuleOptions>(_cpOtionId, true));

        }


        /// <summary>
        /// Only delegates to the base; this class adds no revision-specific handling of its own.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            base.SwitchToRevision(rev);
        }

        #endregion

        #region Guidelines
        /// <summary>
        /// These accessors read fixed list positions and cast with as. They return null if the item
        /// there is of another type, and they depend on OnInit having filled the lists first. Input
        /// 0 is temperature and input 1 is bay status A, matching the Add order.
        /// </summary>
        public ModuleSignal SignalInputTemperature => this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        public ModuleSignal SignalInputBayStatusA => this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;

        /// <summary>
        /// Indexes 0 to 11 must match the order of the Add calls in the Diagnostics region of
        /// OnInit. For example, moving the quality index Add would leave
        /// SignalDiagnostic3QualityIndex pointing at a different signal.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence => this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticPowVoltageDrop => this.ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticDVoltageDrop => this.ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticBaseHolderFault => this.ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticLocalButtonFault => this.ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticCalibrationError => this.ProvidedSignals[SignalDirections.Diagnostic][7] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticSensorError => this.ProvidedSignals[SignalDirections.Diagnostic][8] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticCrossTalk => this.ProvidedSignals[SignalDirections.Diagnostic][9] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticPowVoltage => this.ProvidedSignals[SignalDirections.Diagnostic][10] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnosticDVoltage => this.ProvidedSignals[SignalDirections.Diagnostic][11] as ModuleSignalDiagnostic;

        #endregion

        #region Options
        /// <summary>
        /// Looks up the option whose Identifier equals _cpOtionId. SingleOrDefault gives null when
        /// none matches and throws InvalidOperationException when more than one does. The as cast
        /// gives null if the match is not a CarParkLaneModuleOptions. It relies on OnInit having
        /// set _cpOtionId and added the option.
        /// </summary>
        public CarParkLaneModuleOptions CarParkOption
        {
            get { return this.AvailableOptions.SingleOrDefault(o => _cpOtionId.Equals(o.Identifier)) as CarParkLaneModuleOptions; }
        }
 

        #endregion
    }
}
