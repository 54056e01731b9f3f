/*
 * Edits the scaling formula of one driver variable: seven decimal coefficients from its Formula
 * and, for each coefficient, a choice of another variable whose name is kept in its FormulaVar.
 * InitPanelData resets the panel, copies the seven numbers, builds a separate candidate list for
 * each drop-down and selects the entry whose Key equals the stored name. GetPanelData writes back
 * every number and selected name that differs from the model and flags the tree node as changed on
 * each difference. The candidates come from the nearest ancestor group, after a placeholder entry:
 * plain VAR operands other than the variable itself, not clones, of family Control or Input.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    public class UcPanelVariableScaleViewModel : UcPanelViewModelBase
    {
        #region Fields

        /// <summary>
        /// Coefficients mirrored from Formula; ResetPanelData sets them to 0 before each load.
        /// </summary>
        private decimal _offset;
        private decimal _multiplier1;
        private decimal _multiplier2;
        private decimal _divisor1;
        private decimal _divisor2;
        private decimal _exponent;
        private decimal _offset2;

        /// <summary>
        /// Each coefficient has its own candidate list and selection. The lists hold separate item
        /// objects, so InitPanelData looks each stored name up in the list it belongs to.
        /// </summary>
        private AsyncObservableCollection<PanelInputItem> _offsetVariableSource;
        private PanelInputItem _offsetVariableSelectedItem;

        private AsyncObservableCollection<PanelInputItem> _multiplier1VariableSource;
        private PanelInputItem _multiplier1VariableSelectedItem;

        private AsyncObservableCollection<PanelInputItem> _multiplier2VariableSource;
        private PanelInputItem _multiplier2VariableSelectedItem;

        private AsyncObservableCollection<PanelInputItem> _divisor1VariableSource;
        private PanelInputItem _divisor1VariableSelectedItem;

        private AsyncObservableCollection<PanelInputItem> _divisor2VariableSource;
        private PanelInputItem _divisor2VariableSelectedItem;

        private AsyncObservableCollection<PanelInputItem> _exponentVariableSource;
        private PanelInputItem _exponentVariableSelectedItem;

        private AsyncObservableCollection<PanelInputItem> _offset2VariableSource;
        private PanelInputItem _offset2VariableSelectedItem;

        /// <summary>
        /// Tree node whose changed flag GetPanelData sets; assigned together with
        /// driverVariableData.
        /// </summary>
        private TreeNodeViewModel _variableNodeData;
        /// <summary>
        /// The node's NodeData cast to DriverVar. It is null until InitPanelData gets a node with
        /// data, and while it is null GetPanelData returns at once.
        /// </summary>
        private DriverVar driverVariableData;

        #endregion

        #region Constructors

        public UcPanelVariableScaleViewModel()
        {
            // The lists start empty so ResetPanelData has collections to clear on the first load.
            OffsetVariableSource = new AsyncObservableCollection<PanelInputItem>();
            Multiplier1VariableSource = new AsyncObservableCollection<PanelInputItem>();
            Multiplier2VariableSource = new AsyncObservableCollection<PanelInputItem>();
            Divisor1VariableSource = new AsyncObservableCollection<PanelInputItem>();
            Divisor2VariableSource = new AsyncObservableCollection<PanelInputItem>();
            ExponentVariableSource = new AsyncObservableCollection<PanelInputItem>();
            Offset2VariableSource = new AsyncObservableCollection<PanelInputItem>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// decimal.Equals compares by value and ignores scale, so setting 1.00 while 1.0 is held
        /// raises no notification. The other six coefficients behave the same.
        /// </summary>
        public decimal Offset
        {
            get => _offset;
            set
            {
                if (decimal.Equals(_offset, value))
                    return;
                _offset = value;
                OnPropertyChanged();
            }
        }

        public decimal Multiplier1
        {
            get => _multiplier1;
            set
            {
                if (decimal.Equals(_multiplier1, value))
                    return;
                _multiplier1 = value;
                OnPropertyChanged();
            }
        }
    
        public decimal Multiplier2
        {
            get => _multiplier2;
            set
            {
                if (decimal.Equals(_multiplier2, value))
                    return;
                _multiplier2 = value;
                OnPropertyChanged();
            }
        }
    
        public decimal Divisor1
        {
            get => _divisor1;
            set
            {
                if (decimal.Equals(_divisor1, value))
                    return;
                _divisor1 = value;
                OnPropertyChanged();
            }
        }
    
        public decimal Divisor2
        {
            get => _divisor2;
            set
            {
                if (decimal.Equals(_divisor2, value))
                    return;
                _divisor2 = value;
                OnPropertyChanged();
            }
        }
    
        public decimal Exponent
        {
            get => _exponent;
            set
            {
                if (decimal.Equals(_exponent, value))
                    return;
                _exponent = value;
                OnPropertyChanged();
            }
        }
    
        public decimal Offset2
        {
            get => _offset2;
            set
            {
                if (decimal.Equals(_offset2, value))
                    return;
                _offset2 = value;
                OnPropertyChanged();
            }
        }
    
        /// <summary>
        /// InitPanelData replaces this list with a new object, and the notification raised here is
        /// what tells bindings the list object changed.
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> OffsetVariableSource
        {
            get => _offsetVariableSource;
            set
            {
                if (Equals(_offsetVariableSource, value))
                    return;
                _offsetVariableSource = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null when no entry matched the stored name; GetPanelData then writes an empty name for
        /// this coefficient.
        /// </summary>
        public PanelInputItem OffsetVariableSelectedItem
        {
            get => _offsetVariableSelectedItem;
            set
            {
                if (Equals(_offsetVariableSelectedItem, value))
                    return;
                _offsetVariableSelectedItem = value;
                OnPropertyChanged();
            }
        }

        public AsyncObservableCollection<PanelInputItem> Multiplier1VariableSource
        {
            get => _multiplier1VariableSource;
            set
            {
                if (Equals(_multiplier1VariableSource, value))
                    return;
                _multiplier1VariableSource = value;
                OnPropertyChanged();
            }
        }
    
        public PanelInputItem Multiplier1VariableSelectedItem
        {
            get => _multiplier1VariableSelectedItem;
            set
            {
                if (Equals(_multiplier1VariableSelectedItem, value))
                    return;
                _multiplier1VariableSelectedItem = value;
                OnPropertyChanged();
            }
        }
    
        public AsyncObservableCollection<PanelInputItem> Multiplier2VariableSource
        {
            get => _multiplier2VariableSource;
            set
            {
                if (Equals(_multiplier2VariableSource, value))
                    return;
                _multiplier2VariableSource = value;
                OnPropertyChanged();
            }
        }
    
        public PanelInputItem Multiplier2VariableSelectedItem
        {
            get => _multiplier2VariableSelectedItem;
            set
            {
                if (Equals(_multiplier2VariableSelectedItem, value))
                    return;
                _multiplier2VariableSelectedItem = value;
                OnPropertyChanged();
            }
        }
    
        public AsyncObservableCollection<PanelInputItem> Divisor1VariableSource
        {
            get => _divisor1VariableSource;
            set
            {
                if (Equals(_divisor1VariableSource, value))
                    return;
                _divisor1VariableSource = value;
                OnPropertyChanged();
            }
        }
    
        public PanelInputItem Divisor1VariableSelectedItem
        {
            get => _divisor1VariableSelectedItem;
            set
            {
                if (Equals(_divisor1VariableSelectedItem, value))
                    return;
                _divisor1VariableSelectedItem = value;
                OnPropertyChanged();
            }
        }
    
        public AsyncObservableCollection<PanelInputItem> Divisor2VariableSource
        {
            get => _divisor2VariableSource;
            set
            {
                if (Equals(_divisor2VariableSource, value))
                    return;
                _divisor2VariableSource = value;
                OnPropertyChanged();
            }
        }
    
        public PanelInputItem Divisor2VariableSelectedItem
        {
            get => _divisor2VariableSelectedItem;
            set
            {
                if (Equals(_divisor2VariableSelectedItem, value))
                    return;
                _divisor2VariableSelectedItem = value;
                OnPropertyChanged();
            }
        }
    
        public AsyncObservableCollection<PanelInputItem> ExponentVariableSource
        {
            get => _exponentVariableSource;
            set
            {
                if (Equals(_exponentVariableSource, value))
                    return;
                _exponentVariableSource = value;
                OnPropertyChanged();
            }
        }
    
        public PanelInputItem ExponentVariableSelectedItem
        {
            get => _exponentVariableSelectedItem;
            set
            {
                if (Equals(_exponentVariableSelectedItem, value))
                    return;
                _exponentVariableSelectedItem = value;
                OnPropertyChanged();
            }
        }
    
        public AsyncObservableCollection<PanelInputItem> Offset2VariableSource
        {
            get => _offset2VariableSource;
            set
            {
                if (Equals(_offset2VariableSource, value))
                    return;
                _offset2VariableSource = value;
                OnPropertyChanged();
            }
        }
    
        public PanelInputItem Offset2VariableSelectedItem
        {
            get => _offset2VariableSelectedItem;
            set
            {
                if (Equals(_offset2VariableSelectedItem, value))
                    return;
                _offset2VariableSelectedItem = value;
                OnPropertyChanged();
            }
        }
    
        #endregion

        #region Helper

        /// <summary>
        /// Compares field by field with the model and writes only differing values. SetChangedYes
        /// runs once per difference, so changing three coefficients flags the node three times.
        /// Formula and FormulaVar are used without null checks, so both must exist on the loaded
        /// variable.
        /// </summary>
        public void GetPanelData()
        {
            if (driverVariableData == null)
                return;

            // The decimal != compares numeric value: a stored 2.50 and a panel value of 2.5 are
            // equal, and nothing is written.
            if (driverVariableData.Formula.Offset != Offset)
            {
                driverVariableData.Formula.Offset = Offset;
                _variableNodeData.SetChangedYes();
            }

            if (driverVariableData.Formula.Multiplier1 != Multiplier1)
            {
                driverVariableData.Formula.Multiplier1 = Multiplier1;
                _variableNodeData.SetChangedYes();
            }

            if (driverVariableData.Formula.Multiplier2 != Multiplier2)
            {
                driverVariableData.Formula.Multiplier2 = Multiplier2;
                _variableNodeData.SetChangedYes();
            }

            if (driverVariableData.Formula.Divisor1 != Divisor1)
            {
                driverVariableData.Formula.Divisor1 = Divisor1;
                _variableNodeData.SetChangedYes();
            }

            if (driverVariableData.Formula.Divisor2 != Divisor2)
            {
                driverVariableData.Formula.Divisor2 = Divisor2;
                _variableNodeData.SetChangedYes();
            }

            if (driverVariableData.Formula.Exponent != Exponent)
            {
                driverVariableData.Formula.Exponent = Exponent;
                _variableNodeData.SetChangedYes();
            }

            if (driverVariableData.Formula.Offset2 != Offset2)
            {
                driverVariableData.Formula.Offset2 = Offset2;
                _variableNodeData.SetChangedYes();
            }

            // No selection and the placeholder both yield an empty string. A stored name of null
            // compares unequal to it, so the model then receives an empty string and the node is
            // flagged.
            var formulaOffsetSelected = GetScaleVariableSelectedItemName(OffsetVariableSelectedItem);
            if (driverVariableData.FormulaVar.Offset != formulaOffsetSelected)
            {
                driverVariableData.FormulaVar.Offset = formulaOffsetSelected;
                _variableNodeData.SetChangedYes();
            }

            var formulaMultiplier1Selected = GetScaleVariableSelectedItemName(Multiplier1VariableSelectedItem);
            if (driverVariableData.FormulaVar.Multiplier1 != formulaMultiplier1Selected)
            {
                driverVariableData.FormulaVar.Multiplier1 = formulaMultiplier1Selected;
                _variableNodeData.SetChangedYes();
            }

            var formulaMultiplier2Selected = GetScaleVariableSelectedItemName(Multiplier2VariableSelectedItem);
            if (driverVariableData.FormulaVar.Multiplier2 != formulaMultiplier2Selected)
            {
                driverVariableData.FormulaVar.Multiplier2 = formulaMultiplier2Selected;
                _variableNodeData.SetChangedYes();
            }

            var formulaDivisor1Selected = GetScaleVariableSelectedItemName(Divisor1VariableSelectedItem);
            if (driverVariableData.FormulaVar.Divisor1 != formulaDivisor1Selected)
            {
                driverVariableData.FormulaVar.Divisor1 = formulaDivisor1Selected;
                _variableNodeData.SetChangedYes();
            }

            var formulaDivisor2Selected = GetScaleVariableSelectedItemName(Divisor2VariableSelectedItem);
            if (driverVariableData.FormulaVar.Divisor2 != formulaDivisor2Selected)
            {
                driverVariableData.FormulaVar.Divisor2 = formulaDivisor2Selected;
                _variableNodeData.SetChangedYes();
            }

            var formulaExponentSelected = GetScaleVariableSelectedItemName(ExponentVariableSelectedItem);
            if (driverVariableData.FormulaVar.Exponent != formulaExponentSelected)
            {
                driverVariableData.FormulaVar.Exponent = formulaExponentSelected;
                _variableNodeData.SetChangedYes();
            }

            var formulaOffset2Selected = GetScaleVariableSelectedItemName(Offset2VariableSelectedItem);
            if (driverVariableData.FormulaVar.Offset2 != formulaOffset2Selected)
            {
                driverVariableData.FormulaVar.Offset2 = formulaOffset2Selected;
                _variableNodeData.SetChangedYes();
            }
        }

        /// <summary>
        /// The reset runs before the null check, so an empty selection leaves every coefficient at
        /// 0 and every list empty. The previous node and variable references are kept.
        /// </summary>
        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            ResetPanelData();

            if (selectedNodeItem == null || selectedNodeItem.NodeData == null)
                return;

            _variableNodeData = selectedNodeItem;
            driverVariableData = (DriverVar)_variableNodeData.NodeData;

            // Setters notify only where a value differs from the 0 set by the reset.
            Offset = driverVariableData.Formula.Offset;
            Multiplier1 = driverVariableData.Formula.Multiplier1;
            Multiplier2 = driverVariableData.Formula.Multiplier2;
            Divisor1 = driverVariableData.Formula.Divisor1;
            Divisor2 = driverVariableData.Formula.Divisor2;
            Exponent = driverVariableData.Formula.Exponent;
            Offset2 = driverVariableData.Formula.Offset2;

            // Each call reruns the lazy query on the current ancestor group, so every drop-down
            // gets its own item objects.
            OffsetVariableSource = new AsyncObservableCollection<PanelInputItem>(LoadScaleVariableSource());
            Multiplier1VariableSource = new AsyncObservableCollection<PanelInputItem>(LoadScaleVariableSource());
            Multiplier2VariableSource = new AsyncObservableCollection<PanelInputItem>(LoadScaleVariableSource());
            Divisor1VariableSource = new AsyncObservableCollection<PanelInputItem>(LoadScaleVariableSource());
            Divisor2VariableSource = new AsyncObservableCollection<PanelInputItem>(LoadScaleVariableSource());
            ExponentVariableSource = new AsyncObservableCollection<PanelInputItem>(LoadScaleVariableSource());
            Offset2VariableSource = new AsyncObservableCollection<PanelInputItem>(LoadScaleVariableSource());

            // Selection must follow list creation, because the stored name is matched against the
            // list just assigned. A name found nowhere leaves the selection null.
            OffsetVariableSelectedItem = SetScaleVariableSelectedItem(OffsetVariableSource, driverVariableData.FormulaVar.Offset);
            Multiplier1VariableSelectedItem = SetScaleVariableSelectedItem(Multiplier1VariableSource, driverVariableData.FormulaVar.Multiplier1);
            Multiplier2VariableSelectedItem = SetScaleVariableSelectedItem(Multiplier2VariableSource, driverVariableData.FormulaVar.Multiplier2);
            Divisor1VariableSelectedItem = SetScaleVariableSelectedItem(Divisor1VariableSource, driverVariableData.FormulaVar.Divisor1);
            Divisor2VariableSelectedItem = SetScaleVariableSelectedItem(Divisor2VariableSource, driverVariableData.FormulaVar.Divisor2);
            ExponentVariableSelectedItem = SetScaleVariableSelectedItem(ExponentVariableSource, driverVariableData.FormulaVar.Exponent);
            Offset2VariableSelectedItem = SetScaleVariableSelectedItem(Offset2VariableSource, driverVariableData.FormulaVar.Offset2);
        }

        /// <summary>
        /// Lazily yields the drop-down entries. It reads driverVariableData, so it is enumerated
        /// only after InitPanelData has set that field.
        /// </summary>
        private IEnumerable<PanelInputItem> LoadScaleVariableSource()
        {
            // Placeholder with Id -1 and an empty Key. A stored empty name selects it, and
            // choosing it writes an empty name back.
            yield return new PanelInputItem { Label = "---", Id = -1, Key = string.Empty };

            // Without an ancestor group, only the placeholder is offered.
            var ancestorGroupNode = driverVariableData.GetAncestorGroupNode();
            if (ancestorGroupNode == null)
                yield break;

            // read all variables without clones, 
            // - which are not in the PhaseType Status
            // - which are not the currently selected variable
            var ancestorVarList = ancestorGroupNode.VarList;
            var currentVarName = driverVariableData.Name;
            // The operand-type and self-exclusion conditions are applied here; the clone and
            // family checks follow in the loop.
            List<DriverVar> filteredVarList = ancestorVarList.Where(v => v.VarOpType == VAROPTYPE.VAR &&
                                                                         v.Name != currentVarName).ToList();

            // Ids count only yielded entries, from 0 in list order. With A (Input), B (a clone)
            // and C (Control), A gets 0 and C gets 1.
            var idx = 0;
            foreach (DriverVar var in filteredVarList)
            {
                // not clone
                if (!string.IsNullOrEmpty(var.ClonedFromName))
                    continue;
                
                // Only PhaseType Control/Inputs
                if (var.VarFamily != VariableFamilyEnum.Control && var.VarFamily != VariableFamilyEnum.Input)
                    continue;

                yield return new PanelInputItem { Label = var.Label, Id = idx++, Key = var.Name };
            }
        }

        /// <summary>
        /// Returns the first entry whose Key equals the name under ordinal string equality, or null
        /// when the list is null or nothing matches. An empty name matches the placeholder.
        /// </summary>
        private PanelInputItem SetScaleVariableSelectedItem(AsyncObservableCollection<PanelInputItem> scaleVariableSource, string scaleVariableName)
        {
            if (scaleVariableSource != null)
            {
                for (int i = 0; i < scaleVariableSource.Count(); i++)
                {
                    if (scaleVariableSource.ElementAt(i).Key == scaleVariableName)
                        return scaleVariableSource.ElementAt(i);
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a selection to the name kept in FormulaVar: the entry's Key, or an empty string
        /// when nothing is selected.
        /// </summary>
        private string GetScaleVariableSelectedItemName(PanelInputItem scaleVariableSelectedItem)
        {
            if (scaleVariableSelectedItem != null)
                return scaleVariableSelectedItem.Key;

            return string.Empty;
        }

        /// <summary>
        /// Zeroes the coefficients and empties the current lists. The selected items and the node
        /// and variable references are not cleared here.
        /// </summary>
        private void ResetPanelData()
        {
            Offset = 0;
            Multiplier1 = 0;
            Multiplier2 = 0;
            Divisor1 = 0;
            Divisor2 = 0;
            Exponent = 0;
            Offset2 = 0;

            OffsetVariableSource.Clear();
            Multiplier1VariableSource.Clear();
            Multiplier2VariableSource.Clear();
            Divisor1VariableSource.Clear();
            Divisor2VariableSource.Clear();
            ExponentVariableSource.Clear();
            Offset2VariableSource.Clear();
        }

        #endregion

    }
}
