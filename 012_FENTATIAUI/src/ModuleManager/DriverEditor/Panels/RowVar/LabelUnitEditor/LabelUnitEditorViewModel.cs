/*
 * Drives the unit label editor for one driver variable. Every engineering unit is listed as a
 * checkable row, and the variable's current unit is shown either as a checked standard row or as
 * custom text. The chosen unit is written back to the variable when the panel closes. A
 * LabelUnitEditorContent assigned to StateContent supplies the DriverVar and triggers Reload; row
 * check changes come back through UpdateCheckedVarName, and PanelCommand routes "Open" and "Close"
 * to PanelCmdExecute.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using FENTATIA.EngUnit;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.LabelUnitEditor
{
    public class LabelUnitEditorViewModel : BaseViewModel
    {
        private AsyncObservableCollection<LabelUnitEditorRow> _labelList;
        private LabelUnitEditorRow _currentLabel;

        private string _labelUnit;
        private Visibility _selectVisibility;

        private DriverVar _DrvVar;
        private PanelRowVarViewModel _pbvm;
        private LabelUnitEditorContent _StateContent;
        /// <summary>
        /// Lets the nested UpdateCheckedVarName calls, raised while other rows are being unchecked
        /// inside it, return at once.
        /// </summary>
        private bool _disableUpdate = false;
        private bool _Custom;
        private string _customLabel;
        /// <summary>
        /// Both visibility fields start at the enum default, Visible, until Reload or a change of
        /// Custom sets them.
        /// </summary>
        private Visibility _standardLabelVisibility;
        private Visibility _customLabelVisibility;
        private PanelCommand _panelCmd;
        private bool _showPanel;

        public LabelUnitEditorViewModel()
        {
            PanelCmd = new PanelCommand(this);
            LabelList = new AsyncObservableCollection<LabelUnitEditorRow>();
            LabelUnit = string.Empty;
            CustomLabel = string.Empty;

            SelectVisibility = Visibility.Collapsed;
            // In the designer the list stays empty and the EngUnit singleton is not touched.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }

            foreach (EngUnitItem item in EngUnit.EngUnit.Instance.GetItemList())
            {
                LabelList.Add(new LabelUnitEditorRow(item, this));
            }
        }

        public AsyncObservableCollection<LabelUnitEditorRow> LabelList
        {
            get => _labelList;
            set
            {
                if (Equals(_labelList, value))
                {
                    return;
                }
                _labelList = value;
                OnPropertyChanged(nameof(LabelList));
            }
        }

        public LabelUnitEditorRow CurrentLabel
        {
            get => _currentLabel;
            set
            {
                if (Equals(_currentLabel, value))
                {
                    return;
                }
                _currentLabel = value;
                OnPropertyChanged(nameof(CurrentLabel));
            }
        }

        public string LabelUnit
        {
            get => _labelUnit;
            set
            {
                if (string.Equals(_labelUnit, value, StringComparison.Ordinal))
                {
                    return;
                }
                _labelUnit = value;
                OnPropertyChanged(nameof(LabelUnit));
            }
        }

        public Visibility SelectVisibility
        {
            get => _selectVisibility;
            set
            {
                if (_selectVisibility == value)
                {
                    return;
                }

                _selectVisibility = value;
                OnPropertyChanged(nameof(SelectVisibility));
            }
        }

        public LabelUnitEditorContent StateContent
        {
            get => _StateContent;
            set
            {
                // Null and the content already held are ignored, so setting the same content again
                // does not reload.
                if (!ReferenceEquals(_StateContent, value) && value != null)
                {
                    _StateContent = value;
                    OnPropertyChanged(nameof(StateContent));
                    // Registers with the content before Reload so that the content's Reload and
                    // Default reach this instance; Reload then reads DrvVar back through
                    // StateContent.
                    _StateContent.SetViewModel(this);
                    _pbvm = StateContent.PanelBaseViewModel;
                    Reload(false);
                }
            }
        }

        /// <summary>
        /// Rebuilds the view from StateContent.DrvVar and needs StateContent to be set, since it is
        /// dereferenced before any check. With no variable it returns and leaves the previous
        /// selection and labels as they were.
        /// </summary>
        public void Reload(bool def)
        {
            _DrvVar = StateContent.DrvVar;

            if (_DrvVar == null)
            {
                return;
            }

            // The checked rows are captured with ToList before their flags change. Each uncheck
            // calls UpdateCheckedVarName, which does nothing for a row that is now unchecked.
            foreach (LabelUnitEditorRow checkedRow in LabelList.Where(r => r.Checked).ToList())
            {
                checkedRow.Checked = false;
            }

            string varUnit = _DrvVar.Unit;
            if (string.IsNullOrEmpty(varUnit))
            {
                LabelUnit = string.Empty;
                CustomLabel = string.Empty;
                Custom = false;
            }
            else
            {
                // Symbol is matched exactly and case-sensitively. A Unit with no matching row
                // falls to the custom branch and appears as free text in both CustomLabel and
                // LabelUnit.
                LabelUnitEditorRow o = LabelList.FirstOrDefault(o => o.Symbol == varUnit);
                if (o != null)
                {
                    // Checking the row runs UpdateCheckedVarName, which already sets CurrentLabel,
                    // so the assignment below finds it unchanged.
                    o.Checked = true;
                    LabelUnit = o.Symbol;
                    Custom = false;
                    CurrentLabel = o;
                }
                else
                {
                    Custom = true;
                    CustomLabel = _DrvVar.Unit;
                    LabelUnit = _DrvVar.Unit;
                }
            }

            SelectVisibility = _DrvVar.VarFamily == VariableFamilyEnum.ANALOG ? Visibility.Visible : Visibility.Collapsed;
            // These are set here as well as in Custom's setter, because that setter acts only when
            // Custom changes. On a first Reload with Custom already false, the visibilities would
            // otherwise stay at their defaults.
            StandardLabelVisibility = Custom ? Visibility.Collapsed : Visibility.Visible;
            CustomLabelVisibility = Custom ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Keeps a single checked row. When row becomes checked, every other checked row with a
        /// different Index is unchecked and row becomes CurrentLabel. Unchecking a row changes
        /// nothing here, so CurrentLabel keeps pointing at it.
        /// </summary>
        public void UpdateCheckedVarName(LabelUnitEditorRow row)
        {
            if (_disableUpdate)
            {
                return;
            }

            _disableUpdate = true;

            if (row.Checked)
            {
                foreach (LabelUnitEditorRow o in LabelList.Where(o => o.Checked && o.Index != row.Index).ToList())
                {
                    o.Checked = false;
                }

                CurrentLabel = row;
            }

            _disableUpdate = false;
        }

        /// <summary>
        /// Switching Custom flips the two visibilities so that exactly one label area is shown.
        /// </summary>
        public bool Custom
        {
            get => _Custom;
            set
            {
                if (_Custom != value)
                {
                    _Custom = value;
                    OnPropertyChanged(nameof(Custom));
                    StandardLabelVisibility = Custom ? Visibility.Collapsed : Visibility.Visible;
                    CustomLabelVisibility = Custom ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        public string CustomLabel
        {
            get => _customLabel;
            set
            {
                if (string.Equals(_customLabel, value, StringComparison.Ordinal))
                {
                    return;
                }
                _customLabel = value;
                OnPropertyChanged(nameof(CustomLabel));
            }
        }

        public Visibility StandardLabelVisibility
        {
            get => _standardLabelVisibility;
            set
            {
                if (_standardLabelVisibility == value)
                {
                    return;
                }

                _standardLabelVisibility = value;
                OnPropertyChanged(nameof(StandardLabelVisibility));
            }
        }

        public Visibility CustomLabelVisibility
        {
            get => _customLabelVisibility;
            set
            {
                if (_customLabelVisibility == value)
                {
                    return;
                }

                _customLabelVisibility = value;
                OnPropertyChanged(nameof(CustomLabelVisibility));
            }
        }

        public PanelCommand PanelCmd
        {
            get => _panelCmd;
            set
            {
                if (Equals(_panelCmd, value))
                {
                    return;
                }
                _panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }

        public bool ShowPanel
        {
            get => _showPanel;
            set
            {
                if (_showPanel == value)
                {
                    return;
                }

                _showPanel = value;
                OnPropertyChanged(nameof(ShowPanel));
            }
        }

        /// <summary>
        /// Null, empty and any value other than "Open" or "Close" are ignored.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if(string.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "Open":
                    ShowPanel = true;
                    break;
                case "Close":
                    ShowPanel = false;
                    // Writes back only when Reload has loaded a variable. The unit is CustomLabel
                    // in custom mode, otherwise the first checked row's Symbol, or an empty string
                    // when no row is checked. For example, a checked row "bar" sets both
                    // DrvVar.Unit and LabelUnit to "bar".
                    if (_DrvVar != null)
                    {
                        string strUnit = string.Empty;
                        if (Custom)
                            strUnit = CustomLabel;
                        else
                        {
                            LabelUnitEditorRow backupData = LabelList.FirstOrDefault(o => o.Checked);
                            if (backupData != null)
                                strUnit = backupData.Symbol;
                        }
                        _DrvVar.Unit = strUnit;
                        LabelUnit = strUnit;
                    }
                    break;
            }
        }
    }
}
