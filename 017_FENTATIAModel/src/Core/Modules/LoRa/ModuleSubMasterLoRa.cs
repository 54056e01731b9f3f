/*
 * LoRa submaster module whose bus settings live in a SubMasterLoRaInfo. On initialisation it
 * appends a presence and a configuration diagnostic signal after whatever the base set up. The two
 * diagnostic properties read those signals by positions 0 and 1 of the Diagnostic list. So they
 * return these signals only if no other diagnostic signal comes before them there.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.LoRa
{
    internal class ModuleSubMasterLoRa : ModuleSubmasterBase, IModuleSubMasterLoRa
    {
        #region Constructors
        public ModuleSubMasterLoRa(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.LoRaSubMaster)
            : base(partNumber, family, nf)
        {
            this.BusInfo = new SubMasterLoRaInfo();
        }

        /// <summary>
        /// Passes no network family, so the base's default applies instead of LoRaSubMaster.
        /// </summary>
        public ModuleSubMasterLoRa(string partNumber, ElementFamilies family, int restoredUid)
            : base(partNumber, family, restoredUid)
        {
            this.BusInfo = new SubMasterLoRaInfo();
        }
        #endregion

        #region Overridden methods
        protected override void OnInit()
        {
            base.OnInit();

            // Presence is added first and configuration second. The lines right after each add
            // read the signal back through the index-based properties, so this order must stay.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 1, 1, true));
            
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                 SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 2, 1, true));

            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
        }

        #endregion

        /// <summary>
        /// The getter uses as, so it yields null if BusInfo holds anything other than a
        /// SubMasterLoRaInfo.
        /// </summary>
        public SubMasterLoRaInfo LoRaBusInfo
        {
            get { return this.BusInfo as SubMasterLoRaInfo; }
            set
            {
                this.BusInfo = value;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }
    }
}
