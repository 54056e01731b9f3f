/*
 * Edits the energy-save settings of a smart-light function, which are a timer value and two action
 * commands. OnLoad takes the function model and its view model from the base editor, fetches the
 * localized labels and wraps each action command in an ActionPanelViewModel. OnReload and
 * OnDefault then copy the timer's current or default value into TimerEs and forward the call to
 * both panels. OnCheckData compares the edited state with the model, and OnSave writes it back
 * only when something differs. The model is assigned only in OnLoad, so OnReload, OnDefault,
 * OnCheckData and OnSave return early until it has run.
 */
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorEnergySave;

public class EditorEnergySaveViewModel : EditorVm
{

    #region INIT

    public EditorEnergySaveViewModel(
        FENTATIA.Model.Core.Functions.FnBase fun,
        FunctionManagerBaseViewModel fvm = null,
        int type = 0,
        bool functionManagerMode = true)
      : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    #endregion

    #region INTERFACE

    public FnSmartLight FxModel
    {
        get => m_FxModel;
        set
        {
            if (Equals(m_FxModel, value))
            {
                return;
            }
            m_FxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    public SmartLightViewModel FunctionSmartLightViewModel
    {
        get => this.m_FunctionSmartLightViewModel;
        set
        {
            if (Equals(m_FunctionSmartLightViewModel, value))
            {
                return;
            }
            m_FunctionSmartLightViewModel = value;
            OnPropertyChanged(nameof(FunctionSmartLightViewModel));
        }
    }

    #endregion

    #region DATA

    private FnSmartLight m_FxModel;
    private SmartLightViewModel m_FunctionSmartLightViewModel;
    private int m_TimerEs;
    private ActionPanelViewModel m_Action1;
    private ActionPanelViewModel m_Action2;

    private string m_TimerEsTxt;
    private string m_Action1Txt;
    private string m_Action2Txt;

    #endregion

    #region VIEW

    /// <inheritdoc />
    protected override void OnLoad()
    {
        // Both casts use as, so a function or view model of another type leaves these properties
        // null and the rest of OnLoad is skipped.
        this.FunctionSmartLightViewModel = this.FunctionViewModel as SmartLightViewModel;
        this.FxModel = this.FxBase as FnSmartLight;
        if (this.FxModel == null)
            return;

        // Labels come from each setting's localization key. Null is passed as the argument to
        // Localize.
        this.TimerEsTxt = this.FxModel.EnergySave.Timer.LocalizationKey.Localize(null);
        this.Action1Txt = this.FxModel.EnergySave.Action1.LocalizationKey.Localize(null);
        this.Action2Txt = this.FxModel.EnergySave.Action2.LocalizationKey.Localize(null);
        // Both panels are built on the model's own command objects with the same part number.
        this.Action1 = new ActionPanelViewModel(this.FxModel.EnergySave.Action1.Cmd, this.FxModel.RawFunction.GetPartNumber(), this.FxModel);
        this.Action2 = new ActionPanelViewModel(this.FxModel.EnergySave.Action2.Cmd, this.FxModel.RawFunction.GetPartNumber(), this.FxModel);
    }

    /// <inheritdoc />
    protected override void OnReload()
    {
        if (this.FxModel == null)
            return;

        // OnLoad does not fill TimerEs, so the timer shows the model's current value only after a
        // reload.
        this.TimerEs = this.FxModel.EnergySave.Timer.CurrentValue;
        this.Action1?.Refresh();
        this.Action2?.Refresh();
    }

    /// <inheritdoc />
    protected override void OnRefresh()
    {
        // Unlike the other hooks, this one does not check FxModel. The null-conditional calls
        // cover panels that OnLoad never created.
        this.Action1?.Refresh();
        this.Action2?.Refresh();
    }

    /// <inheritdoc />
    protected override void OnDefault()
    {
        if (this.FxModel == null)
            return;

        // Resets only the edited copy. The model is not changed until OnSave runs.
        this.TimerEs = this.FxModel.EnergySave.Timer.Default;
        this.Action1?.Default();
        this.Action2?.Default();
    }

    /// <inheritdoc />
    protected override bool OnCheckData()
    {
        if (this.FxModel == null)
            return false;

        // The non-short-circuit |= means each panel's GetModified is always called, even after an
        // earlier check has found a change. For example, with TimerEs at 30 and Timer.CurrentValue
        // at 20, the result is true even if neither panel was modified.
        var hasModification = false;
        hasModification |= (TimerEs != this.FxModel.EnergySave.Timer.CurrentValue);
        if (this.Action1 != null)
            hasModification |= this.Action1.GetModified();
        if (this.Action2 != null)
            hasModification |= this.Action2.GetModified();
        return hasModification;
    }

    /// <inheritdoc />
    protected override void OnSave()
    {
        if (this.FxModel == null)
            return;

        // Skipping the write when nothing differs also avoids an unneeded send to the controller
        // below.
        if (this.OnCheckData())
        {
            this.FxModel.EnergySave.Timer.Value = this.TimerEs;
            // Each panel returns its command after saving, and that command replaces the model's
            // command for the matching action.
            this.FxModel.EnergySave.Action1.Cmd = (this.Action1.SaveAndGetCommand()) as ActionSmartLight;
            this.FxModel.EnergySave.Action2.Cmd = (this.Action2.SaveAndGetCommand()) as ActionSmartLight;

            // In live mode only the energy-save parameter identified by ParameterId is sent. The
            // timer and both actions are pushed together under that single id.
            if (this.IsLive)
            {
                EditorVm.OptManager.SendParameterDataToController(this.FxModel.EnergySave.ParameterId.Value);
            }
        }
    }

    /// <summary>
    /// This is the edited timer value that OnCheckData compares against Timer.CurrentValue. It is
    /// written to Timer.Value only on save.
    /// </summary>
    public int TimerEs
    {
        get => this.m_TimerEs;
        set
        {
            if (this.m_TimerEs == value) return;
            this.m_TimerEs = value;
            OnPropertyChanged(nameof(TimerEs));
        }
    }

    public ActionPanelViewModel Action1
    {
        get => this.m_Action1;
        set
        {
            if (Equals(this.m_Action1, value))
            {
                return;
            }
            this.m_Action1 = value;
            OnPropertyChanged(nameof(Action1));
        }
    }

    public ActionPanelViewModel Action2
    {
        get => this.m_Action2;
        set
        {
            if (Equals(this.m_Action2, value))
            {
                return;
            }
            this.m_Action2 = value;
            OnPropertyChanged(nameof(Action2));
        }
    }

    /// <summary>
    /// The three text properties hold localized captions. They are set once in OnLoad and are not
    /// changed by reload or default.
    /// </summary>
    public string TimerEsTxt
    {
        get => this.m_TimerEsTxt;
        set
        {
            if (string.Equals(this.m_TimerEsTxt, value)) return;
            this.m_TimerEsTxt = value;
            OnPropertyChanged(nameof(TimerEsTxt));
        }
    }

    public string Action1Txt
    {
        get => this.m_Action1Txt;
        set
        {
            if (string.Equals(this.m_Action1Txt, value)) return;
            this.m_Action1Txt = value;
            OnPropertyChanged(nameof(Action1Txt));
        }
    }

    public string Action2Txt
    {
        get => this.m_Action2Txt;
        set
        {
            if (string.Equals(this.m_Action2Txt, value)) return;
            this.m_Action2Txt = value;
            OnPropertyChanged(nameof(Action2Txt));
        }
    }

    #endregion

}
