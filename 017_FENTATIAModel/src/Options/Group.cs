/*
 * Holds one Modbus group's settings and works out, from its Type and SlaveAddressType, which phase
 * and sub-slave editors are shown or enabled and which phases may be picked. The owning
 * OptionModbusGroups object is kept so that a phase change can update its global phase selection.
 * The derived properties are recomputed on every read, and Group raises no change notifications of
 * its own.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.Management.Import.ModBus.Instruments.GeneralEnum;

namespace FENTATIA.Model.Options
{
    public class Group
    {
        /// <summary>
        /// IdPhase's setter reads this object's ListGroups and GlobalPhaseList, so it must not be
        /// null once IdPhase is set to a new value.
        /// </summary>
        private readonly OptionModbusGroups _vm;
        private int _idPhase;
        private Dictionary<int, string> _phasesList;

        public Group(OptionModbusGroups vm)
        {
            _vm = vm;
            // Full table of three phases; PhasesList returns either this table or a one-entry
            // subset of it.
            _phasesList = new Dictionary<int, string>
            {
                { 1, "Phase 1" },
                { 2, "Phase 2" },
                { 3, "Phase 3" },
            };
        }

        #region Property Region
        public int IdGroup { get; set; }
        public string Name { get; set; }
        public bool IsEnable { get; set; }
        public int IdPhase
        {
            get { return _idPhase; }
            set
            {
                if (value != _idPhase)
                {
                    _idPhase = value;


                    // Any() is checked first, so an empty ListGroups never reaches First(). The
                    // phase looked up is the first group's IdPhase, not necessarily this group's.
                    // For example, if the first group has IdPhase 2 and GlobalPhaseList has key 2,
                    // that entry becomes GlobalPhaseSelectedItem; with no key 2 the selection
                    // stays as it was.
                    if (_vm.ListGroups.Any(g => g.Type == GroupType.AssociatedVariables)
                        && _vm.GlobalPhaseList.ContainsKey(_vm.ListGroups.First().IdPhase))
                    {
                        // Single throws if more than one entry has the key; the ContainsKey test
                        // above rules out there being none.
                        _vm.GlobalPhaseSelectedItem =
                            _vm.GlobalPhaseList.Single(p => p.Key == _vm.ListGroups.First().IdPhase);
                    }
                }
            }
        }
        public int SubSlave { get; set; }
        public GroupType Type { get; set; }
        public SlaveAddessType SlaveAddressType { get; set; }
        /// <summary>
        /// Visible for exactly the five types for which PhasesList is non-null, so the combo is
        /// never shown without a list.
        /// </summary>
        public Visibility ComboVisibility =>
            Type switch
        {
                GroupType.AdvancedHeaders => Visibility.Visible,
                GroupType.AssociatedVariables => Visibility.Visible,
                GroupType.AssociatedVariablesPhase => Visibility.Visible,
                GroupType.AssociatedVariablesDatalogger => Visibility.Visible,
                GroupType.Binary32Bit => Visibility.Visible,
             _ => Visibility.Collapsed,
        };

        /// <summary>
        /// Only AdvancedHeaders enables phase editing; the other listed cases return false, the
        /// same as the default.
        /// </summary>
        public bool IdPhaseIsEnabled =>
            Type switch
            {
                GroupType.AdvancedHeaders => true,
                GroupType.AssociatedVariables => false,
                GroupType.AssociatedVariablesDatalogger => false,
                _ => false,
            };

        public Visibility GroupSubSlaveVisibility
        {
            get
            {
                // The sub-slave editor needs both MasterSlave addressing and one of the two
                // grouped types; GroupSubSlaveIsEnabled applies the same test.
                if (SlaveAddressType == SlaveAddessType.MasterSlave)
                {
                    switch (Type)
                    {
                        case GroupType.AssociatedVariablesGrouped:
                        case GroupType.AdvancedHeadersGrouped:
                            return Visibility.Visible;
                    }
                }

                return Visibility.Collapsed;
            }
        }

        public bool GroupSubSlaveIsEnabled
        {
            get
            {
                if (SlaveAddressType == SlaveAddessType.MasterSlave)
                {
                    switch (Type)
                    {
                        case GroupType.AssociatedVariablesGrouped:
                        case GroupType.AdvancedHeadersGrouped:
                            return true;
                    }
                }

                return false;
            }
        }
        public Dictionary<int, string> PhasesList
        {
            get
            {
                // The next three types each get a new one-entry dictionary, built on every read,
                // with keys 1, 2 and 3 respectively; any type not listed gets null.
                switch (Type)
                {
                    case GroupType.AdvancedHeaders:
                    case GroupType.AssociatedVariables:
                        return _phasesList;
                    case GroupType.AssociatedVariablesPhase:
                        return _phasesList.Where(d => d.Key == 1).ToDictionary(d => d.Key, d => d.Value);
                    case GroupType.AssociatedVariablesDatalogger:
                        return _phasesList.Where(d => d.Key == 2).ToDictionary(d => d.Key, d => d.Value);
                    case GroupType.Binary32Bit:
                        return _phasesList.Where(d => d.Key == 3).ToDictionary(d => d.Key, d => d.Value);
                    default:
                        return null;
                }
            }
        }
        #endregion
    }
}
