using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.ModBus.Instruments;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Variable groups of a Modbus instrument module: one row per group of the owner's instrument,
    /// each enabled or not, with its phase and sub-slave, and one phase chosen for all groups.
    /// </summary>
    [Serializable]
    public class OptionModbusGroups : Option
    {
        private KeyValuePair<int, string> _globalPhaseSelectedItem;

        public OptionModbusGroups(IElement owner) : base(OptionFamilies.Module_ModbusGroupOptions, owner)
        {
            ListGroups = new List<Group>();
            GlobalPhaseList = new Dictionary<int, string>
            {
                { 1, "Phase 1" },
                { 2, "Phase 2" },
                { 3, "Phase 3" },
            };

            UpdateOption();
        }

        /// <summary>
        /// The groups come from the owner's instrument, as DriverDctManager holds it.
        /// </summary>
        private void UpdateOption()
        {
            ListGroups.Clear();

            FENTATIA.Model.Interfaces.IModule module = this.Owner as FENTATIA.Model.Interfaces.IModule;
            if (module == null)
                return;

            var response = DriverDctManager.Instance.ProcessToken(TokenFactory.GetInstrumentRequest(module.DctDriverInfo.IdDriver, module.DctDriverInfo.IdConfiguration, module.DctDriverInfo.DriverVersion)) as GetInstrumentResponse;
            if (response == null)
                return;

            foreach (var group in response.Instrument.ListGroups)
            {
                ListGroups.Add(new Group(this)
                {
                    IdGroup = group.Id,
                    Name = group.Name,
                    IsEnable = true,
                    IdPhase = group.IdPhase,
                    SubSlave = group.SubSlave,
                    Type = group.Type,
                    SlaveAddressType = response.Instrument.SlaveAddressType,
                });
            }
        }

        public IList<Group> ListGroups { get; set; }

        public Dictionary<int, string> GlobalPhaseList { get; }

        /// <summary>
        /// The phase chosen for all groups; the groups of associated variables take it over.
        /// </summary>
        public KeyValuePair<int, string> GlobalPhaseSelectedItem
        {
            get => _globalPhaseSelectedItem;
            set
            {
                if (_globalPhaseSelectedItem.Equals(value))
                    return;

                _globalPhaseSelectedItem = value;
                foreach (var group in ListGroups)
                {
                    if (group.Type == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.AssociatedVariables)
                        group.IdPhase = value.Key;
                }
                OnPropertyChanged(nameof(GlobalPhaseSelectedItem));
            }
        }

        /// <inheritdoc/>
        public override Option GetFullClone(IElement ownerToAssign = null)
        {
            return base.GetFullClone(ownerToAssign) as OptionModbusGroups;
        }

        /// <inheritdoc/>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <inheritdoc/>
        public override void Reset()
        {
        }
    }
}
