/*
 * Backs a panel for choosing an engineering-unit label. Every unit item is listed as a row, one of
 * which can be checked, and the panel switches to a free-text custom label when the current label
 * matches no unit symbol. A LabelUnitSelectorContent assigned to StateContent supplies the
 * starting label and the FunManViewModel, and gets a link back to this view model. Open shows the
 * panel; Close hides it, stores the chosen symbol or custom text in LabelUnit, and calls
 * UpdateOptions on the FunManViewModel.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.EngUnit;
using FENTATIA.UI.Common;
using FENTATIA.UI.FunctionManagers;

namespace FENTATIA.UI.Controls.LogComponents.LabelUnitSelector
{
    public class LabelUnitSelectorViewModel : BaseViewModel
    {
        public LabelUnitSelectorViewModel()
        {
            PanelCmd = new PanelCommand(this);

            LabelList = new AsyncObservableCollection<LabelUnitSelectorRow>();
            LabelUnit = string.Empty;
            CustomLabel = string.Empty;

            // In the designer the unit list stays empty, so EngUnit.EngUnit.Instance is never
            // touched there.
            var dev = new DependencyObject();
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(dev))
                return;

            foreach (var o in EngUnit.EngUnit.Instance.GetItemList())
            {
                LabelList.Add(new LabelUnitSelectorRow(o, this));
            }
        }

        AsyncObservableCollection<LabelUnitSelectorRow> _LabelList;
        public AsyncObservableCollection<LabelUnitSelectorRow> LabelList
        {
            get { return _LabelList; }
            set
            {
                if (Equals(_LabelList, value))
                    return;

                _LabelList = value;
                OnPropertyChanged("LabelList");
            }
        }

        LabelUnitSelectorRow _CurrentLabel;
        public LabelUnitSelectorRow CurrentLabel
        {
            get { return _CurrentLabel; }
            set
            {
                if (Equals(_CurrentLabel, value))
                    return;

                _CurrentLabel = value;
                OnPropertyChanged("CurrentLabel");
            }
        }

        string _LabelUnit;
        public string LabelUnit
        {
            get { return _LabelUnit; }
            set
            {
                if (string.Equals(_LabelUnit, value, StringComparison.Ordinal))
                    return;

                _LabelUnit = value;
                OnPropertyChanged("LabelUnit");
            }
        }

        LabelUnitSelectorContent _StateContent;
        public LabelUnitSelectorContent StateContent
        {
            get { return _StateContent; }
            set
            {
                // Null and the already-held reference are ignored, so repeated pushes from the
                // control do not reload. A new content supplies the label and FunManViewModel, and
                // Reload then selects the matching row.
                if( !ReferenceEquals(_StateContent, value) && value != null)
                {
                    _StateContent = value;
                    OnPropertyChanged("StateContent");

                    _StateContent.SetViewModel(this);
                    _fmvm = StateContent.FunManViewModel;
                    LabelUnit = StateContent.Label;

                    Reload();
                }
            }
        }

        /// <summary>
        /// Reached through LabelUnitSelectorContent.SetLabel. Re-running the match can switch
        /// between standard and custom mode.
        /// </summary>
        public void SetLabel(string label)
        {
            LabelUnit = label;
            Reload();
        }

        /// <summary>
        /// Matches LabelUnit exactly and case-sensitively against each row's Symbol. With LabelUnit
        /// "kV" and a row whose Symbol is "kV", that row is checked, which unchecks the others
        /// through UpdateCheckedVarName, and the standard list is shown. With a label no Symbol
        /// equals, custom mode shows that text in CustomLabel.
        /// </summary>
        public void Reload()
        {
            var row = LabelList.FirstOrDefault(o => o.Symbol == LabelUnit);
            if(row != null)
            {
                row.Checked = true;
                Custom = false;
                CurrentLabel = row;
            }
            else
            {
                Custom = true;
                CustomLabel = LabelUnit;
            }

            // Repeats the Custom setter's work, because that setter skips the visibilities when
            // Custom keeps its value. On the first Reload that finds a row, Custom stays false and
            // both visibilities would otherwise keep the enum default Visible.
            StandardLabelVisibility = Custom ? Visibility.Collapsed : Visibility.Visible;
            CustomLabelVisibility = Custom ? Visibility.Visible : Visibility.Collapsed;
        }

        bool _disableUpdate;
        FunctionManagerBaseViewModel _fmvm;
        /// <summary>
        /// When a row becomes checked, every other checked row with a different Index is unchecked,
        /// and the row becomes CurrentLabel. While _disableUpdate is set, the nested calls from
        /// those unchecks return at once. Unchecking a row changes nothing here.
        /// </summary>
        public void UpdateCheckedVarName(LabelUnitSelectorRow row)
        {
            if (_disableUpdate)
                return;

            _disableUpdate = true;
            if (row.Checked)
            {
                // Materialised first, so the filter is not re-evaluated while rows are being
                // unchecked.
                foreach (var o in LabelList.Where(o => o.Checked && o.Index != row.Index).ToList())
                {
                    o.Checked = false;
                }

                CurrentLabel = row;
            }
            _disableUpdate = false;
        }

        bool _Custom;
        public bool Custom
        {
            get { return _Custom; }
            set
            {
                if (_Custom != value)
                {
                    _Custom = value;
                    OnPropertyChanged("Custom");

                    StandardLabelVisibility = Custom ? Visibility.Collapsed : Visibility.Visible;
                    CustomLabelVisibility = Custom ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        string _CustomLabel;
        public string CustomLabel
        {
            get { return _CustomLabel; }
            set
            {
                if (string.Equals(_CustomLabel, value, StringComparison.Ordinal))
                    return;

                _CustomLabel = value;
                OnPropertyChanged("CustomLabel");
            }
        }

        Visibility _StandardLabelVisibility;
        public Visibility StandardLabelVisibility
        {
            get { return _StandardLabelVisibility; }
            set
            {
                if (_StandardLabelVisibility == value)
                    return;

                _StandardLabelVisibility = value;
                OnPropertyChanged("StandardLabelVisibility");
            }
        }

        Visibility _CustomLabelVisibility;
        public Visibility CustomLabelVisibility
        {
            get { return _CustomLabelVisibility; }
            set
            {
                if (_CustomLabelVisibility == value)
                    return;

                _CustomLabelVisibility = value;
                OnPropertyChanged("CustomLabelVisibility");
            }
        }

        PanelCommand _PanelCmd;
        public PanelCommand PanelCmd
        {
            get { return _PanelCmd; }
            set
            {
                if (Equals(_PanelCmd, value))
                    return;

                _PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        bool _ShowPanel;
        public bool ShowPanel
        {
            get { return _ShowPanel; }
            set
            {
                if (_ShowPanel == value)
                    return;

                _ShowPanel = value;
                OnPropertyChanged("ShowPanel");
            }
        }

        /// <summary>
        /// Receives PanelCommand's string parameter; null, empty and unknown commands do nothing.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            switch (cmd)
            {
                default:
                    break;

                case "Open":
                    {
                        ShowPanel = true;
                        break;
                    }

                // In custom mode the typed CustomLabel is used; otherwise the first checked row's
                // Symbol is used, or an empty string when no row is checked. UpdateOptions runs
                // only after LabelUnit holds the new value.
                case "Close":
                    {
                        ShowPanel = false;
                        string label = string.Empty;
                        if (Custom)
                        {
                            label = CustomLabel;
                        }
                        else
                        {
                            var row = LabelList.FirstOrDefault(o => o.Checked);
                            if(row != null)
                                label = row.Symbol;
                        }
                        LabelUnit = label;

                        if (_fmvm != null)
                            _fmvm.UpdateOptions();
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Always allows execution and passes its parameter, cast to string, to PanelCmdExecute. A
    /// parameter of another type throws InvalidCastException.
    /// </summary>
    public class PanelCommand : ICommand
    {
        readonly LabelUnitSelectorViewModel _vm;

        public PanelCommand(LabelUnitSelectorViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string)parameter);
        }
    }

}
