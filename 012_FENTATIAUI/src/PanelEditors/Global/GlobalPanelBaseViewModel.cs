/*
 * Gives the global panel editors a shared lifecycle that derived classes fill in through empty
 * virtual hooks. It holds the bound element and option and links to the module, function and main
 * panel view models. Bind runs the load and undo hooks, then turns on visibility refresh and
 * change events. Reload, Undo, Default and CopyFrom run their hooks with visibility refresh
 * suppressed and refresh once at the end. Save either writes through the save hooks or, with a
 * module manager bound, restores the snapshots taken in SetModuleManagerViewModel.
 */
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Controls.LogComponents.LabelUnitEditor;
using FENTATIA.UI.Controls.LogComponents.StateEditor;
using FENTATIA.UI.Controls.LogComponents.TagSelector;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.ModuleManager;
using FENTATIA.UI.PanelEditors.Global.Module.Status;
using System;

namespace FENTATIA.UI.PanelEditors.Global;

public abstract class GlobalPanelBaseViewModel : BaseViewModel
{
    /// <summary>
    /// Owner id of the bound option, and the key passed in every change notification. It stays -1
    /// until Bind receives a non-null option.
    /// </summary>
    protected int _ownerId = -1;

    /// <summary>
    /// Starts true, so UpdateVisibility does nothing until Bind or a lifecycle method finishes.
    /// Those methods set it while their hooks run, so UpdateVisibility calls made inside the hooks
    /// are skipped and one refresh follows.
    /// </summary>
    private bool disableUpdate = true;
    protected SignalProperty _optSig;

    protected BaseSin OptSinMod;

    private PanelCommand _panelCmd;
    protected FunctionManagerBaseViewModel _fvm;
    protected ModuleManagerViewModel _mvm;
    protected MainPanelViewModel _pvm;
    protected IFunction _iFun;
    protected IElement Element;
    protected IOptionBase Option;
    /// <summary>
    /// Gates IssueEvent. It is set only at the end of a Bind with a non-null option and cleared by
    /// Save, so after Save no events are issued until the next Bind.
    /// </summary>
    private bool _eventEnable;
    private LabelUnitEditorContent _labelUnitEditor;
    private Visibility _labelUnitEditorVisibility;
    private StateEditorContent _stateEditor;
    private Visibility _stateEditorVisibility;
    private TagSelectorContent _tagSelector;
    private string _defaultName;
    private StatusBaseViewModel _status;
    private Visibility _visibilityOffLine = Visibility.Hidden;
    private bool _flayoutHelpIsOpen;
    private ImageSource _flayoutHelpImage;

    public GlobalPanelBaseViewModel()
    {
        PanelCmd = new PanelCommand(this);

        StateEditorVisibility = Visibility.Hidden;
        LabelUnitEditorVisibility = Visibility.Hidden;
    }

    public event EventHandler<StateChangedEventArgs> StateChanged;

    public PanelCommand PanelCmd
    {
        get => _panelCmd;
        set
        {
            if (Equals(_panelCmd, value)) return;
            _panelCmd = value;
            OnPropertyChanged();
        }
    }

    #region Bind the viewmodels of property panel, module panel and fucntion panel

    public void SetFunctionManagerViewModel(IFunction fx, FunctionManagerBaseViewModel fvm)
    {
        _iFun = fx;
        _fvm = fvm;
    }

    public void SetModuleManagerViewModel(ModuleManagerViewModel mvm)
    {
        _mvm = mvm;
        // A signal option and its signal property get a snapshot only when none exists yet, so
        // binding again keeps the earlier snapshot.
        if (Option is SignalOptionBase macro)
        {
            if (!macro.IsSnapshotCreated())
                macro.CreateSnapshot(false);
            if ((_optSig != null) && !_optSig.IsSnapshotCreated())
                _optSig.CreateSnapshot(false);
        }
        else if (Option is ModuleOptionBase opt)
        {
            // A module option's snapshot is taken anew for each panel bound to it, so Save(true)
            // returns to the values this panel started from, and the values kept since an earlier
            // session are not undone.
            opt.CreateSnapshot(true);
        }
    }

    public void SetMainPanleViewModel(MainPanelViewModel pvm)
    {
        _pvm = pvm;
    }

    #endregion

    #region Log Editors

    public LabelUnitEditorContent LabelUnitEditor
    {
        get => _labelUnitEditor;
        set
        {
            if (Equals(_labelUnitEditor, value))
                return;
            _labelUnitEditor = value;
            OnPropertyChanged();
        }
    }

    public Visibility LabelUnitEditorVisibility
    {
        get => _labelUnitEditorVisibility;
        set
        {
            if (_labelUnitEditorVisibility == value)
                return;
            _labelUnitEditorVisibility = value;
            OnPropertyChanged();
        }
    }

    public StateEditorContent StateEditor
    {
        get => _stateEditor;
        set
        {
            if (Equals(_stateEditor, value))
                return;
            _stateEditor = value;
            OnPropertyChanged();
        }
    }

    public Visibility StateEditorVisibility
    {
        get => _stateEditorVisibility;
        set
        {
            if (_stateEditorVisibility == value)
                return;
            _stateEditorVisibility = value;
            OnPropertyChanged();
        }
    }

    public TagSelectorContent TagSelector
    {
        get => _tagSelector;
        set
        {
            if (Equals(_tagSelector, value))
                return;
            _tagSelector = value;
            OnPropertyChanged();
        }
    }

    public string DefaultName
    {
        get => _defaultName;
        set
        {
            if (string.Equals(_defaultName, value, StringComparison.Ordinal))
                return;
            _defaultName = value;
            OnPropertyChanged();
        }
    }

    #endregion

    public void Bind(IElement iEle, IOptionBase opt)
    {
        Element = iEle;
        Option = opt;

        // With no option, _ownerId, Status and the hooks are left alone and events stay off.
        if (Option == null)
            return;

        _ownerId = Option.Identifier.OwnerId;

        // The element is cast with as, so an element that is not an IModule reaches the helper as
        // null.
        Status = GlobalPanelEditorHelper.GetStatusViewModel(iEle as IModule);

        // Order matters. The derived hooks load and apply their values before the base properties
        // do the same, and only then is visibility allowed and refreshed once.
        OnLoad();

        OnUndo();

        BasePropertyLoad();

        BasePropertyUndo();

        disableUpdate = false;
        UpdateVisibility();

        _eventEnable = true;
    }

    protected virtual void OnLoad()
    {


    }

    public void Save(bool restoreSnapshot = false)
    {
        // Events are not re-enabled here, so a save does not itself trigger change notifications.
        _eventEnable = false;

        if (!restoreSnapshot)
        {
            OnSave();

            BasePropertySave();
        }
        else
        {
            // Restoring needs a module manager, because snapshots are created only when one is
            // bound; without it, a restoring Save does nothing.
            if (_mvm != null)
            {
                if (Option is SignalOptionBase opt)
                {
                    if (opt != null)
                        opt.RestoreSnapshot();
                    if (_optSig != null)
                        _optSig.RestoreSnapshot();
                }
                else if (Option is ModuleOptionBase mod)
                {
                    if (mod != null)
                        mod.RestoreSnapshot();
                }
            }
        }
    }

    protected virtual void OnSave()
    {

    }

    /// <summary>
    /// Uses OnReload as the derived hook but resets the base properties with BasePropertyUndo,
    /// since the base part has no separate reload step.
    /// </summary>
    public void Reload()
    {
        disableUpdate = true;
        OnReload();
        BasePropertyUndo();
        disableUpdate = false;
        UpdateVisibility();
    }

    protected virtual void OnReload()
    {

    }

    public void Undo()
    {
        disableUpdate = true;
        OnUndo();
        BasePropertyUndo();
        disableUpdate = false;
        UpdateVisibility();
    }


    protected virtual void OnUndo()
    {


    }

    public void Default()
    {
        disableUpdate = true;
        OnDefault();
        BasePropertyDefault();
        disableUpdate = false;
        UpdateVisibility();
    }

    protected virtual void OnDefault()
    {


    }

    public void CopyFrom(IGlobalEditorPanel gp)
    {
        disableUpdate = true;
        // The base part is copied before the derived part, and visibility is refreshed once after
        // both.
        OnCopyBaseFrom(gp);
        OnCopyFrom(gp);
        disableUpdate = false;
        UpdateVisibility();
    }

    protected virtual void OnCopyFrom(IGlobalEditorPanel gp)
    {

    }

    protected virtual void OnCopyBaseFrom(IGlobalEditorPanel gp)
    {

    }


    public bool? AskForExit()
    {
        return OnAskForExit();
    }

    /// <summary>
    /// By default, exiting is allowed and the panel is not manual unless a derived class overrides
    /// these.
    /// </summary>
    protected virtual bool? OnAskForExit()
    {
        return true;
    }

    public bool GetManual()
    {
        return OnGetManual();
    }

    protected virtual bool OnGetManual()
    {
        return false;
    }

    /// <summary>
    /// Runs the derived visibility hook before the base property one; both are skipped while
    /// disableUpdate is set.
    /// </summary>
    protected void UpdateVisibility()
    {
        if(!disableUpdate)
        {
            OnUpdateVisibility();
            BasePropertyUpdateVisibility();
        }
    }

    protected virtual void OnUpdateVisibility()
    {
    }

    #region Base Property (DefaultName, ...)

    protected virtual void BasePropertyLoad()
    {


    }

    protected virtual void BasePropertyUndo()
    {


    }

    protected virtual void BasePropertyDefault()
    {


    }

    protected virtual void BasePropertySave()
    {


    }

    protected virtual void BasePropertyUpdateVisibility()
    {

    }

    #endregion

    #region PanelCommand
    public void PanelCmdExecute(string cmd)
    {
        if (string.IsNullOrEmpty(cmd)) return;

        // Default and Undo run the full lifecycle method and then the base property step once
        // more. InitAll calls the derived hook and tells the main panel that this owner's data
        // changed. Every non-empty command, known or not, then reaches OnPanelCmdExecute.
        switch (cmd)
        {
            case "Default":
                Default();
                BasePropertyDefault();
                break;
            case "Undo":
                Undo();
                BasePropertyUndo();
                break;
            case "InitAll":
                OnPanelCmdInitAll();
                if (_pvm != null)
                    _pvm.PanelEditorDataChanged(_ownerId);
                break;
        }
        OnPanelCmdExecute(cmd);
    }
    protected virtual void OnPanelCmdExecute(string cmd)
    {

    }
    protected virtual void OnPanelCmdInitAll()
    {

    }

    #endregion

    #region Event
    public void IssueEvent()
    {
        if (!_eventEnable) return;

        _eventEnable = true;
        // Each bound manager is told: project items and the function manager of a data change, and
        // the main panel of a log change.
        if (_mvm != null)
            _mvm.ProjectItems.PanelEditorDataChanged(_ownerId, null);
        if (_fvm != null)
            _fvm.PanelEditorDataChanged(_ownerId);
        if (_pvm != null)
            _pvm.PanelEditorLogChanged(_ownerId);
    }

    /// <summary>
    /// Unlike IssueEvent, these callbacks are not gated by the event flag. They reload the panel
    /// first and then report a data change, not a log change, to the main panel.
    /// </summary>
    public void UpdateFromTagSelector(string defName, string pn)
    {
        DefaultName = defName;
        Reload();
        if (_mvm != null)
            _mvm.ProjectItems.PanelEditorDataChanged(_ownerId, null);
        if (_fvm != null)
            _fvm.PanelEditorDataChanged(_ownerId);
        if (_pvm != null)
            _pvm.PanelEditorDataChanged(_ownerId);
    }

    public void UpdateFromLabelUnitEditor()
    {
        Reload();
        if (_mvm != null)
            _mvm.ProjectItems.PanelEditorDataChanged(_ownerId, null);
        if (_fvm != null)
            _fvm.PanelEditorDataChanged(_ownerId);
        if (_pvm != null)
            _pvm.PanelEditorDataChanged(_ownerId);
    }
    #endregion

    #region Status
    public StatusBaseViewModel Status
    {
        get => _status;
        internal set
        {
            if (Equals(_status, value))
                return;
            _status = value;
            OnPropertyChanged();
        }
    }

    public void UpdateLive(bool liveOn)
    {
        OnUpdateLive(liveOn);
    }

    /// <summary>
    /// Default live handling passes the state to the status view model, if there is one, and shows
    /// the off-line indicator whenever live is off.
    /// </summary>
    protected virtual void OnUpdateLive(bool liveOn)
    {
        Status?.UpdateLive(liveOn);
        VisibilityOffLine = liveOn ? Visibility.Hidden : Visibility.Visible;
    }

    public Visibility VisibilityOffLine
    {
        get => _visibilityOffLine;
        set
        {
            if (_visibilityOffLine == value)
                return;

            _visibilityOffLine = value;
            OnPropertyChanged();
        }
    }

    public bool FlayoutHelpIsOpen
    {
        get => _flayoutHelpIsOpen;
        set
        {
            if (_flayoutHelpIsOpen == value)
                return;
            _flayoutHelpIsOpen = value;
            OnPropertyChanged();
        }
    }

    public ImageSource FlayoutHelpImage
    {
        get => _flayoutHelpImage;
        set
        {
            if (Equals(_flayoutHelpImage, value))
                return;
            _flayoutHelpImage = value;
            OnPropertyChanged();
        }
    }

    #endregion

    #region WorkSpace / CtrlManager

    /// <summary>
    /// Shared singletons for derived panels; each access reads the current instance.
    /// </summary>
    protected static Project Project => Project.GetInstance();

    protected static WorkSpace WorkSpace => WorkSpace.Instance;

    protected static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;

    #endregion

    #region DB Manager

    protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;

    #endregion
}
