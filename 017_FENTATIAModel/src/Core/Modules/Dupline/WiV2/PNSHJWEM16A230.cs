/*
 * Defines one wireless Dupline module that supplies energy measurements: energy, voltage, current,
 * power, demand power, power factor, apparent power and reactive power, plus four diagnostic
 * signals. OnInit builds each analogue signal together with an option that holds its range, read
 * address, byte width, invalid value and scaling. The index-based accessor properties only work if
 * the signals are added in that same order. The SHJEM routing option, stored in Properties,
 * decides through ConfiguredAnalogueVariables how many of these variables and bus words are in
 * use. Execute answers only the counter-reset request, by queuing a write command addressed to
 * this module.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Both constructors pass the same type string, element family and network family to the base
    /// class. They differ only in whether an existing id is restored.
    /// </summary>
    internal class PNSHJWEM16A230 : WiDuplineBaseV2
    {
        public PNSHJWEM16A230() :
            base("SHJWEM16A230", Common.ElementFamilies.Module__Wireless, Common.NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Used when a module is rebuilt with its stored id instead of a newly assigned one.
        /// GetNewInstance chooses between this constructor and the parameterless one.
        /// </summary>
        public PNSHJWEM16A230(int idToRestore) :
            base("SHJWEM16A230", Common.ElementFamilies.Module__Wireless, idToRestore, Common.NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Looks up the option that OnInit stores in Properties under the SHJEM family. The 'as'
        /// cast yields null if the entry under that key has another type. WirelessProperty and
        /// ConfiguredAnalogueVariables both read through this property.
        /// </summary>
        public Options.WirelessModule.ModSHJEMOption OptionRoutingWireless
        {
            get
            {
                return Properties[Common.OptionFamilies.Module__SHJEM_option] as Options.WirelessModule.ModSHJEMOption;
            }
        }

        /// <summary>
        /// Builds a module from template parameters. A non-null Uid selects the restoring
        /// constructor, so the id is kept; otherwise the parameterless constructor is used. In both
        /// cases the location is copied only after the object has been constructed.
        /// </summary>
        public static PNSHJWEM16A230 GetNewInstance(Templates.InstanceParameter instParam)
        {
            PNSHJWEM16A230 module = null;

            if (instParam.Uid != null)
                module = new PNSHJWEM16A230((int)instParam.Uid);
            else
                module = new PNSHJWEM16A230();

            module.CurrentLocation = instParam.Location;

            return module;
        }

        /// <summary>
        /// Populates the module in a fixed sequence: revision data, bus load, the eight analogue
        /// inputs with their options, the four diagnostics, and finally the SHJEM property. The
        /// order of the ProvidedSignals adds is what the accessor properties below depend on.
        /// </summary>
        protected override void OnInit()
        {
            // Base setup runs first, so every value assigned below overwrites whatever the base
            // may have put in Revision, BusLoad or Properties.
            base.OnInit();

            this.Revision.TypeFamily = 37;
            this.Revision.TypeSubFamily = 80;

            // This is a chained assignment, so Current and MaxFwRevision both become 4. With
            // MinFwRevision at 0, the compatibility string lists every revision from 0 through 4.
            this.Revision.MaxFwRevision = this.Revision.Current = 4;
            this.Revision.MinFwRevision = 0;
            this.Revision.Compatibility.Add("0,1,2,3,4");

            BusLoad = new Common.BusLoad(0, 0);

            #region Analogue signals definition

            //
            // Energy
            Signal signalInput_Wh = Factories.FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_KWh, 1, 1, null, true) as Signal;
            // Relationship and SystemName get the same text for every signal configured in this
            // method.
            signalInput_Wh.Relationship = "kWhac";
            signalInput_Wh.SystemName = "kWhac";
            // Options for 0::Input.Analogue.ActiveEnergy
            Options.OptionAnalogueSignal optActiveEnergy = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_kWh, this) as Options.OptionAnalogueSignal;
            // Each option is filled field by field after GetOption and attached through AnalogInfo
            // before its signal is added. As a result, no input enters ProvidedSignals without its
            // analogue settings.
            optActiveEnergy.Min_Value = 0;
            optActiveEnergy.Max_Value = 99999999;
            optActiveEnergy.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            // Energy sits at read address 0 and spans 4 bytes, and voltage starts at address 2.
            // The later 2-byte inputs then take addresses 3 to 8 one after another, so each
            // address step covers 2 bytes.
            optActiveEnergy.ReadAddress = 0;
            // WriteAddress is -1 on every option in this method; none of them is given a write
            // address.
            optActiveEnergy.WriteAddress = -1;
            optActiveEnergy.Num_bytes = 4; // 4 bytes
            // InvalidValue is held as a decimal string. 0xFFFFFFFF, the largest 4-byte unsigned
            // value, becomes "4294967295", formatted with the invariant culture so the text does
            // not depend on the machine's locale.
            optActiveEnergy.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            // Raw counts are scaled by this multiplier; for example, a raw reading of 12345 times
            // 0.1 gives 1234.5 kWh.
            optActiveEnergy.Multiplier = 0.1;
            optActiveEnergy.Unit_Exponent = 1;
            optActiveEnergy.MeasureUnit = FENTATIA.Common.MeasureUnits.Kwh;
            signalInput_Wh.AnalogInfo = optActiveEnergy;
            this.ProvidedSignals[Common.SignalDirections.Input].Add(signalInput_Wh);

            //
            // Voltage
            Signal signalInput_V = Factories.FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_V, 2, 1, null, true) as Signal;
            signalInput_V.Relationship = "Vlnsys";
            signalInput_V.SystemName = "Vlnsys";
            // Options for 1::Input.Analogue.Voltage
            Options.OptionAnalogueSignal optVoltage = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_V, this) as Options.OptionAnalogueSignal;
            optVoltage.Min_Value = 0;
            // The limits are 0 to 300 V. A raw 2300 times the 0.1 multiplier gives 230.0 V.
            optVoltage.Max_Value = 300;
            optVoltage.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optVoltage.ReadAddress = 2;		// 2 bytes
            optVoltage.WriteAddress = -1;
            optVoltage.Num_bytes = 2;		// 2 bytes
            // 0x7FFF, the largest signed 16-bit value, becomes "32767". Every 2-byte input in this
            // method uses this same invalid value.
            optVoltage.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optVoltage.Multiplier = 0.1;        // It is by 10 in the duplex bus protocol document
            optVoltage.Unit_Exponent = 1;
            optVoltage.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
            signalInput_V.AnalogInfo = optVoltage;
            this.ProvidedSignals[Common.SignalDirections.Input].Add(signalInput_V);

            //
            // Current
            Signal signalInput_A = Factories.FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_A, 3, 1, null, true) as Signal;
            signalInput_A.Relationship = "Alsys";
            signalInput_A.SystemName = "Alsys";
            // Options for 2::Input.Analogue.Current
            Options.OptionAnalogueSignal optCurrent = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_A, this) as Options.OptionAnalogueSignal;
            optCurrent.Min_Value = 0;
            optCurrent.Max_Value = 20;
            optCurrent.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optCurrent.ReadAddress = 3;		// 2 bytes
            optCurrent.WriteAddress = -1;
            optCurrent.Num_bytes = 2;		// 2 bytes
            optCurrent.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            // A raw 5000 times 0.001 gives 5 A, a quarter of the 20 A maximum.
            optCurrent.Multiplier = 0.001;      // It is by 1000 in the duplex bus protocol document
            optCurrent.Unit_Exponent = 1;
            optCurrent.MeasureUnit = FENTATIA.Common.MeasureUnits.Ampere;
            signalInput_A.AnalogInfo = optCurrent;
            this.ProvidedSignals[Common.SignalDirections.Input].Add(signalInput_A);

            //
            // Power main (W signal)
            Signal signalInput_W = Factories.FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_kW, 4, 1, null, true) as Signal;
            signalInput_W.Relationship = "kWsys";
            signalInput_W.SystemName = "kWsys";
            // Options for 3::Input.Analogue.Power
            Options.OptionAnalogueSignal optInput_W = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_kW, this) as Options.OptionAnalogueSignal;
            optInput_W.Min_Value = 0;
            optInput_W.Max_Value = 5000;
            optInput_W.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optInput_W.ReadAddress = 4;		// 2 bytes
            optInput_W.WriteAddress = -1;
            optInput_W.Num_bytes = 2;		// 2 bytes
            optInput_W.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            // A raw 2500 W times 0.001 gives 2.5 kW, which matches the KW measure unit set below.
            optInput_W.Multiplier = 0.001;      // W to kW conversion // It is by 1000 in the duplex (submaster internal) bus protocol document
            optInput_W.Unit_Exponent = 1;

            optInput_W.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;

            signalInput_W.AnalogInfo = optInput_W;
            this.ProvidedSignals[Common.SignalDirections.Input].Add(signalInput_W);

            //
            // Demand Power main (W signal)
            Signal signalInput_Wdmd = Factories.FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_kWdmd, 5, 1, null, true) as Signal;
            signalInput_Wdmd.Relationship = "DMDkWsys";
            signalInput_Wdmd.SystemName = "DMDkWsys";
            // This signal and the three after it are hidden from the user. Only energy, voltage,
            // current and power keep their default visibility, which are the same four variables
            // counted when EnableKwhVAW is set.
            signalInput_Wdmd.Visibility = Common.Visibilities.HiddenToTheUser;
            // Options for 4::Input.Analogue.DmdPower
            Options.OptionAnalogueSignal optInput_Wdmd = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_kWdmd, this) as Options.OptionAnalogueSignal;
            optInput_Wdmd.Min_Value = 0;
            optInput_Wdmd.Max_Value = 5000;
            optInput_Wdmd.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optInput_Wdmd.ReadAddress = 5; // 2 bytes
            optInput_Wdmd.WriteAddress = -1;
            optInput_Wdmd.Num_bytes = 2; // 2 bytes
            optInput_Wdmd.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optInput_Wdmd.Multiplier = 0.001; // It is by 1000 in the duplex (submaster internal) bus protocol document
            optInput_Wdmd.Unit_Exponent = 1;
            optInput_Wdmd.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            signalInput_Wdmd.AnalogInfo = optInput_Wdmd;
            this.ProvidedSignals[Common.SignalDirections.Input].Add(signalInput_Wdmd);

            //
            // Power factor
            Signal signalInput_PF = Factories.FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_PF, 6, 1, null, true) as Signal;
            signalInput_PF.Relationship = "PFsys";
            signalInput_PF.SystemName = "PFsys";
            signalInput_PF.Visibility = Common.Visibilities.HiddenToTheUser;
            // Options for 5::Input.Analogue.PowerFactor
            Options.OptionAnalogueSignal optInput_PF = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_PF, this) as Options.OptionAnalogueSignal;
            // Power factor and reactive power are the only inputs with a negative lower limit.
            // With the 0.01 multiplier, a raw 95 gives 0.95.
            optInput_PF.Min_Value = -100;
            optInput_PF.Max_Value = 100;
            optInput_PF.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optInput_PF.ReadAddress = 6; // 2 bytes
            optInput_PF.WriteAddress = -1;
            optInput_PF.Num_bytes = 2; // 2 bytes
            optInput_PF.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optInput_PF.Multiplier = 0.01; // It is by 100 in the duplex (submaster internal) bus protocol document
            optInput_PF.Unit_Exponent = 1;
            optInput_PF.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            signalInput_PF.AnalogInfo = optInput_PF;
            this.ProvidedSignals[Common.SignalDirections.Input].Add(signalInput_PF);

            //
            // Power in Apparent(VA signal)
            Signal signalInput_VA = Factories.FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_kVA, 7, 1, null, true) as Signal;
            signalInput_VA.Relationship = "kVAsys";
            signalInput_VA.SystemName = "kVAsys";
            signalInput_VA.Visibility = Common.Visibilities.HiddenToTheUser;
            // Options for 6::Input.Analogue.ApparentPower
            Options.OptionAnalogueSignal optInput_VA = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_kVA, this) as Options.OptionAnalogueSignal;
            optInput_VA.Min_Value = 0;
            optInput_VA.Max_Value = 5000;
            optInput_VA.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optInput_VA.ReadAddress = 7; // 2 bytes
            optInput_VA.WriteAddress = -1;
            optInput_VA.Num_bytes = 2; // 2 bytes
            optInput_VA.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optInput_VA.Multiplier = 0.001; // It is by 1000 in the duplex (submaster internal) bus protocol document
            optInput_VA.Unit_Exponent = 1;
            optInput_VA.MeasureUnit = FENTATIA.Common.MeasureUnits.KVA;
            signalInput_VA.AnalogInfo = optInput_VA;
            this.ProvidedSignals[Common.SignalDirections.Input].Add(signalInput_VA);

            //
            // Power in Reactive (VArl signal)
            Signal signalInput_VAr = Factories.FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_kVAr, 8, 1, null, true) as Signal;
            signalInput_VAr.Relationship = "kvarsys";
            signalInput_VAr.SystemName = "kvarsys";
            signalInput_VAr.Visibility = Common.Visibilities.HiddenToTheUser;
            // Options for 7::Input.Analogue.ReactivePower
            Options.OptionAnalogueSignal optInput_VAr = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_kVAr, this) as Options.OptionAnalogueSignal;
            // Reactive power may be negative, so its range runs symmetrically from -5000 to 5000.
            optInput_VAr.Min_Value = -5000;
            optInput_VAr.Max_Value = 5000;
            optInput_VAr.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optInput_VAr.ReadAddress = 8; // 2 bytes
            optInput_VAr.WriteAddress = -1;
            optInput_VAr.Num_bytes = 2; // 2 bytes
            optInput_VAr.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            optInput_VAr.Multiplier = 0.001; // It is by 1000 in the duplex (submaster internal) bus protocol document
            optInput_VAr.Unit_Exponent = 1;
            optInput_VAr.MeasureUnit = FENTATIA.Common.MeasureUnits.kVAR;
            signalInput_VAr.AnalogInfo = optInput_VAr;
            this.ProvidedSignals[Common.SignalDirections.Input].Add(signalInput_VAr);

            #endregion

            //
            //Input Diagnostic
            //   Presence
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(Factories.FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_Presence, Common.SchedulerPriority.LOWEST_PRIORITY, 9, 1, true));
            // SignalDiagnostic1Presence reads index 0 of the diagnostic list. These two lines
            // therefore name the signal just added only if the list was empty before it, and
            // indices 1 to 3 below rely on the same order.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            //   ConfigurationOk
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(Factories.FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, Common.SchedulerPriority.LOWEST_PRIORITY, 10, 1, true));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            //   Quality Index
            Signal signalQualityIndex = Factories.FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, Common.SchedulerPriority.LOWEST_PRIORITY, 11, 1, true) as Signal;
            // The diagnostic signals are requested with LOWEST_PRIORITY, while their analogue
            // options use LOW_PRIORITY. The numbers passed to the signal factory continue from the
            // inputs: 1 to 8 for the inputs and 9 to 12 for the four diagnostics.
            Options.OptionAnalogueSignal optQualityIndex = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_QualityIndex, this) as Options.OptionAnalogueSignal;
            optQualityIndex.Min_Value = 0;
            optQualityIndex.Max_Value = 100;
            optQualityIndex.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            // The quality index is a single byte at read address 13, taken as is with multiplier
            // 1. The submaster index below uses the same layout at address 14.
            optQualityIndex.ReadAddress = 13;
            optQualityIndex.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            optQualityIndex.WriteAddress = -1;
            optQualityIndex.Num_bytes = 1;
            optQualityIndex.Multiplier = 1;
            optQualityIndex.Unit_Exponent = 1;
            optQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.UnknownUnit;
            signalQualityIndex.AnalogInfo = optQualityIndex;
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(signalQualityIndex);
            // These names are set only after the Add because the accessor reads the signal back
            // from the list, not from the local variable.
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            //   Quality Index Submaster
            Signal signalQualityIndexSubMaster = Factories.FactorySignal.GetDiagnosticSignal(this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, Common.SchedulerPriority.LOWEST_PRIORITY, 12, 1, true) as Signal;
            // A second GetOption call with the same option family supplies the submaster index
            // settings, which are filled in and attached to their own signal.
            Options.OptionAnalogueSignal optQualityIndexSubMaster = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_QualityIndex, this) as Options.OptionAnalogueSignal;
            optQualityIndexSubMaster.Min_Value = 0;
            optQualityIndexSubMaster.Max_Value = 100;
            optQualityIndexSubMaster.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optQualityIndexSubMaster.ReadAddress = 14;
            optQualityIndexSubMaster.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            optQualityIndexSubMaster.WriteAddress = -1;
            optQualityIndexSubMaster.Num_bytes = 1;
            optQualityIndexSubMaster.Multiplier = 1;
            optQualityIndexSubMaster.Unit_Exponent = 1;
            optQualityIndexSubMaster.MeasureUnit = FENTATIA.Common.MeasureUnits.UnknownUnit;
            signalQualityIndexSubMaster.AnalogInfo = optQualityIndexSubMaster;
            this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(signalQualityIndexSubMaster);
            this.SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            this.SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            //
            // SHJEM option
            Properties.Clear();
            // Properties was cleared just before this line, so after the Add it holds only this
            // option, under the key that OptionRoutingWireless looks up. Any entry placed there
            // earlier, for instance by base.OnInit, is dropped.
            Options.WirelessModule.ModSHJEMOption optSHJEM = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module__SHJEM_option, this) as Options.WirelessModule.ModSHJEMOption;
            this.Properties.Add(Common.OptionFamilies.Module__SHJEM_option, optSHJEM);
        }

        #region Provided signals

        /// <summary>
        ///  .0 Input.Analogue.ActiveEnergy
        /// </summary>
        public ModuleSignal SignalInputWh { get { return this.ProvidedSignals[Common.SignalDirections.Input][0] as ModuleSignal; } }

        /// <summary>
        /// .1 Input.Analogue.Voltage
        /// </summary>
        public ModuleSignal SignalInputV { get { return this.ProvidedSignals[Common.SignalDirections.Input][1] as ModuleSignal; } }

        /// <summary>
        /// .2  Input.Analogue.Current
        /// </summary>
        public ModuleSignal SignalInputA { get { return this.ProvidedSignals[Common.SignalDirections.Input][2] as ModuleSignal; } }

        /// <summary>
        /// .3  Input.Analogue.Power
        /// </summary>
        public ModuleSignal SignalInputW { get { return this.ProvidedSignals[Common.SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// .4  Input.Analogue.DmdPower
        /// </summary>
        public ModuleSignal SignalInputWdmd { get { return this.ProvidedSignals[Common.SignalDirections.Input][4] as ModuleSignal; } }

        /// <summary> 
        /// .5  Input.Analogue.PowerFactor
        /// </summary>
        public ModuleSignal SignalInputPF { get { return this.ProvidedSignals[Common.SignalDirections.Input][5] as ModuleSignal; } }

        /// <summary> 
        /// .6  Input.Analogue.apparentPower
        /// </summary>
        public ModuleSignal SignalInputVA { get { return this.ProvidedSignals[Common.SignalDirections.Input][6] as ModuleSignal; } }

        /// <summary> 
        /// .7  Input.Analogue.ReactivePower
        /// </summary>
        public ModuleSignal SignalInputVar { get { return this.ProvidedSignals[Common.SignalDirections.Input][7] as ModuleSignal; } }

        #endregion

        #region Provided special signals

        /// <summary>
        /// Returns the SHJEM option as the base class's wireless switch option, so code working
        /// with the base type reaches the routing settings through this override.
        /// </summary>
        public override Options.OptionSwitchWireless WirelessProperty
        {
            get { return OptionRoutingWireless; }
        }

        /// <summary>
        /// Reports how many analogue variables and bus words the routing option enables. The flags
        /// are tested in order, and the first one that is set wins. kWh alone uses 2 words for 1
        /// variable. kWh with V, A and W uses 2 + 3 = 5 words for 4 variables. All eight variables
        /// use 2 + 7 = 9 words.
        /// </summary>
        public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                WiDuplineBase.WirelessVariableAnalogInfo config = new WiDuplineBase.WirelessVariableAnalogInfo();
                // If no flag is set, the result keeps 0 variables and ConsumedWord is never
                // assigned here, so it keeps whatever value the new object starts with.
                config.NumOfVariables = 0;

                // Reads through OptionRoutingWireless; if that property returns null, this access
                // throws NullReferenceException.
                if (this.OptionRoutingWireless.EnableKwhOnly)
                {
                    config.ConsumedWord = 2;
                    config.NumOfVariables = 1;
                }
                else if (this.OptionRoutingWireless.EnableKwhVAW)
                {
                    config.ConsumedWord = 5;
                    config.NumOfVariables = 4;
                }
                else if (this.OptionRoutingWireless.EnableKwhVAWWdmdPFVAVar)
                {
                    config.ConsumedWord = 9;
                    config.NumOfVariables = 8;
                }

                return config;
            }
        }

        #endregion

        #region Provided diagnostic signals

        /// <summary>
        /// .0 Input.Digital.Diagnostic.Presence
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[Common.SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

        /// <summary>
        ///  .1 Input.Digital.Diagnostic.ConfigurationOk
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[Common.SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }

        /// <summary>
        ///  .2 Input.Analogue.Diagnostic.QualityIndex
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[Common.SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        /// <summary>
        ///  .3 Input.Analogue.Diagnostic.QualityIndexSubMaster
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster { get { return this.ProvidedSignals[Common.SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }

        #endregion

        #region Requests

        /// <summary>
        /// Only the counter-reset raw packet request is handled. Any other request type gets null
        /// here, and so does a reset request for which the factory yields no matching response.
        /// </summary>
        public override Interfaces.IResponse Execute(Interfaces.IRequest requestToExecute)
        {
            Interfaces.IResponse response = null;
            if (requestToExecute is Core.Requests.WiDupResetCounterSmartRawPacketRequest)
            {
                response = this.GetResponse(requestToExecute as Core.Requests.WiDupResetCounterSmartRawPacketRequest);
            }

            return response;
        }

        /// <summary>
        /// Asks the factory for a response to the request. The 'as' cast turns a result of any
        /// other type into null, and in that case the method returns null without adding a command.
        /// </summary>
        private Core.Requests.WiDupResetCounterSmartRawPacketResponse GetResponse(Core.Requests.WiDupResetCounterSmartRawPacketRequest duplineResetCounterRawPacketsRequest)
        {
            //check request and cast
            Core.Requests.WiDupResetCounterSmartRawPacketResponse response = Requests.ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest) as Core.Requests.WiDupResetCounterSmartRawPacketResponse;
            if (response == null) { return null; }

            // Add to send
            response.AddWiDupWriteCommand(0x0, 120, Convert.ToByte(this.AddressAsByte()));

            return response;
        }

        #endregion
    }
}
