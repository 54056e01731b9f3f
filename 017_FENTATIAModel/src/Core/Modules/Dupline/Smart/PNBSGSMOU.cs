#region Using Directives
using System;
using System.Globalization;

using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

#endregion


namespace FENTATIA.Model.Core.Modules.Dupline.Smart {
    /// <summary>
    /// Smoke detector BSG_SMO_U on Smart Dupline: the signals of BSG_SMOA_U plus the two battery
    /// flags, which come before the dirty and hardware-error flags. Its signal lists are filled in
    /// OnInit, and the accessors below depend on the order in which they are added.
    /// </summary>
    internal class PNBSGSMOU : SmartDuplineBase {


        public PNBSGSMOU()
            : base ("BSG_SMO_U", ElementFamilies.Module__SmokeDetector, NetworkFamilies.SmartDupline) { }

        
        public PNBSGSMOU(    int       idToRestore    )
            : base (            "BSG_SMO_U",
                                ElementFamilies.Module__SmokeDetector,
                                idToRestore,
                                NetworkFamilies.SmartDupline           ) { }


        public static PNBSGSMOU GetNewInstance(    InstanceParameter    instParam    ) {

            PNBSGSMOU m_instance = null;

            // A given Uid rebuilds a module with a stored identity; without one the base assigns a
            // new identity.
            if (instParam.Uid.HasValue) { m_instance = new PNBSGSMOU(instParam.Uid.Value); }
            else { m_instance = new PNBSGSMOU(); }

            // The location comes from the caller in both cases so a restored module lands where it
            // was saved.
            m_instance.CurrentLocation = instParam.Location;
            
            return m_instance;

        }


        #region Initialize

        /// <summary>
        /// The base is initialized first and its properties are cleared at the end, so nothing
        /// inherited stays on this module.
        /// </summary>
        protected override void OnInit() {

            base.OnInit();

            //
            // INITIALIZE MODULE INFO
            // 

            Revision.TypeFamily = 14;
            // Type family and subfamily, together with the firmware range below, identify this
            // module type on the bus.
            Revision.TypeSubFamily = 16;
            // Current revision and the highest accepted firmware are set together so they stay
            // equal.
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            // Lists firmware revisions 0 to 2 as compatible, matching the Min and Max set above.
            Revision.Compatibility.Add("0,1,2");

            // Bus load figures used for this module when the network load is computed.
            BusLoad = new BusLoad(2.0, 4.5);

            //
            // INITIALIZE SIGNALS
            //

            ////////// INPUTS //////////
            //
            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(	this,
                                            SignalDirections.Input,
                                            SignalModalities.In_Real_Digital_Alarm_Smoke,
                                            1,
                                            1,
                                            null,       // No link 
                                            true)	    // notify event
            );

            // Update Signal information 
            var sig = ProvidedSignals[SignalDirections.Input][0] as Signal;
            // The relationship and system name are set only after the Add, because the signal is
            // looked up again by its index in the list.
            sig.Relationship = "in_1";
            sig.SystemName = "in_1";

            // Signal Vbus
            Signal sigVbus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 8, 1, null, true) as Signal;
            var analogVbusInfo = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            analogVbusInfo.Min_Value = 0;
            analogVbusInfo.Max_Value = 65535;
            analogVbusInfo.Priority = SchedulerPriority.LOW_PRIORITY;
            analogVbusInfo.ReadAddress = 5;
            // The invalid marker is the text of uint.MaxValue, written with the invariant culture
            // so it does not depend on the machine's number format.
            analogVbusInfo.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            // -1 marks that the supply voltage is read-only; nothing is written back.
            analogVbusInfo.WriteAddress = -1;           //	Not used
            // Must match Max_Value: 2 bytes are what allow the 0 to 65535 range above.
            analogVbusInfo.Num_bytes = 2;
            // Two bytes give a raw range of 0 to 65535; with the 0.1 multiplier a raw 240 is shown
            // as 24.0 V.
            analogVbusInfo.Multiplier = 0.1;
            analogVbusInfo.Unit_Exponent = 1;           // [xUM] x10
            analogVbusInfo.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;

            // AnalogInfo is attached before the signal is added, so the signal is already complete
            // when it enters ProvidedSignals.
            sigVbus.AnalogInfo = analogVbusInfo;

            // Added second among inputs, which is the index SignalInput2VBus expects.
            ProvidedSignals[SignalDirections.Input].Add(sigVbus);

            // Update Signal information 
            sigVbus.Relationship = "vbus";
            sigVbus.SystemName = "vbus";

            ////////// OUTPUTS //////////

            ProvidedSignals[SignalDirections.Output].Add(
                FactorySignal.GetSignal(	this,
                                            SignalDirections.Output,
                                            SignalModalities.Out_Real_Digital_Siren,
                                            2,
                                            1,
                                            null,     // No link
                                            true)    // notify event
            );

            // Update Signal information
            var sigOut = ProvidedSignals[SignalDirections.Output][0] as Signal;
            // Only one output is added, so index 0 is the siren and matches SignalOutput1Siren.
            sigOut.Relationship = "out_1";
            sigOut.SystemName = "out_1";


            ////////// DIAGNOSTIC //////////
            //
            // I need to create a digital diagnostic info
            // Read Address = 3 [DEC], 0x03 [HEX]
            // Data Length  = 1 bytes
            // Multiplier = 1
            // Bin Value = 1
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(  this,
                                                    SignalDirections.Diagnostic,
                                                    SignalModalities.In_Real_Digital_Diagnostic_Presence,
                                                    SchedulerPriority.LOWEST_PRIORITY,
                                                    3,
                                                    1,
                                                    true    )
            );

            // Update Signal information 
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            // The accessor reads diagnostic slot 0, so this naming must come after the presence
            // signal is added and while it is still the first diagnostic.
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // I need to create a digital diagnostic info
            // Read Address = 4 [DEC], 0x04 [HEX]
            // Data Lenght  = 1 bytes
            // Multiplier = 1
            // Bin Value = 1
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(  this,
                                                    SignalDirections.Diagnostic,
                                                    SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                                                    SchedulerPriority.LOWEST_PRIORITY,
                                                    4,
                                                    1,
                                                    true    )
            );

            // Update Signal information 
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            // Relies on the configuration signal being the second diagnostic added; naming it
            // before the Add would index an empty slot.
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Quality Index Signal
            // I need to create an analogic diagnostic info
            // Read Address = 3 [DEC], 0x03 [HEX]
            // Data Lenght  = 1 byte
            // Multiplier = 1
            // Bin Value = 1 (%)
            var sigQi = FactorySignal.GetDiagnosticSignal(  this,
                                                            SignalDirections.Diagnostic,
                                                            SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                            SchedulerPriority.LOWEST_PRIORITY,
                                                            5,
                                                            1,
                                                            true    ) as Signal;

            var analogDiagIndexInfo = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analogDiagIndexInfo.Min_Value = 0;
            analogDiagIndexInfo.Max_Value = 100;
            analogDiagIndexInfo.Priority = SchedulerPriority.LOW_PRIORITY;
            // The quality index is read from address 3, the same address the presence diagnostic
            // uses, while the signal itself is created with 5.
            analogDiagIndexInfo.ReadAddress = 3;
            analogDiagIndexInfo.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analogDiagIndexInfo.WriteAddress = -1;           //	Not used
            // One byte is enough because the index is limited to 0 to 100 percent.
            analogDiagIndexInfo.Num_bytes = 1;
            analogDiagIndexInfo.Multiplier = 1;
            analogDiagIndexInfo.Unit_Exponent = 1;           // [xUM] x10
            analogDiagIndexInfo.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            sigQi.AnalogInfo = analogDiagIndexInfo;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sigQi);
            // Update Signal information 
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            // Named after the Add on purpose: SignalDiagnostic3QualityIndex reads slot 2, which
            // exists only once sigQi is in the list.
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Battery flags: bits 4 and 5 of the byte at read address 4, beside the dirty and
            // hardware-error bits.
            var dgBatteryLowInfo = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0, 4);
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                    FactorySignal.GetDiagnosticSignal(  this,
                                                        SignalDirections.Diagnostic,
                                                        SignalModalities.In_Real_Digital_Diagnostic_BatteryLow,
                                                        SchedulerPriority.LOWEST_PRIORITY,
                                                        dgBatteryLowInfo,
                                                        6,
                                                        1,
                                                        true    )
            );
            this.SignalDiagnostic4BatteryLow.Relationship = "diagnostic_battery_low";
            this.SignalDiagnostic4BatteryLow.SystemName = "diagnostic_battery_low";

            var dgBatteryNotPresentInfo = new DiagnosticInfoDigitalModule(4, DiagnosticInfoDigitalModule.DataLength.Byte, 1.0, 5);
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                    FactorySignal.GetDiagnosticSignal(  this,
                                                        SignalDirections.Diagnostic,
                                                        SignalModalities.In_Real_Digital_Diagnostic_BatteryNotPresent,
                                                        SchedulerPriority.LOWEST_PRIORITY,
                                                        dgBatteryNotPresentInfo,
                                                        7,
                                                        1,
                                                        true    )
            );
            this.SignalDiagnostic5BatteryNotPresent.Relationship = "diagnostic_battery_not_present";
            this.SignalDiagnostic5BatteryNotPresent.SystemName = "diagnostic_battery_not_present";

            // I need to create a digital diagnostic info
            // Read Address = 4 [DEC], 0x04 [HEX]
            // Bit Start = 2
            // Bit Length = 1
            // Multiplier = 1
            // Bin Value = 1
            var dgSmokeSensorDirtyInfo = new DiagnosticInfoDigitalModule(    4,
                                                                    DiagnosticInfoDigitalModule.DataLength.Byte,
                                                                    1.0,
                                                                    2     );


            ProvidedSignals[SignalDirections.Diagnostic].Add(
                    FactorySignal.GetDiagnosticSignal(  this,
                                                        SignalDirections.Diagnostic,
                                                        SignalModalities.In_Real_Digital_Diagnostic_SensorDirty,
                                                        SchedulerPriority.LOWEST_PRIORITY,
                                                        dgSmokeSensorDirtyInfo,
                                                        8,
                                                        1,
                                                        true    )
            );

            // Update Signal information 
            this.SignalDiagnostic6Dirty.Relationship = "diagnostic_sensor_dirty";
            // Dirty-sensor and hardware-error flags share read address 4 with the configuration
            // signal and are told apart only by bit start 2 and 3 in their
            // DiagnosticInfoDigitalModule.
            this.SignalDiagnostic6Dirty.SystemName = "diagnostic_sensor_dirty";

            // I need to create a digital diagnostic info
            // Read Address = 4 [DEC], 0x04 [HEX]
            // Bit Start = 3
            // Bit Length = 1
            // Multiplier = 1
            // Bin Value = 1
            var dgSmokeHwErrorInfo = new DiagnosticInfoDigitalModule(    4,
                                                                    DiagnosticInfoDigitalModule.DataLength.Byte,
                                                                    1.0,
                                                                    3     );


            ProvidedSignals[SignalDirections.Diagnostic].Add(
                    FactorySignal.GetDiagnosticSignal(  this,
                                                        SignalDirections.Diagnostic,
                                                        SignalModalities.In_Real_Digital_Diagnostic_HwError,
                                                        SchedulerPriority.LOWEST_PRIORITY,
                                                        dgSmokeHwErrorInfo,
                                                        9,
                                                        1,
                                                        true    )
            );

            // Update Signal information 
            this.SignalDiagnostic7HwError.Relationship = "diagnostic_hw_error";
            // Last diagnostic, slot 6; the hardware-error bit is bit 3 of the byte at address 4.
            this.SignalDiagnostic7HwError.SystemName = "diagnostic_hw_error";

            // Clear properties because they are inherited from Base SLM
            Properties.Clear();

        }


        #endregion


        #region Convenience Accessors

        //
        // I/O
        //

        /// <summary>
        /// Digital input Signal (active_level: high)
        /// </summary>
        public ModuleSignal SignalInput1Alarm { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        /// <summary>
        /// Index 1 holds only because the vbus signal is added right after the alarm input in
        /// OnInit; a new input added between them would make this return the wrong signal.
        /// </summary>
        public ModuleSignal SignalInput2VBus { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        /// <summary>
        /// Digital output Signal (active_level: high)
        /// </summary>
        public ModuleSignal SignalOutput1Siren { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }


        //
        // DIAGNOSTICS
        //

        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Diagnostic accessors depend on the order of Add calls in OnInit: presence,
        /// configuration, quality index, battery low, battery not present, dirty, hardware error. Reordering or inserting a
        /// diagnostic there silently shifts every accessor after it.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic4BatteryLow { get { return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic5BatteryNotPresent { get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic6Dirty { get { return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic7HwError { get { return ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignalDiagnostic; } }

        #endregion


    }       // End of PNBSGSMO-U class

}           // End of FENTATIA.Model.Core.Modules.Dupline.Smart namespace
