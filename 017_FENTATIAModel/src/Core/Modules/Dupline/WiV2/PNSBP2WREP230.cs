/*
 * Defines a wireless repeater module element for the WiDupline network, built either fresh or with
 * an identifier being restored. On initialisation it fixes the firmware revision window, sets a
 * zero bus load, adds four input diagnostic signals (presence, configuration OK and two 0–100 %
 * quality indexes) and replaces the property set with a single wireless option. The indexed signal
 * getters at the end read input positions 0 to 3, matching the order in which OnInit adds these
 * signals. Reordering those additions would make each getter return a different signal.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    internal class PNSBP2WREP230 : WiDuplineBaseV2
    {
        public PNSBP2WREP230()
            : base("SBP2WREP230", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        { }

        public PNSBP2WREP230(int idToRestore)
            : base("SBP2WREP230", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        { }

        /// <summary>
        /// Looks the wireless option up by its family key; the "as" cast yields null if the stored
        /// entry is of another type.
        /// </summary>
        public Options.WirelessModule.ModSBP2WREP230Option OptionWireless
        {
            get
            {
                return Properties[OptionFamilies.Module__SBP2WREP230_option] as Options.WirelessModule.ModSBP2WREP230Option;
            }
        }

        /// <summary>
        /// Uses the identifier-restoring constructor when the parameter carries a Uid and the plain
        /// one otherwise, then copies the location onto the new module.
        /// </summary>
        public static PNSBP2WREP230 GetNewInstance(Templates.InstanceParameter instParam)
        {
            PNSBP2WREP230 mod = null;

            if (instParam.Uid.HasValue)
            {
                mod = new PNSBP2WREP230(instParam.Uid.Value);
            }
            else
            {
                mod = new PNSBP2WREP230();
            }

            mod.CurrentLocation = instParam.Location;

            return mod;
        }

        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = 0x2E;
            Revision.TypeSubFamily = 0x10;
            // The chained assignment sets both Current and MaxFwRevision to 2, so a new module
            // starts at the highest supported revision.
            Revision.Current = (Revision.MaxFwRevision = 2);
            Revision.MinFwRevision = 0;
            // The compatibility entry lists revisions 0, 1 and 2, which spans exactly
            // MinFwRevision to MaxFwRevision.
            Revision.Compatibility.Add("0,1,2");

            BusLoad = new Common.BusLoad(0, 0);

            Common.SignalDirections sigDir = Common.SignalDirections.Input;

            ProvidedSignals[sigDir].Add(Factories.FactorySignal.GetDiagnosticSignal(this, sigDir, Common.SignalModalities.In_Real_Digital_Diagnostic_Presence, Common.SchedulerPriority.LOWEST_PRIORITY, 1, 1, true));
            // The getter reads input position 0, so it names the signal just added only if that
            // signal landed first in the list.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[sigDir].Add(Factories.FactorySignal.GetDiagnosticSignal(this, sigDir, Common.SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, Common.SchedulerPriority.LOWEST_PRIORITY, 2, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            #region QualityIndex

            // Across the four diagnostic signals only the first numeric argument changes, running
            // 1 to 4; priority and the remaining arguments stay the same.
            Signal signalQiInfo = Factories.FactorySignal.GetDiagnosticSignal(this, sigDir, Common.SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                Common.SchedulerPriority.LOWEST_PRIORITY, 3, 1, true) as Signal;

            // try to set analog info
            Options.OptionAnalogueSignal opt = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_QualityIndex, this) as Options.OptionAnalogueSignal;

            // Scales a one-byte reading from address 13 into a 0–100 percentage. The invalid
            // marker is UInt32.MaxValue written with invariant culture, giving "4294967295"
            // whatever the machine locale.
            opt.Min_Value = (0);
            opt.Max_Value = (100);
            opt.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 13;
            opt.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            opt.WriteAddress = -1;
            opt.Num_bytes = 1;
            opt.Multiplier = 1;
            opt.Unit_Exponent = 1;
            opt.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            // The analogue settings must be attached before the signal is added, so the signal is
            // already complete once it joins the list.
            signalQiInfo.AnalogInfo = opt;

            ProvidedSignals[sigDir].Add(signalQiInfo);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            #endregion QualityIndex

            #region QualityIndexSubMaster

            Signal signalQiSubMasterInfo = Factories.FactorySignal.GetDiagnosticSignal(this, sigDir, Common.SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex,
                Common.SchedulerPriority.LOWEST_PRIORITY, 4, 1, true) as Signal;

            // try to set analog info
            Options.OptionAnalogueSignal optSub = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module_Analogue_QualityIndex, this) as Options.OptionAnalogueSignal;

            // Same settings as the first quality index except the read address, which is 14 here
            // instead of 13.
            optSub.Min_Value = (0);
            optSub.Max_Value = (100);
            optSub.Priority = Common.SchedulerPriority.LOW_PRIORITY;
            optSub.ReadAddress = 14;
            optSub.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optSub.WriteAddress = -1;
            optSub.Num_bytes = 1;
            optSub.Multiplier = 1;
            optSub.Unit_Exponent = 1;
            optSub.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            signalQiSubMasterInfo.AnalogInfo = optSub;

            ProvidedSignals[sigDir].Add(signalQiSubMasterInfo);
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            #endregion QualityIndexSubMaster

            // Clearing discards any properties set up during base initialisation, so afterwards
            // the wireless option is the only entry and OptionWireless can find it.
            Properties.Clear();

            Options.WirelessModule.ModSBP2WREP230Option wirelessOption = Factories.FactoryOption.GetOption(Common.OptionFamilies.Module__SBP2WREP230_option, this)
                as Options.WirelessModule.ModSBP2WREP230Option;
            Properties.Add(Common.OptionFamilies.Module__SBP2WREP230_option, wirelessOption);
        }

        /// <summary>
        /// Exposes the module-specific option through the base type, so base-class code reaches the
        /// same object as OptionWireless.
        /// </summary>
        public override Options.OptionSwitchWireless WirelessProperty
        {
            get
            {
                return OptionWireless;
            }
        }

        /// <summary>
        /// Builds a new object on every call, reporting zero analogue variables and zero consumed
        /// words.
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                return new WirelessVariableAnalogInfo()
                {
                    ConsumedWord = 0,
                    NumOfVariables = 0
                };
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                // Returns null if the entry at position 0 is not a ModuleSignalDiagnostic.
                return ProvidedSignals[Common.SignalDirections.Input][0] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return ProvidedSignals[Common.SignalDirections.Input][1] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return ProvidedSignals[Common.SignalDirections.Input][2] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster
        {
            get
            {
                return ProvidedSignals[Common.SignalDirections.Input][3] as ModuleSignalDiagnostic;
            }
        }
    }
}
