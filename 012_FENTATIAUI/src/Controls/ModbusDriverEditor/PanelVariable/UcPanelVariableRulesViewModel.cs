/*
 * Edits the rules attached to one driver variable chosen in the driver tree. InitPanelData turns
 * each stored DriverVarRules of the node's DriverVar into a RowRuleViewModel in RulesSource, which
 * the view reads through RulesSourceViewSource. The add and delete commands are built with this
 * instance. GetPanelData maps the rows back to DriverVarRules, and only when the result differs
 * from the stored list does it replace the list and flag the tree node as changed. GetPanelData
 * does nothing until InitPanelData has loaded a variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Input;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    public class UcPanelVariableRulesViewModel : UcPanelViewModelBase
    {
        #region Commands

        private ICommand _variableRuleAddCommand;
        private ICommand _variableRuleDeleteCommand;

        #endregion

        #region Fields

        private AsyncObservableCollection<RowRuleViewModel> _rulesSource;
        private ListCollectionView _rulesSourceViewSource;
        private RowRuleViewModel _rulesSourceItem;
        private TreeNodeViewModel _variableNodeData;
        /// <summary>
        /// The node's NodeData cast to DriverVar. It is set together with _variableNodeData and
        /// stays null until InitPanelData gets a node with data, so GetPanelData returns at once
        /// before that.
        /// </summary>
        private DriverVar driverVariableData;
        /// <summary>
        /// Row count kept in step by hand: counted while loading, raised by AddNewVariableRule and
        /// lowered by DeleteVariableRule.
        /// </summary>
        private int _ruleCnt;

        #endregion

        #region Constructor

        public UcPanelVariableRulesViewModel()
        {
            RulesSource = new AsyncObservableCollection<RowRuleViewModel>();
            // The view wraps the collection just created, so rows later added to or cleared from
            // that instance show through it.
            RulesSourceViewSource = new ListCollectionView(RulesSource);

            VariableRuleAddCommand = new VariableRuleAddCommand(this);
            VariableRuleDeleteCommand = new VariableRuleDeleteCommand(this);
        }
        #endregion

        #region Properties

        #region Commands

        public ICommand VariableRuleAddCommand
        {
            get => _variableRuleAddCommand;
            private set
            {
                if (Equals(_variableRuleAddCommand, value))
                    return;
                _variableRuleAddCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand VariableRuleDeleteCommand
        {
            get => _variableRuleDeleteCommand;
            private set
            {
                if (Equals(_variableRuleDeleteCommand, value))
                    return;
                _variableRuleDeleteCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Rule

        public AsyncObservableCollection<RowRuleViewModel> RulesSource
        {
            get => _rulesSource;
            set
            {
                if (Equals(_rulesSource, value))
                    return;
                _rulesSource = value;
                OnPropertyChanged();
            }
        }

        public ListCollectionView RulesSourceViewSource
        {
            get => _rulesSourceViewSource;
            set
            {
                if (Equals(_rulesSourceViewSource, value))
                    return;
                _rulesSourceViewSource = value;
                OnPropertyChanged();
            }
        }

        public RowRuleViewModel RulesSourceItem
        {
            get => _rulesSourceItem;
            set
            {
                if (Equals(_rulesSourceItem, value))
                    return;
                _rulesSourceItem = value;
                OnPropertyChanged();
            }
        }

        public int RuleCnt
        {
            get => _ruleCnt;
            set
            {
                if (_ruleCnt == value)
                    return;
                _ruleCnt = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #endregion

        #region Helper

        /// <summary>
        /// Materialises the rows into a list first, so the comparison and the assignment use the
        /// same objects. When IsEqualTo reports equality, neither the model nor the node's changed
        /// flag is touched.
        /// </summary>
        public void GetPanelData()
        {
            if (driverVariableData == null || driverVariableData.Rules == null)
                return;

            List<DriverVarRules> rulesVariableData = GetRulesVariableData().ToList();
            if (driverVariableData.Rules.IsEqualTo(rulesVariableData))
                return;

            driverVariableData.Rules = rulesVariableData;
            _variableNodeData.SetChangedYes();
        }

        /// <summary>
        /// Lazy mapping from rows to model rules. Each rule gets the variable's driver id, group id
        /// and name, and the operators become their int values. Example: a row with
        /// ApplyAfterScaling true and Value2 null yields PostFormula 1 and Value2 0.
        /// </summary>
        private IEnumerable<DriverVarRules> GetRulesVariableData()
        {
            if (driverVariableData == null || RulesSource == null)
                yield break;

            var idDriver = driverVariableData.IdDriver;
            var idDrvGroup = driverVariableData.IdDriverGroup;
            var varName = driverVariableData.Name;

            foreach (var rule in RulesSource)
                yield return new DriverVarRules
                {
                    IdDriver = idDriver,
                    IdDrvGroup = idDrvGroup,
                    VarName = varName,
                    CfgType = (int)rule.Operator1,
                    CfgType2 = (int)rule.Operator2,
                    Value = rule.Value1,
                    PostFormula = rule.ApplyAfterScaling ? 1 : 0,
                    VmucValue = rule.Result ?? null,
                    Value2 = rule.Value2 ?? 0
                };
        }

        /// <summary>
        /// Rows of the previous variable are cleared first, so a null node leaves an empty list. A
        /// variable whose Rules is null also ends with no rows and RuleCnt 0.
        /// </summary>
        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            ResetPanelData();

            if (selectedNodeItem == null || selectedNodeItem.NodeData == null)
                return;

            _variableNodeData = selectedNodeItem;
            driverVariableData = (DriverVar)_variableNodeData.NodeData;

            RuleCnt = 0;
            if (driverVariableData.Rules != null)
            {
                foreach (var modelRules in driverVariableData.Rules)
                {
                    RuleCnt += 1;
                    RulesSource.Add(GetRulesRow(modelRules));
                }
            }
        }
    
        /// <summary>
        /// SingleOrDefault returns the enum's default value when no description matches and throws
        /// when more than one does.
        /// </summary>
        private VariableRuleEnum GetRulesEnum(string ruleDescription)
        {
            return Enum<VariableRuleEnum>.EnumToList().SingleOrDefault(rule => rule.GetDescription() == ruleDescription);
        }
        
        /// <summary>
        /// When the second operator is None, the second value is shown as null whatever was stored.
        /// Only a PostFormula of exactly 1 sets ApplyAfterScaling, so 0 or 2 both read as false.
        /// </summary>
        private RowRuleViewModel GetRulesRow(DriverVarRules modelRules)
        {
            return new RowRuleViewModel(this)
            {
                Operator1 = (VariableRuleEnum)modelRules.CfgType,
                Operator2 = (VariableRuleEnum)modelRules.CfgType2,
                Value1 = modelRules.Value,
                Value2 = (VariableRuleEnum)modelRules.CfgType2 == VariableRuleEnum.None ? null : modelRules.Value2,
                Result = modelRules.VmucValue ?? null,
                ApplyAfterScaling = modelRules.PostFormula == 1
            };
        }

        /// <summary>
        /// Clears only the rows and the counter; the node and variable references stay as they
        /// were.
        /// </summary>
        private void ResetPanelData()
        {
            RulesSource.Clear();
            RuleCnt = 0;
        }
        
        #region Rule

        public void AddNewVariableRule()
        {
            RulesSource.Add(new RowRuleViewModel(this));
            RuleCnt += 1;
        }

        /// <summary>
        /// The model keeps the removed rule until GetPanelData next runs.
        /// </summary>
        public void DeleteVariableRule(RowRuleViewModel rulesSourceItem)
        {
            RulesSource.Remove(rulesSourceItem);
            RuleCnt -= 1;
        }

        #endregion

        #endregion

    }
}
