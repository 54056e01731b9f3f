using System;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;

namespace FENTATIA.Model.Core.Modules.LoRa
{
    internal class ModuleLoRa : Core.Module, IModuleLoRa
    {       
        public ModuleLoRa()
            : base("VMODULELORA", ElementFamilies.Module__LoRa, NetworkFamilies.LoRa, String.Empty)
        {
        }

        public ModuleLoRa(int restoredUid)
            : base("VMODULELORA", ElementFamilies.Module__LoRa, restoredUid, NetworkFamilies.LoRa, String.Empty)
        {
        }


        #region Overridden methods
        /// <summary>
        /// Runs after the base initialisation, so the revision, bus load and option settings below
        /// replace whatever the base set up.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = 0;
            Revision.TypeSubFamily = 0;


            Revision.Current = Revision.MaxFwRevision = 0;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0");

            this.BusLoad = new BusLoad(0, 0);

            _optionId = new OptionIdentifier(this.UId, "Options.LoRaModule", "ModuleProperty");

            // Properties and options are cleared first so that the LoRa option set is the only
            // entry in AvailableOptions.
            this.Properties.Clear();
            this.AvailableOptions.Clear();
            this.AvailableOptions.Add(OptionsFactory.Instance.GetOption<LoRaModuleOptions>(_optionId, true));
        }
        #endregion

        public LoRaModuleOptions LoRaOptions
        {
            // Finds the option by _optionId (by value: Identifier is typed as the interface, so ==
            // would compare references); the result is null if OnInit has not run yet or if the
            // entry is not a LoRaModuleOptions.
            get { return this.AvailableOptions.SingleOrDefault(o => Equals(o.Identifier, _optionId)) as LoRaModuleOptions; }
        }

        protected OptionIdentifier _optionId = null;    // identificativo delle opzioni associate al modulo

    
    }
}
