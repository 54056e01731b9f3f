/*
 * Edits the engineering-unit label of a signal, either chosen from the EngUnit catalogue rows or
 * typed as custom text. Assigning StateContent attaches the editor to a LabelUnitEditorContent,
 * caches its signal, SignalProperty and panel view model, and loads the current label through
 * Reload. Rows report check changes through UpdateCheckedVarName, which keeps a single checked
 * row. PanelCommand routes the string commands "Open" and "Close" to PanelCmdExecute. "Close"
 * writes the chosen label back into the SignalProperty and tells the panel view model to refresh.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Common;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.Controls.LogComponents.LabelUnitEditor;

public class LabelUnitEditorViewModel: BaseViewModel
{
    public LabelUnitEditorViewModel()
    {
        PanelCmd = new PanelCommand(this);
        LabelList = new AsyncObservableCollection<LabelUnitEditorRow>();
        LabelUnit = string.Empty;
        CustomLabel = string.Empty;
        SelectVisibility = Visibility.Collapsed;
        // In the designer the catalogue is not loaded, so LabelList stays empty.
        if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
        {
            return;
        }

        // One row per catalogue item, each holding this view model so its Checked changes come
        // back to UpdateCheckedVarName.
        foreach (var item in FENTATIA.EngUnit.EngUnit.Instance.GetItemList())
        {
            LabelList.Add(new LabelUnitEditorRow(item, this));
        }
    }

    #region LabelList Property

    private AsyncObservableCollection<LabelUnitEditorRow> labelList;

    public AsyncObservableCollection<LabelUnitEditorRow> LabelList
    {
        get
        {
            return this.labelList;
        }
        set
        {
            if (Equals(this.labelList, value))
            {
                return;
            }

            this.labelList = value;
            OnPropertyChanged("LabelList");
        }
    }

    #endregion LabelList Property

    #region CurrentLabel Property

    private LabelUnitEditorRow currentLabel;

    public LabelUnitEditorRow CurrentLabel
    {
        get
        {
            return this.currentLabel;
        }
        set
        {
            if (Equals(this.currentLabel, value))
            {
                return;
            }

            this.currentLabel = value;
            OnPropertyChanged("CurrentLabel");
        }
    }

    #endregion CurrentLabel Property

    #region LabelUnit Property

    private string labelUnit;

    public string LabelUnit
    {
        get
        {
            return this.labelUnit;
        }
        set
        {
            if (this.labelUnit == value)
            {
                return;
            }

            this.labelUnit = value;
            OnPropertyChanged("LabelUnit");
        }
    }

    #endregion LabelUnit Property
    #region SelectVisibility Property

    private Visibility selectVisibility;

    public Visibility SelectVisibility
    {
        get
        {
            return this.selectVisibility;
        }
        set
        {
            if (this.selectVisibility == value)
            {
                return;
            }

            this.selectVisibility = value;
            OnPropertyChanged("SelectVisibility");
        }
    }

    #endregion SelectVisibility Property

    #region StateContent Property

    private LabelUnitEditorContent _StateContent;

    public LabelUnitEditorContent StateContent
    {
        get
        {
            return _StateContent;
        }
        set
        {
            // Null and the same instance are ignored; any other instance triggers a full reload.
            if (_StateContent != value && value != null)
            {
                _StateContent = value;
                OnPropertyChanged("StateContent");
                // Registers this editor with the content before loading, so the content's Reload,
                // Default and Copy can reach it.
                _StateContent.SetViewModel(this);
                _iSig = StateContent.ISig;
                _SigProp = StateContent.SigProp;
                _pbvm = StateContent.PanelBaseViewModel;
                // Loads the stored value, not the default.
                Reload(false);
            }
        }
    }

    #endregion StateContent Property


    private ISignal _iSig;
    private SignalProperty _SigProp;
    private GlobalPanelBaseViewModel _pbvm;
    public void Reload(bool def)
    {
        // With no signal or no SignalProperty cached, nothing is loaded and the displayed fields
        // keep their previous values.
        if (_iSig == null)
        {
            return;
        }
        else if (_SigProp == null)
        {
            return;
        }

        // Setting def to true loads the property's default label, which is how Default resets the
        // editor.
        string lu = def ? _SigProp.LabelUnit.Default : _SigProp.LabelUnit.Value;
        if (string.IsNullOrEmpty(lu))
        {
            LabelUnit = string.Empty;
            CustomLabel = string.Empty;
            Custom = false;
            // Takes a snapshot of the checked rows first, then unchecks each; CurrentLabel is left
            // as it was.
            foreach (var item in LabelList.Where(o => o.Checked).ToList())
            {
                item.Checked = false;
            }
        }
        else
        {
            // A catalogue symbol takes priority; only text that matches no row is treated as
            // custom.
            var le = LabelList.FirstOrDefault(o => o.Symbol == lu);
            if (le != null)
            {
                // Checking it clears any other checked row and sets CurrentLabel through
                // UpdateCheckedVarName; the next line sets CurrentLabel as well.
                le.Checked = true;
                LabelUnit = le.Symbol;
                Custom = false;
                CurrentLabel = le;
            }
            else
            {
                // For example, a stored value of "rpm/s" that no row has as its Symbol is shown as
                // custom text and no row is checked.
                Custom = true;
                CustomLabel = lu;
                LabelUnit = lu;
            }
        }

        // Boolean signals hide the selection controls.
        SelectVisibility = _SigProp.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Boolean) ? Visibility.Collapsed : Visibility.Visible;
        // Set here because the Custom setter refreshes these only when Custom changes. On the
        // first load Custom stays false, and both visibilities still hold their default Visible.
        StandardLabelVisibility = Custom ? Visibility.Collapsed : Visibility.Visible;
        CustomLabelVisibility = Custom ? Visibility.Visible : Visibility.Collapsed;
    }

    private bool _disableUpdate = false;
    public void UpdateCheckedVarName(LabelUnitEditorRow row)
    {
        // Unchecking other rows below re-enters this method through their Checked setters; the
        // flag makes those calls return at once.
        if (_disableUpdate)
        {
            return;
        }

        _disableUpdate = true;
        if (row.Checked)
        {
            // Compares by Index, so only the row just checked stays checked.
            foreach (var item in LabelList.Where(o => o.Checked && o.Index != row.Index).ToList())
            {
                item.Checked = false;
            }

            // Unchecking a row never clears CurrentLabel; only a newly checked row replaces it.
            CurrentLabel = row;
        }

        _disableUpdate = false;
    }

    #region Custom Property

    private bool _Custom;

    public bool Custom
    {
        get
        {
            return this._Custom;
        }
        set
        {
            if (this._Custom != value)
            {
                this._Custom = value;
                OnPropertyChanged("Custom");
                StandardLabelVisibility = Custom ? Visibility.Collapsed : Visibility.Visible;
                CustomLabelVisibility = Custom ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    #endregion Custom Property

    #region CustomLabel Property

    private string customLabel;

    public string CustomLabel
    {
        get
        {
            return this.customLabel;
        }
        set
        {
            if (this.customLabel == value)
            {
                return;
            }

            this.customLabel = value;
            OnPropertyChanged("CustomLabel");
        }
    }

    #endregion CustomLabel Property

    #region StandardLabelVisibility Property

    private Visibility standardLabelVisibility;

    public Visibility StandardLabelVisibility
    {
        get
        {
            return this.standardLabelVisibility;
        }
        set
        {
            if (this.standardLabelVisibility == value)
            {
                return;
            }

            this.standardLabelVisibility = value;
            OnPropertyChanged("StandardLabelVisibility");
        }
    }

    #endregion StandardLabelVisibility Property

    #region CustomLabelVisibility Property

    private Visibility customLabelVisibility;

    public Visibility CustomLabelVisibility
    {
        get
        {
            return this.customLabelVisibility;
        }
        set
        {
            if (this.customLabelVisibility == value)
            {
                return;
            }

            this.customLabelVisibility = value;
            OnPropertyChanged("CustomLabelVisibility");
        }
    }

    #endregion CustomLabelVisibility Property
    #region PanelCmd Property

    private PanelCommand panelCmd;

    public PanelCommand PanelCmd
    {
        get
        {
            return this.panelCmd;
        }
        set
        {
            if (Equals(this.panelCmd, value))
            {
                return;
            }

            this.panelCmd = value;
            OnPropertyChanged("PanelCmd");
        }
    }

    #endregion PanelCmd Property

    #region ShowPanel Property

    private bool showPanel;

    public bool ShowPanel
    {
        get
        {
            return this.showPanel;
        }
        set
        {
            if (this.showPanel == value)
            {
                return;
            }

            this.showPanel = value;
            OnPropertyChanged("ShowPanel");
        }
    }

    #endregion ShowPanel Property

    public void PanelCmdExecute(string cmd)
    {
        // Null, empty and unknown command strings do nothing.
        if (string.IsNullOrEmpty(cmd))
        {
            return;
        }

        switch (cmd)
        {
            case "Open":
                ShowPanel = true;
                break;
            case "Close":
                ShowPanel = false;
                // Without an attached SignalProperty, "Close" only hides the panel and writes
                // nothing.
                if (_SigProp != null)
                {
                    string lu = string.Empty;
                    if (Custom)
                    {
                        lu = CustomLabel;
                    }
                    else
                    {
                        // In catalogue mode, the label is the first checked row's symbol, or an
                        // empty string when no row is checked.
                        var le = LabelList.FirstOrDefault(o => o.Checked);
                        if (le != null)
                        {
                            lu = le.Symbol;
                        }
                    }
                    // Writes the label to the signal's property first, then updates the displayed
                    // LabelUnit, and only then notifies the panel view model.
                    _SigProp.LabelUnit.Value = lu;
                    LabelUnit = lu;
                    if (_pbvm != null)
                    {
                        _pbvm.UpdateFromLabelUnitEditor();
                    }
                }

                break;
        }
    }
}
/// <summary>
/// Routes command parameters from the view to PanelCmdExecute; it is always executable and never
/// raises CanExecuteChanged.
/// </summary>
public class PanelCommand : ICommand
{
    private readonly LabelUnitEditorViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public PanelCommand(LabelUnitEditorViewModel vm)
    {
        _vm = vm;
    }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        // The parameter must be a string or null; any other type throws InvalidCastException.
        _vm.PanelCmdExecute((string)parameter);
    }
}
