/*
 * Describes a wireless car-park bay sensor for the WiDupline network in the model layer.
 * GetNewInstance chooses between a fresh and a restored identity and then sets the location.
 * OnInit adds one bay input to the Input list and six diagnostics to the Diagnostic list, then
 * resets the property table to the single wireless option. The three analogue diagnostics are
 * built by one private helper, so their range, scale and invalid marker are written in one place.
 * All signal getters read those lists by fixed index, so the order of the Adds in OnInit must
 * match them.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Wireless battery-powered car-park bay sensor (outdoor): one bay status input and the six
    /// diagnostics of the wireless battery modules. Its lane, line and position are kept by the
    /// car-park LLP manager.
    /// </summary>
    class PNSBPSMWBAT : WiDuplineBaseV2
    {
        #region ctor

        /// <summary>
        /// Fresh identity; both constructors fix the same part string, car-park element family and
        /// network family.
        /// </summary>
        public PNSBPSMWBAT()
            : base("SBPSMWBAT", ElementFamilies.Module__CarPark, NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Restores an existing identity; GetNewInstance uses this constructor when Uid has a
        /// value.
        /// </summary>
        public PNSBPSMWBAT(int idToRestore)
            : base("SBPSMWBAT", ElementFamilies.Module__CarPark, idToRestore, NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Builds the signal lists in a fixed order, because the index-based properties below read
        /// them back by position.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            // Car-park module family, as the other car-park modules.
            Revision.TypeFamily = (byte)ObjectModel.TypeModels.DeviceFamilies.MODULE;
            Revision.TypeSubFamily = 32;
            // The assignment chains right to left: Current becomes 0 and MaxFwRevision takes the
            // same 0, so the minimum, current and maximum revisions are all 0.
            Revision.MaxFwRevision = Revision.Current = 0;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0");

            BusLoad = new BusLoad(0, 0);

            // Bay status: channel 1, In index 0.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Carpark, 1, 1));
            // The getter reads Input index 0, so this line names the bay signal only because it
            // was the first signal added to that list.
            SignalInputBayStatusA.Relationship = "in_1";
            SignalInputBayStatusA.SystemName = "in_1";

            // Diagnostics on channels 2 to 7, in the order of the properties below.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 2, 1, true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 3, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // Quality index: channel 4, read address 13, range 0 to 100, one byte, multiplier 1,
            // in percent, so a raw 80 reads as 80 percent.
            ProvidedSignals[SignalDirections.Diagnostic].Add(GetAnalogueDiagnostic(SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, OptionFamilies.Module_Analogue_QualityIndex, 4, 13, 100, 1, 1, FENTATIA.Common.MeasureUnits.Percentage));
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Sub-master quality index with the same settings on read address 14; it sits at
            // channel 5 and Diagnostic index 3.
            ProvidedSignals[SignalDirections.Diagnostic].Add(GetAnalogueDiagnostic(SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, OptionFamilies.Module_Analogue_QualityIndex, 5, 14, 100, 1, 1, FENTATIA.Common.MeasureUnits.Percentage));
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            // Battery-low is digital, so it is described by this DiagnosticInfoDigitalModule
            // instead of an analogue option.
            var digInfo = new DiagnosticInfoDigitalModule(12, DiagnosticInfoDigitalModule.DataLength.Byte, 1);
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_BatteryLow, SchedulerPriority.LOWEST_PRIORITY, digInfo, 6, 1, true));
            SignalDiagnostic5BatteryLow.Relationship = "diagnostic_battery_low";
            SignalDiagnostic5BatteryLow.SystemName = "diagnostic_battery_low";

            // Two bytes scaled by 0.01, so a raw 330 reads as 3.30 V.
            ProvidedSignals[SignalDirections.Diagnostic].Add(GetAnalogueDiagnostic(SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level, OptionFamilies.Module_Analogue_BatteryLevel, 7, 15, 4, 2, 0.01, FENTATIA.Common.MeasureUnits.Volt));
            SignalDiagnostic6BatteryLevel.Relationship = "diagnostic_battery_level";
            SignalDiagnostic6BatteryLevel.SystemName = "diagnostic_battery_level";

            // Only the wireless option remains after init.
            Properties.Clear();
            // Stored under Module_SBPSMWBAT_Wireless, the same key OptionWireless reads back, so
            // the two keys must change together.
            Properties.Add(OptionFamilies.Module_SBPSMWBAT_Wireless, FactoryOption.GetOption(OptionFamilies.Module_SBPSMWBAT_Wireless, this));
        }

        /// <summary>
        /// A read-only analogue diagnostic; UInt32.MaxValue, written with the invariant culture,
        /// marks a reading as invalid.
        /// </summary>
        private Signal GetAnalogueDiagnostic(SignalModalities mode, OptionFamilies family, int prog, int readAddress, double max, int numBytes, double multiplier, FENTATIA.Common.MeasureUnits unit)
        {
            // The helper only builds the signal; the caller adds it to the list, so the Add order
            // in OnInit fixes each signal's index, not this method.
            var signal = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, mode, SchedulerPriority.LOWEST_PRIORITY, prog, 1, true) as Signal;
            // If the factory returns something other than an OptionAnalogueSignal, the as cast
            // yields null and the next assignment throws a NullReferenceException.
            var option = FactoryOption.GetOption(family, this) as OptionAnalogueSignal;
            option.Min_Value = 0;
            option.Max_Value = max;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = readAddress;
            option.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            option.WriteAddress = -1;
            option.Num_bytes = numBytes;
            option.Multiplier = multiplier;
            option.Unit_Exponent = 1;
            option.MeasureUnit = unit;
            signal.AnalogInfo = option;
            return signal;
        }

        #endregion

        #region Method

        public static PNSBPSMWBAT GetNewInstance(InstanceParameter instParam)
        {
            // Uid.Value is read only after the null check, so a missing Uid takes the
            // fresh-identity constructor instead of throwing.
            PNSBPSMWBAT retVal = instParam.Uid != null ? new PNSBPSMWBAT(instParam.Uid.Value) : new PNSBPSMWBAT();
            retVal.CurrentLocation = instParam.Location;
            return retVal;
        }

        #endregion

        #region properties

        /// <summary>
        /// Reads Input index 0, which holds the bay status added first in OnInit.
        /// </summary>
        public ModuleSignal SignalInputBayStatusA { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        public ModSBPSMWBATOption OptionWireless { get { return Properties[OptionFamilies.Module_SBPSMWBAT_Wireless] as ModSBPSMWBATOption; } }
        public override OptionSwitchWireless WirelessProperty
        {
            // Exposes the ModSBPSMWBATOption through the base type; if the stored option is
            // another type, the as cast in OptionWireless makes this null.
            get { return OptionWireless; }
        }

        /// <summary>
        /// No analogue variables are configured: the module has no analogue input.
        /// </summary>
        public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            // A new object is built on each call, so callers cannot change what later reads
            // return.
            get { return new WirelessVariableAnalogInfo { ConsumedWord = 0, NumOfVariables = 0 }; }
        }

        #endregion

        #region properties diagnostic

        /// <summary>
        /// Indexes 0 to 5 follow the Add order in OnInit, channels 2 to 7; changing one side
        /// without the other makes these getters return the wrong diagnostic.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster { get { return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic5BatteryLow { get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic6BatteryLevel { get { return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; } }

        #endregion
    }
}
