/*
 * Decides whether a new variable can be added under the selected tree node of the tree-new panel
 * view model, and adds it through NewVariable. The check depends on the selected variable family.
 * The digital and analog families need a parent group, room for more digital warnings at the
 * entered address and a non-blank label. AVariable only needs an item chosen from the variables
 * list. Any change to the label, type, list selection or address re-raises CanExecuteChanged.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeNew;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeNewVariableCommand : ICommand
    {
        private UcPanelTreeNewViewModel _vm;

        public TreeNewVariableCommand(UcPanelTreeNewViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(_vm.AddVariableLabel):
                case nameof(_vm.AddVariableTypeSelectedItem):
                case nameof(_vm.AddVariablesListSelectedItem):
                case nameof(_vm.AddVariableAddress):
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                    break;
                default:
                    break;
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_vm.AddVariableTypeSelectedItem != null)
            {
                // The selected item's Id is cast to VariableFamilyEnum. An Id matching none of the
                // handled families falls to the default case and returns false.
                VariableFamilyEnum varType = (VariableFamilyEnum)_vm.AddVariableTypeSelectedItem.Id;

                switch (varType)
                {
                    case VariableFamilyEnum.DigSw:
                    case VariableFamilyEnum.DigIn:
                    case VariableFamilyEnum.DigAlm:
                    case VariableFamilyEnum.AnaIn:
                    case VariableFamilyEnum.AnaAlm:
                        {
                            // NodeData is used without a null check here. The ancestor group it
                            // yields may be null, which disables the command below.
                            DriverGroup parentGroupNode = _vm.NodeData.GetAncestorGroupNode();
                            // For digital warning variable, 64 maximum per group
                            if (_vm.AddVariableTypeSelectedItem.Id == (int)VariableFamilyEnum.DigAlm)
                            {
                                // The limit counts every variable already in the group, not only
                                // digital warnings. So a group holding 64 variables of any family
                                // blocks a new DigAlm.
                                if (parentGroupNode == null || parentGroupNode.VarList.Count >= 64)
                                    return false;
                            }

                            if (parentGroupNode == null)
                                return false;

                            // Only existing DigAlm variables at the entered address are counted,
                            // whatever family is being added. Addresses are matched by comparing
                            // their hex address text with AddVariableAddress.
                            var listVarCoilWithTheSameAddress = parentGroupNode.VarList
                                .Where(v => v.VarFamily == VariableFamilyEnum.DigAlm && v.AddressHexGet() == _vm.AddVariableAddress)
                                .ToList();

                            // The per-address limit comes from the first matching variable's
                            // VarType: Bit gives 16, Word 32, and Dword or any other type 64. With
                            // no match it stays 16. For example, three Bit warnings already at the
                            // address give 3 < 16, so adding is still allowed.
                            int maxBit = 16;
                            if (listVarCoilWithTheSameAddress.Count > 0)
                            {
                                switch (listVarCoilWithTheSameAddress[0].VarType)
                                {
                                    case VARTYPE.Bit:
                                        maxBit = 16;
                                        break;
                                    case VARTYPE.Word:
                                        maxBit = 32;
                                        break;
                                    case VARTYPE.Dword:
                                        maxBit = 64;
                                        break;
                                    default:
                                        maxBit = 64;
                                        break;
                                }
                            }

                            if (listVarCoilWithTheSameAddress.Count >= maxBit)
                            {
                                return false;
                            }

                            // This is reached only when both limits pass; a blank label leaves the
                            // command disabled.
                            if (!String.IsNullOrWhiteSpace(_vm.AddVariableLabel))
                                return true;
                        }
                        break;
                    case VariableFamilyEnum.AVariable:
                        if (_vm.AddVariablesListSelectedItem != null)
                        {
                            return true;
                        }
                        break;
                    default:
                        break;
                }
            }

            return false;
        }

        public void Execute(object parameter)
        {
            _vm.NewVariable();
        }
    }
}
