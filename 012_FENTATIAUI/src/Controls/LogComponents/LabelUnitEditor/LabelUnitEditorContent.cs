/*
 * Carries the data a label-unit editor works on: a signal, its SignalProperty and the panel view
 * model to notify. Once the editor view model receives this object as StateContent, it calls
 * SetViewModel. After that, Reload, Default and Copy act on that attached editor.
 */
using System.Linq;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.Controls.LogComponents.LabelUnitEditor;

public class LabelUnitEditorContent : BaseViewModel
{
    public LabelUnitEditorContent(ISignal iSig, SignalProperty sigProp, GlobalPanelBaseViewModel pbvm)
    {
        ISig = iSig;
        SigProp = sigProp;
        PanelBaseViewModel = pbvm;

    }

    #region ISig Property

    private ISignal iSig;

    public ISignal ISig
    {
        get
        {
            return this.iSig;
        }
        set
        {
            if (Equals(this.iSig, value))
            {
                return;
            }

            this.iSig = value;
            OnPropertyChanged("ISig");
        }
    }

    #endregion ISig Property

    #region SigProp Property

    private SignalProperty sigProp;

    public SignalProperty SigProp
    {
        get
        {
            return this.sigProp;
        }
        set
        {
            if (Equals(this.sigProp, value))
            {
                return;
            }

            this.sigProp = value;
            OnPropertyChanged("SigProp");
        }
    }

    #endregion SigProp Property

    #region PanelBaseViewModel Property

    private GlobalPanelBaseViewModel pbvm;

    public GlobalPanelBaseViewModel PanelBaseViewModel
    {
        get
        {
            return this.pbvm;
        }
        set
        {
            if (Equals(this.pbvm, value))
            {
                return;
            }

            this.pbvm = value;
            OnPropertyChanged("PanelBaseViewModel");
        }
    }

    #endregion PanelBaseViewModel Property

    private LabelUnitEditorViewModel _vm;

    /// <summary>
    /// Called by LabelUnitEditorViewModel when this object becomes its StateContent; Reload and
    /// Default stay no-ops until then.
    /// </summary>
    public void SetViewModel(LabelUnitEditorViewModel vm)
    {
        _vm = vm;
    }

    /// <summary>
    /// Reloads from the property's current LabelUnit value; Default below reloads from its default
    /// instead.
    /// </summary>
    public void Reload()
    {
        if (_vm != null)
        {
            _vm.Reload(false);
        }
    }

    public void Default()
    {
        if (_vm != null)
        {
            _vm.Reload(true);
        }
    }

    public void Copy(LabelUnitEditorContent le)
    {
        // Both this object and le must already be attached to an editor, otherwise _vm
        // dereferences throw.
        _vm.LabelUnit = le._vm.LabelUnit;
        _vm.Custom = le._vm.Custom;
        _vm.CustomLabel = le._vm.CustomLabel;
        // Matches the row by Index. If le has no current label, the null-lifted comparison fails
        // for every row and CurrentLabel becomes null.
        _vm.CurrentLabel = _vm.LabelList.FirstOrDefault(o => o.Index == le._vm.CurrentLabel?.Index);
        if (_vm.CurrentLabel != null)
        {
            // Checking the row makes the editor uncheck every other row through
            // UpdateCheckedVarName.
            _vm.CurrentLabel.Checked = true;
        }

        // Closing writes the copied label into this object's SignalProperty and notifies its panel
        // view model.
        _vm.PanelCmdExecute("Close");
    }
}
