/*
 * Describes one Smart Dupline module with eight analogue input measurements and five diagnostic
 * signals, and answers one kind of request. GetNewInstance builds the module and sets its
 * location. OnInit then sets firmware revision data and bus load, and adds each signal with its
 * read layout to ProvidedSignals. The typed getters find signals only by their position in those
 * lists, so they rely on the order in which OnInit adds them. Execute answers only a
 * DuplineResetCounterRawPacketsRequest, and it does so by adding one Smart Dupline write command
 * to the response.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Requests;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// A module whose signals all come from OnInit; both constructors pass the same product code,
    /// element family and network family to SmartDuplineBase, and only the restore constructor also
    /// passes a stored id.
    /// </summary>
    internal class PNSH2EM16A230 : SmartDuplineBase
    {
        /// ------------------------------------------------------------
        /// <summary>
        /// Constructor used in AvailableProduct prototype.
        /// </summary>
        /// ------------------------------------------------------------
        public PNSH2EM16A230()
            : base("SH2EM16A230", ElementFamilies.Module__ReleModule, NetworkFamilies.SmartDupline)
        {
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// Constructor used to restore an element with specified id.
        /// </summary>
        /// ------------------------------------------------------------
        public PNSH2EM16A230(int idToRestore)
            : base("SH2EM16A230", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Get a new instance under specific product and parameter specified.
        /// </summary>
        public static PNSH2EM16A230 GetNewInstance(InstanceParameter instParam)
        {
            // A Uid with a value restores the module with that id, for example Uid 57 calls the
            // restore constructor with 57; a null Uid takes the prototype constructor.
            PNSH2EM16A230 module;
            if (instParam.Uid.HasValue)
            {
                module = new PNSH2EM16A230(instParam.Uid.Value);
            }
            else
            {
                module = new PNSH2EM16A230();
            }
            // The location is set after either constructor has run, so every new instance takes
            // the location from instParam whichever path built it.
            module.CurrentLocation = instParam.Location;
            return module;
        }

        /// <summary>
        /// Init this module.
        /// </summary>
        protected override void OnInit()
        {
            // Every assignment below runs after base.OnInit returns, so these values replace any
            // that the base set on the same properties.
            base.OnInit();

            // Module_IF1_003 SR Codice _Firmware
            Revision.TypeFamily = 6;
            Revision.TypeSubFamily = 32;
            // The chained assignment gives MaxFwRevision and Current the same value, 7.
            Revision.MaxFwRevision = Revision.Current = 7;
            Revision.MinFwRevision = 0;
            // The single compatibility entry lists every revision from MinFwRevision 0 through
            // MaxFwRevision 7.
            Revision.Compatibility.Add("0,1,2,3,4,5,6,7");

            // il calcolo viene preso dal file employment_file_dp_tx_format.xlsm
            // tab -> datasheet_tpi_intercom_mb_tr
            // valori nelle celle N67 e N36
            this.BusLoad = new BusLoad(1, 4.5);

            // NB: Il Read Address è gli indirizzi di lettura (Da Slave a Master)
            DiagnosticInfo diagnosticInfo;

            #region "Input"

            #region PWh
            // Input signals must be added in this order: kWhac becomes index 0 of the input list,
            // which is where SignalInput1AnalogueWh reads it, and each later block takes the next
            // index.
            Signal signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_KWh, 1, 1) as Signal;
            signal.Relationship = "kWhac";
            signal.SystemName = "kWhac";
            var analogOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            analogOption.Min_Value = 0;
            // The raw 4-byte value is scaled by the 0.1 multiplier, for example a raw 12345 gives
            // 1234.5 kWh.
            analogOption.Max_Value = 9.99999999E+07;
            analogOption.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption.ReadAddress = 4;
            // The invariant culture gives the invalid marker the digits of UInt32.MaxValue with no
            // culture-specific formatting.
            analogOption.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption.WriteAddress = -1;
            // This reading covers four bytes from address 4, which ends just before the demand
            // reading starts at address 8.
            analogOption.Num_bytes = 4;
            analogOption.Multiplier = 0.1;
            analogOption.Unit_Exponent = 1;
            analogOption.MeasureUnit = FENTATIA.Common.MeasureUnits.Kwh;
            signal.AnalogInfo = analogOption;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            #endregion

            #region DMDkWsys
            // The demand reading goes to input index 1, which SignalInput2AnalogueWdmd reads.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kWdmd, 2, 1) as Signal;
            signal.Relationship = "DMDkWsys";
            signal.SystemName = "DMDkWsys";
            analogOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            analogOption.Min_Value = 0;
            analogOption.Max_Value = 10000;
            analogOption.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption.ReadAddress = 8;
            analogOption.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption.WriteAddress = -1;
            analogOption.Num_bytes = 4;
            // With the 0.0001 multiplier, a raw 25000 gives 2.5 kW.
            analogOption.Multiplier = 0.0001;
            analogOption.Unit_Exponent = 1;
            analogOption.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            signal.AnalogInfo = analogOption;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            #endregion

            #region PWsys
            // The system power reading goes to input index 2; its four bytes start at 12, right
            // after the four bytes at 8.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kW, 3, 1) as Signal;
            signal.Relationship = "kWsys";
            signal.SystemName = "kWsys";
            analogOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            analogOption.Min_Value = 0;
            analogOption.Max_Value = 10000;
            analogOption.Priority = SchedulerPriority.LOW_PRIORITY;
            // This read address differs from the one of the demand signal, so each signal reads
            // its own four bytes; changing one address does not move the other.
            analogOption.ReadAddress = 12;
            analogOption.WriteAddress = -1;
            analogOption.Num_bytes = 4;
            analogOption.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption.Multiplier = 0.0001;
            analogOption.Unit_Exponent = 1;
            analogOption.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            signal.AnalogInfo = analogOption;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            #endregion

            #region PVAsys
            // Apparent power goes to input index 3 and reads four bytes from address 16; its
            // scaling matches the kW readings, so a raw 10000 gives 1 kVA.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kVA, 4, 1) as Signal;
            signal.Relationship = "kVAsys";
            signal.SystemName = "kVAsys";
            analogOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVA, this) as OptionAnalogueSignal;
            analogOption.Min_Value = 0;
            analogOption.Max_Value = 10000;
            analogOption.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption.ReadAddress = 16;
            analogOption.WriteAddress = -1;
            analogOption.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption.Num_bytes = 4;
            analogOption.Multiplier = 0.0001;
            analogOption.Unit_Exponent = 1;
            analogOption.MeasureUnit = FENTATIA.Common.MeasureUnits.KVA;
            signal.AnalogInfo = analogOption;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            #endregion

            #region PVArsys
            // Reactive power goes to input index 4; its four bytes at address 20 run through 23,
            // the last of the 4-byte readings.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kVAr, 5, 1) as Signal;
            signal.Relationship = "kvarsys";
            signal.SystemName = "kvarsys";
            analogOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVAr, this) as OptionAnalogueSignal;
            analogOption.Min_Value = 0;
            analogOption.Max_Value = 10000;
            analogOption.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption.ReadAddress = 20;
            analogOption.WriteAddress = -1;
            analogOption.Num_bytes = 4;
            analogOption.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOption.Multiplier = 0.0001;
            analogOption.Unit_Exponent = 1;
            analogOption.MeasureUnit = FENTATIA.Common.MeasureUnits.kVAR;
            signal.AnalogInfo = analogOption;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            #endregion

            #region Ilsys
            // Current goes to input index 5 and is the first 2-byte reading, at address 24.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_A, 6, 1) as Signal;
            signal.Relationship = "Alsys";
            signal.SystemName = "Alsys";
            analogOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            analogOption.Min_Value = 0;
            analogOption.Max_Value = 32;
            analogOption.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption.ReadAddress = 24;
            analogOption.WriteAddress = -1;
            analogOption.Num_bytes = 2;
            // The 2-byte readings use 32767 as their invalid marker, which is the largest signed
            // 16-bit value, and not UInt32.MaxValue.
            analogOption.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            // With the 0.001 multiplier, a raw 16000 gives 16 A.
            analogOption.Multiplier = 0.001;
            analogOption.Unit_Exponent = 1;
            analogOption.MeasureUnit = FENTATIA.Common.MeasureUnits.Ampere;
            signal.AnalogInfo = analogOption;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            #endregion

            #region Vlnsys
            // Voltage goes to input index 6 and reads two bytes at address 26.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_V, 7, 1) as Signal;
            signal.Relationship = "Vlnsys";
            signal.SystemName = "Vlnsys";
            analogOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            analogOption.Min_Value = 0;
            analogOption.Max_Value = 300;
            analogOption.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption.ReadAddress = 26;
            analogOption.WriteAddress = -1;
            analogOption.Num_bytes = 2;
            analogOption.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            // With the 0.1 multiplier, a raw 2300 gives 230.0 V.
            analogOption.Multiplier = 0.1;
            analogOption.Unit_Exponent = 1;
            analogOption.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
            signal.AnalogInfo = analogOption;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            #endregion

            #region PFsys
            // The power factor goes to input index 7 and reads two bytes at address 28, so the
            // input readings fill addresses 4 through 29 with no gap.
            signal = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_PF, 8, 1) as Signal;
            signal.Relationship = "PFsys";
            signal.SystemName = "PFsys";
            analogOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PF, this) as OptionAnalogueSignal;
            // This is the only input whose minimum is below zero, so a power factor reading can be
            // negative.
            analogOption.Min_Value = -999;
            analogOption.Max_Value = 1000;
            analogOption.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOption.ReadAddress = 28;
            analogOption.WriteAddress = -1;
            analogOption.Num_bytes = 2;
            // With the 0.001 multiplier, a raw 850 gives 0.85 and a raw -999 gives -0.999.
            analogOption.Multiplier = 0.001;
            analogOption.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            analogOption.Unit_Exponent = 1;
            analogOption.MeasureUnit = FENTATIA.Common.MeasureUnits.PF;
            signal.AnalogInfo = analogOption;
            ProvidedSignals[SignalDirections.Input].Add(signal);
            #endregion

            #region Diagnostic

            #region diagnostic_presence
            // The Add must come before the next line, because SignalDiagnostic1Presence reads
            // index 0 of the diagnostic list and finds the signal only once it has been added.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 9, 1, true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            #endregion

            #region diagnostic_configuration_ok
            // The configuration signal becomes diagnostic index 1; as with presence, it is named
            // after it has been added.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 10, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            #endregion
            #region alarm_qi

            // Module_IG1c_Base01_004 Engineering: Diagnostica REVISIONE ANALOGICO
            Signal signalan = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                SchedulerPriority.LOWEST_PRIORITY, 11, 1, true) as Signal;
            // The quality index has its own analogue option, a single byte at address 3 read with
            // multiplier 1, so a raw 87 gives 87 percent.
            var analogOptionDia = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogOptionDia.Min_Value = 0;
            analogOptionDia.Max_Value = 100;
            analogOptionDia.Priority = SchedulerPriority.LOW_PRIORITY;
            analogOptionDia.ReadAddress = 3;
            analogOptionDia.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogOptionDia.WriteAddress = -1;
            analogOptionDia.Num_bytes = 1;
            analogOptionDia.Multiplier = 1;
            analogOptionDia.Unit_Exponent = 1;
            analogOptionDia.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            // The analogue info is attached before the signal is added, so by the time it reaches
            // the diagnostic list its read layout is complete.
            signalan.AnalogInfo = analogOptionDia;

            // This becomes diagnostic index 2, which SignalDiagnostic3QualityIndex reads; the
            // names set on the next two lines depend on this Add.
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalan);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            #endregion

            #region SignalDiagnostic4OverLoad
            // Module_IG1c_Base01_004 Engineering: diagnostic_overload_warning
            diagnosticInfo = new DiagnosticInfoDigitalModule(30,
            DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);

            // This overload warning signal becomes diagnostic index 3. Its diagnostic info, built
            // just above, has the same first three arguments as the one for the hardware error
            // signal, and the last argument is 0 here where the other has 3.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning,
                SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 12, 1, true));
            // The name is set through the getter for index 3, so this line must stay after the Add
            // above.
            SignalDiagnostic4OverLoad.Relationship = "diagnostic_overload_warning";
            this.SignalDiagnostic4OverLoad.SystemName = "diagnostic_overload_warning";
            #endregion

            #region SignalDiagnostic5HwError
            // Module_IF1_010 Engineering: diagnostic_hw_error
            diagnosticInfo = new DiagnosticInfoDigitalModule(30,
            DiagnosticInfoDigitalModule.DataLength.Byte, 1, 3);

            // The hardware error signal becomes diagnostic index 4, the last of the five, and is
            // named through SignalDiagnostic5HwError once it is added.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_HwError,
                SchedulerPriority.LOWEST_PRIORITY, diagnosticInfo, 13, 1, true));
            SignalDiagnostic5HwError.Relationship = "diagnostic_hw_error";
            this.SignalDiagnostic5HwError.SystemName = "diagnostic_hw_error";
            #endregion

            #endregion

            #endregion

            // Pulisci le proprietà del dispositivo
            this.Properties.Clear();
        }

        /// <summary>
        /// Each getter returns the item at a fixed position in the input list, so it gives the
        /// right signal only after OnInit has added the signals in this order; the 'as' cast
        /// returns null if the item there is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1AnalogueWh { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        /// <summary>
        /// Index 1 holds the demand reading added second in OnInit.
        /// </summary>
        public ModuleSignal SignalInput2AnalogueWdmd { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        /// <summary>
        /// Index 2 holds the system power reading added third.
        /// </summary>
        public ModuleSignal SignalInput3AnalogueW { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }

        /// <summary>
        /// Index 3 holds the apparent power reading.
        /// </summary>
        public ModuleSignal SignalInput4AnalogueVA { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// Index 4 holds the reactive power reading.
        /// </summary>
        public ModuleSignal SignalInput5AnalogueVAr { get { return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; } }

        /// <summary>
        /// Index 5 holds the current reading, the first of the 2-byte values.
        /// </summary>
        public ModuleSignal SignalInput6AnalogueA { get { return ProvidedSignals[SignalDirections.Input][5] as ModuleSignal; } }

        /// <summary>
        /// Index 6 holds the voltage reading.
        /// </summary>
        public ModuleSignal SignalInput7AnalogueV { get { return ProvidedSignals[SignalDirections.Input][6] as ModuleSignal; } }

        /// <summary>
        /// Index 7 holds the power factor reading, the last input signal added.
        /// </summary>
        public ModuleSignal SignalInput8AnaloguePF { get { return ProvidedSignals[SignalDirections.Input][7] as ModuleSignal; } }

        /// <summary>
        /// The diagnostic getters index the diagnostic list the same way, so they follow the order
        /// of the Adds in OnInit; the 'as' cast gives null for an item that is not a
        /// ModuleSignalDiagnostic.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Index 2 holds the quality index signal, the only diagnostic that carries analogue info.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic4OverLoad { get { return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Index 4 holds the hardware error signal, added last in OnInit.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic5HwError { get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Only a DuplineResetCounterRawPacketsRequest gets a response; for any other request this
        /// override returns null and does not call the base class.
        /// </summary>
        public override IResponse Execute(IRequest requestToExecute)
        {            
            IResponse response = null;

            // The type test both picks the handler and makes the cast on the next line safe.
            if (requestToExecute is DuplineResetCounterRawPacketsRequest)
                response = GetResponse((DuplineResetCounterRawPacketsRequest)requestToExecute);

            return response;
        }


        /// <summary>
        /// The factory builds the response object; the result is used only if it is a
        /// DuplineResetCounterRawPacketsResponse, and the method then adds one write command to it.
        /// </summary>
        DuplineResetCounterRawPacketsResponse GetResponse(DuplineResetCounterRawPacketsRequest duplineResetCounterRawPacketsRequest)
        {
            var response = ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest)
                as DuplineResetCounterRawPacketsResponse;

            // A factory result of another type gives null, which Execute passes on, so a caller
            // gets the same null as for a request this module does not handle.
            if (response == null)
                return null;

            // The command takes this module's address as a byte, then the WIREW0 secondary address
            // and the No_Ack index as integers, then two zero arguments.
            response.AddSmartDuplineWriteCommand(
                this.AddressAsByte(),
                (int)Sec_Addr_Enum.WIREW0, // 64
                (int)IndexWIREW0.No_Ack, // 32
                0,
                0);

            // The response goes back holding the write command added on the lines above.
            return response;
        }
    }
}
