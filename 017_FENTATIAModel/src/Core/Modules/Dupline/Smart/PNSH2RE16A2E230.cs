/*
 * Describes one relay module on a Smart Dupline network. OnInit fills the base class's signal
 * lists and option table with eight analogue inputs, two relay outputs, six diagnostic signals and
 * one relay option. Each analogue signal carries the read address, byte width, range, multiplier
 * and unit used to read it. The typed properties further down return those signals by list
 * position, so they depend on OnInit adding them in exactly the order shown. GetNewInstance is the
 * creation path and chooses between a new and a restored identity. Execute answers only a request
 * to reset the raw packet counter, by queuing a single write command.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    using System;
    using System.Globalization;

    using FENTATIA.Common;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Core.Requests;
    using FENTATIA.Model.Diagnostics;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// The class declares no fields of its own. Every property is a view over the base class's
    /// ProvidedSignals and Properties collections, which OnInit populates.
    /// </summary>
    internal class PNSH2RE16A2E230 : SmartDuplineBase
    {
        #region Construction

        /// <summary>
        /// Creates a module with a new identity. Both constructors pass the same type string and
        /// the relay-module and Smart Dupline families to the base; they differ only in whether an
        /// id is supplied.
        /// </summary>
        public PNSH2RE16A2E230()
            : base("SH2RE16A2E230", ElementFamilies.Module__ReleModule, NetworkFamilies.SmartDupline)
        {
            // empty
        }

        /// <summary>
        /// Rebuilds a module under an existing id. GetNewInstance takes this path when the instance
        /// parameter carries a Uid.
        /// </summary>
        public PNSH2RE16A2E230(int idToRestore)
            : base("SH2RE16A2E230", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SmartDupline)
        {
            // empty
        }

        #endregion

        #region From SmartDupLineBase


        /// <summary>
        /// Factory entry point. A Uid with a value selects the restoring constructor; otherwise the
        /// parameterless constructor is used. In both cases the location is copied from the
        /// parameter. A null instParam throws NullReferenceException on its first access.
        /// </summary>
        public static PNSH2RE16A2E230 GetNewInstance(InstanceParameter instParam)
        {
            PNSH2RE16A2E230 newInstance = null;

            // The test is HasValue, not the value itself. A Uid of 0 that has a value still takes
            // the restore path.
            if (instParam.Uid.HasValue)
            {
                newInstance = new PNSH2RE16A2E230(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNSH2RE16A2E230();
            }

            // Location is assigned only after the constructor returns, so code running inside
            // either constructor cannot see it.
            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        /// <summary>
        /// Builds the whole signal and option layout after base.OnInit has run. The index-based
        /// getters below assume each direction's list holds exactly the signals added here, in this
        /// order. Inserting, removing or reordering an Add shifts every later index and makes the
        /// getters return the wrong signal.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            this.Revision.TypeFamily = 6;
            this.Revision.TypeSubFamily = 16;
            // The chained assignment sets both Current and MaxFwRevision to 7, so a new instance
            // starts with its current revision equal to the maximum.
            this.Revision.Current = this.Revision.MaxFwRevision = 7;
            this.Revision.MinFwRevision = 0;
            // The compatibility entry is one comma-separated string that covers every revision
            // from MinFwRevision 0 to MaxFwRevision 7. Changing either bound without editing this
            // string leaves the two out of step.
            this.Revision.Compatibility.Add("0,1,2,3,4,5,6,7");

            #region Bus Load        

            this.BusLoad = new BusLoad(1, 4.5);

            #endregion

            #region Signal Initialization

            // Output/Input _______________________________________________________ 

            #region OutPut Module
            #region Input Signal (STATUS)

            // Input Modulo Analogico 1
            var SignalInput1AnalogueWh = FactorySignal.GetSignal(
                                              this,
                                              SignalDirections.Input,
                                              SignalModalities.In_Real_Analogue_KWh,
                                              1,
                                              1,
                                              null,
                                              true) as Signal;

            // Inside OnInit, each local variable named like a property hides that property. These
            // assignments therefore go to the local Signal object, not through the index-based
            // getter. If the factory returns something other than a Signal, the 'as' cast yields
            // null and this line throws NullReferenceException. Relationship and SystemName
            // receive the same string for every signal in this file.
            SignalInput1AnalogueWh.Relationship = "kWhac";
            SignalInput1AnalogueWh.SystemName = "kWhac";

            // Each analogue input gets its own option object from FactoryOption, keyed by a
            // measurement family. If the option type does not match, the 'as' cast makes the next
            // assignment throw rather than this line.
            var analogInfo1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            analogInfo1.Min_Value = 0;
            analogInfo1.Max_Value = 99999999;
            analogInfo1.Priority = SchedulerPriority.LOW_PRIORITY;
            // The read addresses pack the analogue inputs back to back. The five 4-byte values
            // start at 4, 8, 12, 16 and 20, so the last one ends at 24. The three 2-byte values
            // then start at 24, 26 and 28 and end at 30. Changing a Num_bytes value without
            // shifting the following addresses would make two readings overlap.
            analogInfo1.ReadAddress = 4;
            // InvalidValue is stored as text. Formatting with the invariant culture always gives
            // 4294967295, whatever the machine's regional settings are.
            analogInfo1.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo1.WriteAddress = -1;
            analogInfo1.Num_bytes = 4;
            // Inputs 1 to 5 all use Num_bytes 4 and an InvalidValue of uint.MaxValue. This input
            // differs from the next four in its multiplier: 0.1 with kWh here, against 0.0001 for
            // inputs 2 to 5.
            analogInfo1.Multiplier = 0.1;
            analogInfo1.Unit_Exponent = 1;
            analogInfo1.MeasureUnit = MeasureUnits.Kwh;

            SignalInput1AnalogueWh.AnalogInfo = analogInfo1;

            // The position of this Add fixes the index used by the matching getter. This signal is
            // index 0 of the input list, read back by SignalInput1AnalogueWh, and the eight inputs
            // continue in order up to index 7.
            this.ProvidedSignals[SignalDirections.Input].Add(SignalInput1AnalogueWh);


            // Input Modulo Analogico 2
            var SignalInput2AnalogueWdmd = FactorySignal.GetSignal(
                                            this,
                                            SignalDirections.Input,
                                            SignalModalities.In_Real_Analogue_kWdmd,
                                            2,
                                            1,
                                            null,
                                            true) as Signal;

            SignalInput2AnalogueWdmd.Relationship = "DMDkWsys";
            SignalInput2AnalogueWdmd.SystemName = "DMDkWsys";

            // Inputs 2 to 5 differ only in signal modality, option family, read address and unit.
            // The range 0 to 10000 and the multiplier 0.0001 are the same for all four.
            var analogInfo2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            analogInfo2.Min_Value = 0;
            analogInfo2.Max_Value = 10000;
            analogInfo2.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo2.ReadAddress = 8;
            analogInfo2.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo2.WriteAddress = -1;
            analogInfo2.Num_bytes = 4;
            analogInfo2.Multiplier = 0.0001;
            analogInfo2.Unit_Exponent = 1;
            analogInfo2.MeasureUnit = MeasureUnits.Watt;

            SignalInput2AnalogueWdmd.AnalogInfo = analogInfo2;

            // Index 1 of the input list, read by SignalInput2AnalogueWdmd.
            this.ProvidedSignals[SignalDirections.Input].Add(SignalInput2AnalogueWdmd);


            // Input Modulo Analogico 3
            var SignalInput3AnalogueW = FactorySignal.GetSignal(
                                          this,
                                          SignalDirections.Input,
                                          SignalModalities.In_Real_Analogue_kW,
                                          3,
                                          1,
                                          null,
                                          true) as Signal;

            SignalInput3AnalogueW.Relationship = "kWsys";
            SignalInput3AnalogueW.SystemName = "kWsys";

            var analogInfo3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            analogInfo3.Min_Value = 0;
            analogInfo3.Max_Value = 10000;
            analogInfo3.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo3.ReadAddress = 12;
            analogInfo3.WriteAddress = -1;
            analogInfo3.Num_bytes = 4;
            analogInfo3.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo3.Multiplier = 0.0001;
            analogInfo3.Unit_Exponent = 1;
            analogInfo3.MeasureUnit = MeasureUnits.Watt;

            SignalInput3AnalogueW.AnalogInfo = analogInfo3;

            // Index 2 of the input list, read by SignalInput3AnalogueW.
            this.ProvidedSignals[SignalDirections.Input].Add(SignalInput3AnalogueW);


            // Input Modulo Analogico 4
            var SignalInput4AnalogueVA = FactorySignal.GetSignal(
                                          this,
                                          SignalDirections.Input,
                                          SignalModalities.In_Real_Analogue_kVA,
                                          4,
                                          1,
                                          null,
                                          true) as Signal;

            SignalInput4AnalogueVA.Relationship = "kVAsys";
            SignalInput4AnalogueVA.SystemName = "kVAsys";

            var analogInfo4 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVA, this) as OptionAnalogueSignal;
            analogInfo4.Min_Value = 0;
            analogInfo4.Max_Value = 10000;
            analogInfo4.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo4.ReadAddress = 16;
            analogInfo4.WriteAddress = -1;
            analogInfo4.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo4.Num_bytes = 4;
            analogInfo4.Multiplier = 0.0001;
            analogInfo4.Unit_Exponent = 1;
            analogInfo4.MeasureUnit = MeasureUnits.VA;

            SignalInput4AnalogueVA.AnalogInfo = analogInfo4;

            // Index 3 of the input list, read by SignalInput4AnalogueVA.
            this.ProvidedSignals[SignalDirections.Input].Add(SignalInput4AnalogueVA);


            // Input Modulo Analogico 5
            var SignalInput5AnalogueVAr = FactorySignal.GetSignal(
                                          this,
                                          SignalDirections.Input,
                                          SignalModalities.In_Real_Analogue_kVAr,
                                          5,
                                          1,
                                          null,
                                          true) as Signal;

            SignalInput5AnalogueVAr.Relationship = "kvarsys";
            SignalInput5AnalogueVAr.SystemName = "kvarsys";

            var analogInfo5 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVAr, this) as OptionAnalogueSignal;
            analogInfo5.Min_Value = 0;
            analogInfo5.Max_Value = 10000;
            analogInfo5.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo5.ReadAddress = 20;
            analogInfo5.WriteAddress = -1;
            analogInfo5.Num_bytes = 4;
            analogInfo5.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo5.Multiplier = 0.0001;
            analogInfo5.Unit_Exponent = 1;
            analogInfo5.MeasureUnit = MeasureUnits.VAR;

            SignalInput5AnalogueVAr.AnalogInfo = analogInfo5;

            // Index 4 of the input list, read by SignalInput5AnalogueVAr.
            this.ProvidedSignals[SignalDirections.Input].Add(SignalInput5AnalogueVAr);


            // Input Modulo Analogico 6
            var SignalInput6AnalogueA = FactorySignal.GetSignal(
                                          this,
                                          SignalDirections.Input,
                                          SignalModalities.In_Real_Analogue_A,
                                          6,
                                          1,
                                          null,
                                          true) as Signal;

            SignalInput6AnalogueA.Relationship = "Alsys";
            SignalInput6AnalogueA.SystemName = "Alsys";

            var analogInfo6 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            analogInfo6.Min_Value = 0;
            analogInfo6.Max_Value = 32;
            analogInfo6.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo6.ReadAddress = 24;
            analogInfo6.WriteAddress = -1;
            // From this input onwards the values are 2 bytes wide, and InvalidValue switches to
            // short.MaxValue. The invariant culture formats that as 32767.
            analogInfo6.Num_bytes = 2;
            analogInfo6.InvalidValue = Convert.ToString(short.MaxValue, CultureInfo.InvariantCulture);
            analogInfo6.Multiplier = 0.001;
            analogInfo6.Unit_Exponent = 1;
            analogInfo6.MeasureUnit = MeasureUnits.Ampere;

            SignalInput6AnalogueA.AnalogInfo = analogInfo6;

            // Index 5 of the input list, read by SignalInput6AnalogueA.
            this.ProvidedSignals[SignalDirections.Input].Add(SignalInput6AnalogueA);


            // Input Modulo Analogico 7
            var SignalInput7AnalogueV = FactorySignal.GetSignal(
                                          this,
                                          SignalDirections.Input,
                                          SignalModalities.In_Real_Analogue_V,
                                          7,
                                          1,
                                          null,
                                          true) as Signal;

            SignalInput7AnalogueV.Relationship = "Vlnsys";
            SignalInput7AnalogueV.SystemName = "Vlnsys";

            var analogInfo7 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            analogInfo7.Min_Value = 0;
            analogInfo7.Max_Value = 300;
            analogInfo7.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo7.ReadAddress = 26;
            analogInfo7.WriteAddress = -1;
            analogInfo7.Num_bytes = 2;
            analogInfo7.InvalidValue = Convert.ToString(short.MaxValue, CultureInfo.InvariantCulture);
            analogInfo7.Multiplier = 0.1;
            analogInfo7.Unit_Exponent = 1;
            analogInfo7.MeasureUnit = MeasureUnits.Volt;

            SignalInput7AnalogueV.AnalogInfo = analogInfo7;

            // Index 6 of the input list, read by SignalInput7AnalogueV.
            this.ProvidedSignals[SignalDirections.Input].Add(SignalInput7AnalogueV);


            // Input Modulo Analogico 8
            var SignalInput8AnaloguePF = FactorySignal.GetSignal(
                                          this,
                                          SignalDirections.Input,
                                          SignalModalities.In_Real_Analogue_PF,
                                          8,
                                          1,
                                          null,
                                          true) as Signal;

            SignalInput8AnaloguePF.Relationship = "PFsys";
            SignalInput8AnaloguePF.SystemName = "PFsys";

            var analogInfo8 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PF, this) as OptionAnalogueSignal;
            // This is the only input whose minimum is negative, -999, with 1000 as its maximum.
            // Every other input starts at 0.
            analogInfo8.Min_Value = -999;
            analogInfo8.Max_Value = 1000;
            analogInfo8.Priority = SchedulerPriority.LOW_PRIORITY;
            analogInfo8.ReadAddress = 28;
            analogInfo8.WriteAddress = -1;
            analogInfo8.Num_bytes = 2;
            analogInfo8.Multiplier = 0.001;
            analogInfo8.InvalidValue = Convert.ToString(short.MaxValue, CultureInfo.InvariantCulture);
            analogInfo8.Unit_Exponent = 1;
            analogInfo8.MeasureUnit = MeasureUnits.PF;

            SignalInput8AnaloguePF.AnalogInfo = analogInfo8;

            // Index 7, the last input, read by SignalInput8AnaloguePF.
            this.ProvidedSignals[SignalDirections.Input].Add(SignalInput8AnaloguePF);

            #endregion

            #region Output Signal (CONTROL)

            // Output Rele 1
            var SignalOutput1 = FactorySignal.GetSignal(
                                          this,
                                          SignalDirections.Output,
                                          SignalModalities.Out_Real_Digital_Rele,
                                          9,
                                          1,
                                          null,
                                          true) as Signal;

            // Both relay outputs name Module_Rele as their related property key. That is the same
            // key under which the relay option is stored in Properties at the end of OnInit.
            SignalOutput1.ProviderRelatedPropertyKey = OptionFamilies.Module_Rele;
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            this.ProvidedSignals[SignalDirections.Output].Add(SignalOutput1);


            // Output Rele 2
            var SignalOutput2 = FactorySignal.GetSignal(
                                          this,
                                          SignalDirections.Output,
                                          SignalModalities.Out_Real_Digital_Rele,
                                          10,
                                          2,
                                          null,
                                          true) as Signal;

            // The numeric arguments continue the sequence used by the inputs. Inputs take 1 to 8,
            // the relays 9 and 10, and the diagnostics 11 to 16. The following argument is 1 for
            // the first relay and 2 for this one.
            SignalOutput2.ProviderRelatedPropertyKey = OptionFamilies.Module_Rele;
            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            // Output index 1, read by SignalOutput2. SignalOutput1 reads index 0.
            this.ProvidedSignals[SignalDirections.Output].Add(SignalOutput2);

            #endregion
            #endregion

            #region Diagnostic Ports
            //__________________________________

            // Output/buffered

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
                                                                            this,
                                                                            SignalDirections.Diagnostic,
                                                                            SignalModalities.In_Real_Digital_Diagnostic_Presence,
                                                                            SchedulerPriority.LOWEST_PRIORITY,
                                                                            11,
                                                                            1,
                                                                            true));
            // This statement goes through the SignalDiagnostic1Presence getter, which reads index
            // 0 of the diagnostic list. It must therefore run after the Add above; swapping the
            // two would index past the end of the list.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
                                                                                    this,
                                                                                    SignalDirections.Diagnostic,
                                                                                    SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY,
                                                                                    12,
                                                                                    1,
                                                                                    true));
            // Same pattern: the Add above must have placed the configuration signal at index 1
            // before the getter reads it.
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            var signalDiagnostic3QualityIndex = FactorySignal.GetDiagnosticSignal(
                                                                                            this,
                                                                                            SignalDirections.Diagnostic,
                                                                                            SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                                                            SchedulerPriority.LOWEST_PRIORITY,
                                                                                            13,
                                                                                            1,
                                                                                            true) as Signal;

            // Unlike the two diagnostics above, the quality-index diagnostic is held in a local
            // first, because it needs an analogue option attached before it is added.
            var analogInfo13 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogInfo13.Min_Value = 0;
            analogInfo13.Max_Value = 100;
            analogInfo13.Priority = SchedulerPriority.LOW_PRIORITY;
            // Read address 3 sits just before the first input at 4. With Num_bytes 1 it ends
            // exactly where that input starts.
            analogInfo13.ReadAddress = 3;
            analogInfo13.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogInfo13.WriteAddress = -1;
            analogInfo13.Num_bytes = 1;
            analogInfo13.Multiplier = 1;
            analogInfo13.Unit_Exponent = 1;
            analogInfo13.MeasureUnit = MeasureUnits.Percentage;

            signalDiagnostic3QualityIndex.AnalogInfo = analogInfo13;

            // Added third, so SignalDiagnostic3QualityIndex reads it at index 2. The two name
            // assignments that follow depend on this Add having already run.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic3QualityIndex);

            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";


            // The remaining three diagnostics each take a DiagnosticInfoDigitalModule built with
            // the same first three arguments, 30, Byte and 1. They differ only in the last
            // argument: 0, 3 and 5. The value 30 equals the end of the 2-byte analogue block
            // computed above.
            var digitalInfo14 = new DiagnosticInfoDigitalModule(
                                                30,
                                                DiagnosticInfoDigitalModule.DataLength.Byte,
                                                1,
                                                0);

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
                                                                                    this,
                                                                                    SignalDirections.Diagnostic,
                                                                                    SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning,
                                                                                    SchedulerPriority.LOWEST_PRIORITY,
                                                                                    digitalInfo14,
                                                                                    14,
                                                                                    1,
                                                                                    true));

            // Index 3 of the diagnostic list. The getter finds this signal only because the three
            // diagnostics before it were added first.
            this.SignalDiagnostic4OverLoad.Relationship = "diagnostic_overload_warning";
            this.SignalDiagnostic4OverLoad.SystemName = "diagnostic_overload_warning";


            var digitalInfo15 = new DiagnosticInfoDigitalModule(
                                                30,
                                                DiagnosticInfoDigitalModule.DataLength.Byte,
                                                1,
                                                3);

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
                                                                                    this,
                                                                                    SignalDirections.Diagnostic,
                                                                                    SignalModalities.In_Real_Digital_Diagnostic_HwError,
                                                                                    SchedulerPriority.LOWEST_PRIORITY,
                                                                                    digitalInfo15,
                                                                                    15,
                                                                                    1,
                                                                                    true));

            // Index 4 of the diagnostic list, read by SignalDiagnostic5HwError.
            this.SignalDiagnostic5HwError.Relationship = "diagnostic_hw_error";
            this.SignalDiagnostic5HwError.SystemName = "diagnostic_hw_error";


            var digitalInfo16 = new DiagnosticInfoDigitalModule(
                                                30,
                                                DiagnosticInfoDigitalModule.DataLength.Byte,
                                                1,
                                                5);

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
                                                                                    this,
                                                                                    SignalDirections.Diagnostic,
                                                                                    SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent,
                                                                                    SchedulerPriority.LOWEST_PRIORITY,
                                                                                    digitalInfo16,
                                                                                    16,
                                                                                    1,
                                                                                    true));

            // Index 5, the last diagnostic. Adding another diagnostic before this one would shift
            // it and break this getter.
            this.SignalDiagnostic6LoadNotPresent.Relationship = "diagnostic_load_not_present";
            this.SignalDiagnostic6LoadNotPresent.SystemName = "diagnostic_load_not_present";


            #endregion
            #region Options

            // Clearing Properties discards any entry present before this point, so the table ends
            // up holding only the relay option added below.
            this.Properties.Clear();

            // Rele _________________________________________________ 

            var optionRele = FactoryOption.GetOption(OptionFamilies.Module_Rele, this) as OptionReleModule;

            // The relay option starts with its fail state on and its cycling values set to 30 and
            // 60. OptionRele later returns this same entry from Properties.
            optionRele.FailStateOn = true;
            optionRele.CyclingOn = 30;
            optionRele.CyclingOff = 60;

            // Stored under Module_Rele. That is the key read back by OptionRele and named by both
            // relay outputs' ProviderRelatedPropertyKey.
            this.Properties.Add(OptionFamilies.Module_Rele, optionRele);
            #endregion // Options            
            #endregion
        }

        #endregion

        #region Properties

        #region Conditioning [Input] Signal

        /// <summary>
        /// The input getters index ProvidedSignals by position and cast with 'as'. An index past
        /// the end throws, and an element of another type yields null. Positions 0 to 7 follow the
        /// Add order in OnInit.
        /// </summary>
        public ModuleSignal SignalInput1AnalogueWh
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput2AnalogueWdmd
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput3AnalogueW
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput4AnalogueVA
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput5AnalogueVAr
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput6AnalogueA
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][5] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput7AnalogueV
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][6] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput8AnaloguePF
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][7] as ModuleSignal;
            }
        }

        #endregion
        #region Control [Output] Signal
        // Relè                          __________________

        public ModuleSignal SignalOutput1
        {
            // The relay getters read positions 0 and 1 of the output list, matching the two Adds
            // in OnInit.
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput2
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }
        #endregion

        #region Diagnostic [BufferedDiagnostics] Signal
        //_________________________

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            // The diagnostic getters read positions 0 to 5 and cast to ModuleSignalDiagnostic.
            // OnInit itself calls them right after each Add to set names, so they must work before
            // OnInit finishes.
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic4OverLoad
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic5HwError
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic6LoadNotPresent
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;
            }
        }

        #endregion

        #region Options

        public OptionReleModule OptionRele
        {
            // Looks up the option by the same key OnInit used. The 'as' cast returns null if the
            // stored object is not an OptionReleModule.
            get { return this.Properties[OptionFamilies.Module_Rele] as OptionReleModule; }
        }

        #endregion

        #endregion

        #region Methods
        /// <summary>
        /// Handles only DuplineResetCounterRawPacketsRequest. Any other request, including null,
        /// fails the 'is' test and returns null, so callers must expect a null response.
        /// </summary>
        public override IResponse Execute(IRequest requestToExecute)
        {
            IResponse retvalue = null;
            if (requestToExecute is DuplineResetCounterRawPacketsRequest)
            {
                retvalue = this.GetResponse(requestToExecute as DuplineResetCounterRawPacketsRequest);
            }
            return retvalue;
        }

        /// <summary>
        /// Lets ReponseFactory create a response for the request, then appends one write command to
        /// it. If the factory result is not a DuplineResetCounterRawPacketsResponse, the cast makes
        /// it null, and null is returned without any command being added.
        /// </summary>
        private DuplineResetCounterRawPacketsResponse GetResponse(DuplineResetCounterRawPacketsRequest duplineResetCounterRawPacketsRequest)
        {
            var response = ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest) as DuplineResetCounterRawPacketsResponse;
            if (response == null)
            {
                return null;
            }

            // The write targets data register 64 with a byte count of 32, as the inline hex notes
            // show. Both values are fixed in this method.
            var dataRegister = 64; // 0x40;
            var totalBytesToWriteOne = 32; // 0x20;
            // The first argument comes from this module's AddressAsByte, so the command carries
            // this instance's address rather than a fixed one. The two trailing zeros are passed
            // to AddSmartDuplineWriteCommand unchanged.
            response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), dataRegister, totalBytesToWriteOne, 0, 0);
            return response;
        }
        #endregion
    }
}
