/*
 * Base view model for a function's detail panel. Bind resolves the function, builds the title and
 * one row per linked signal, hooks the shared context and controller-event notifications, and
 * loads live values; Unbind reverses those hooks and empties the rows. Subclasses extend the flow
 * through OnBind, OnUnbind, OnUpdateLive and OnCmdExexute. Each row added during a rebuild is
 * paired with its signal UId in a parallel id list. Context membership and the live/debug display
 * flags are re-read from singletons whenever their events fire.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Assets;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction;

public abstract class DetailFunctionBase : BaseViewModel
{
    private ActionPanelViewModel _Action;
    protected FnBase FxBase;
    private MainPanelViewModel _MainPanelViewModel;
    private AsyncObservableCollection<DetailFunctionRow> _LinkedSignals;
    private SendDataCommand _CmdSendData;
    private Visibility _VisibilityDebug;
    private bool _IsDebugMode;
    private Visibility _VisibilityLive;
    private bool _IsLiveDataEnabled;
    private int _evt1;
    private IList<int> _linkedSiganls;
    private string _LinkedDetailTitle;

    /// <summary>
    /// Commands and the row collection are created once here, so LinkedSignals is non-null unless a
    /// caller replaces it. Both context commands share this instance and differ only by the clear
    /// flag.
    /// </summary>
    protected DetailFunctionBase()
    {
        CmdSendData = new SendDataCommand(this);
        LinkedSignals = new AsyncObservableCollection<DetailFunctionRow>();
        CmdShowContext = new DetailContextCommand(this, false);
        CmdClearContext = new DetailContextCommand(this, true);
    }

    public ActionPanelViewModel Action
    {
        get
        {
            return _Action;
        }
        set
        {
            if (object.Equals(_Action, value))
                return;
            _Action = value;
            OnPropertyChanged("Action");
        }
    }

    /// <summary>
    /// MainPanelViewModel is set first because FunctionLinksSetup returns early without it. When
    /// the function does not resolve to a predefined function, Bind stops right after storing the
    /// panel, and no title, rows, handler or event subscription are set up.
    /// </summary>
    public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
    {
        MainPanelViewModel = mainPanelViewModel;
        FxBase = FunHelper.GetAsPredefinedFunction(iFun);
        if (FxBase == null)
            return;
        // Each non-empty value adds a bracketed part, e.g. family index "F2" and name "Pump" give
        // the localized title followed by " [F2] [Pump]".
        LinkedDetailTitle = (string)FENTATIA.Localization.Keys.Application.Panel.DetailFunction;
        if (!string.IsNullOrEmpty(iFun.GetFamilyIndex()))
            LinkedDetailTitle = LinkedDetailTitle + " [" + iFun.GetFamilyIndex() + "]";
        if (!string.IsNullOrEmpty(iFun.Name))
            LinkedDetailTitle = LinkedDetailTitle + " [" + iFun.Name + "]";
        // OnBind runs before the rows are rebuilt, so a subclass sees the new FxBase but not yet
        // the new LinkedSignals contents.
        OnBind(iFun);
        FunctionLinksSetup();
        // Removing before adding keeps exactly one handler when Bind is called again without an
        // Unbind in between.
        ContextHelper.Instance.ContextChanged -= new EventHandler(OnContextChanged);
        ContextHelper.Instance.ContextChanged += new EventHandler(OnContextChanged);
        // Runs after the rows exist so every new row gets its InContext flag.
        RefreshInContext();
        // Live state is read before the check below; live values are loaded only when the
        // controller manager reports live data as available.
        UpdateLiveEnable();
        if (IsLiveDataEnabled)
        {
            OnUpdateLive();
            UpdateLivelinks();
        }

        // The returned handle is kept so Unbind can release this subscription.
        _evt1 = _evt1 = EvtService.Subscribe(new Action<IEventArgs>(OnInstallationStatusEvent), CtrlDataEvent.Name, BaseEventFilter.FilterRules.SameThread);
    }

    protected virtual void OnBind(IFunction iFun)
    {
    }

    /// <summary>
    /// The subclass hook runs first, while FxBase is still set. Afterwards the context handler is
    /// removed, rows and ids are emptied, and the event subscription is released.
    /// </summary>
    public void Unbind()
    {
        OnUnbind();
        ContextHelper.Instance.ContextChanged -= new EventHandler(OnContextChanged);
        _linkedSiganls?.Clear();
        LinkedSignals?.Clear();
        FxBase = null;
        Action = null;
        EvtService.UnSubscribe(_evt1);
    }

    protected virtual void OnUnbind()
    {
    }

    public DetailContextCommand CmdShowContext { get; }
    public DetailContextCommand CmdClearContext { get; }

    /// <summary>
    /// Finds the row by Id and creates a context from its signal's UId; an unknown id or a row
    /// without a signal does nothing. A null command parameter arrives here as 0, because
    /// Convert.ToInt32 maps null to zero.
    /// </summary>
    public void ShowContextFromRow(int id)
    {
        var row = LinkedSignals?.FirstOrDefault(o => o.Id == id);
        if (row?.Signal != null)
        {
           ContextHelper.Instance.CreateContextBy(row.Signal.UId, false);
        }
    }

    public void ClearContext()
    {
        ContextHelper.Instance.Reset();
    }
    private void OnContextChanged(object sender, EventArgs e)
    {
        RefreshInContext();
    }

    /// <summary>
    /// Asks the shared context helper, per row Id, whether the row belongs to the current context;
    /// runs on bind and on every context change.
    /// </summary>
    private void RefreshInContext()
    {
        if (LinkedSignals == null) return;
        foreach (var row in LinkedSignals)
        {
            row.InContext = ContextHelper.Instance.IsInContext(row.Id);
        }
    }

    public MainPanelViewModel MainPanelViewModel
    {
        get
        {
            return _MainPanelViewModel;
        }
        private set
        {
            if (object.Equals(_MainPanelViewModel, value))
                return;
            _MainPanelViewModel = value;
            OnPropertyChanged("MainPanelViewModel");
        }
    }

    /// <summary>
    /// Returns -1 while no function is bound, for instance after Unbind.
    /// </summary>
    public int GetId()
    {
        if (FxBase != null)
            return FxBase.RawFunction.UId;
        return -1;
    }

    public AsyncObservableCollection<DetailFunctionRow> LinkedSignals
    {
        get
        {
            return _LinkedSignals;
        }
        set
        {
            if (object.Equals(_LinkedSignals, value))
                return;
            _LinkedSignals = value;
            OnPropertyChanged("LinkedSignals");
        }
    }

    /// <summary>
    /// Notifications are off during the rebuild so the view is not updated row by row;
    /// RefreshBoundData then pushes a single refresh. Null groups, null link lists and link ids
    /// that do not resolve to an ISignal add nothing. A signal linked from two groups yields two
    /// rows and appears twice in the id list.
    /// </summary>
    private void FunctionLinksSetup()
    {
        if (MainPanelViewModel == null)
            return;
        if (FxBase == null)
            return;
        // A fresh list on each rebuild, so a list obtained earlier from GetSignalLinked keeps the
        // old ids.
        _linkedSiganls = new List<int>();
        LinkedSignals.IsNotificationEnabled = false;
        LinkedSignals.Clear();
        foreach (LocalGroupOptions functionSignalGroup in FxBase.GetFunctionSignalGroups())
        {
            if (functionSignalGroup != null && functionSignalGroup.LinksList != null)
            {
                foreach (BaseLink link in functionSignalGroup.LinksList)
                {
                    if (Project.GetSignal(link.Id) is ISignal signal)
                    {
                        LinkedSignals.Add(new DetailFunctionRow(signal, functionSignalGroup));
                        _linkedSiganls.Add(signal.UId);
                    }
                }
            }
        }
        LinkedSignals.IsNotificationEnabled = true;
        LinkedSignals.RefreshBoundData();
    }

    public void UpdateLive()
    {
        OnUpdateLive();
    }

    protected virtual void OnUpdateLive()
    {
    }

    public SendDataCommand CmdSendData
    {
        get
        {
            return _CmdSendData;
        }
        set
        {
            if (object.Equals(_CmdSendData, value))
                return;
            _CmdSendData = value;
            OnPropertyChanged("CmdSendData");
        }
    }

    /// <summary>
    /// Null or empty commands are dropped before they reach the subclass hook.
    /// </summary>
    public void CmdExexute(string cmd)
    {
        if (string.IsNullOrEmpty(cmd))
            return;
        OnCmdExexute(cmd);
    }

    protected virtual void OnCmdExexute(string parameter)
    {
    }

    /// <summary>
    /// Returns "NA" only when the invalid flag is a boolean asset whose current value is true. A
    /// null or non-boolean flag falls through to normal formatting of the asset.
    /// </summary>
    public string GetValueStr(IAsset asset, IAsset invalid = null)
    {
        if (invalid is AssetBool assetBool && assetBool.CurrentValue)
            return "NA";
        return AssetHelper.GetFormattedValue(asset);
    }

    /// <summary>
    /// With a signal property for sigId, the value is formatted with a pattern built from its
    /// Resolution and followed by its unit label. Without one, it is printed in the invariant
    /// culture with no unit, e.g. 3.5 becomes "3.5".
    /// </summary>
    protected string GetValueStr1(double value, int sigId)
    {
        SignalProperty signalPropertyByOwnerId = OptionManager.Instance.GetSignalPropertyByOwnerId(sigId);
        if (signalPropertyByOwnerId != null)
        {
            string zeros = FunHelper.GetZeros((int)signalPropertyByOwnerId.Resolution.Value);
            return value.ToStringInvariantCulture(zeros) + " " + signalPropertyByOwnerId.LabelUnit.Value;
        }

        return value.ToString(CultureInfo.InvariantCulture);
    }

    public Visibility VisibilityDebug
    {
        get
        {
            return _VisibilityDebug;
        }
        set
        {
            if (_VisibilityDebug == value)
                return;
            _VisibilityDebug = value;
            OnPropertyChanged("VisibilityDebug");
        }
    }

    public bool IsDebugMode
    {
        get
        {
            return _IsDebugMode;
        }
        set
        {
            if (_IsDebugMode == value)
                return;
            _IsDebugMode = value;
            OnPropertyChanged("IsDebugMode");
        }
    }

    public Visibility VisibilityLive
    {
        get
        {
            return _VisibilityLive;
        }
        set
        {
            if (_VisibilityLive == value)
                return;
            _VisibilityLive = value;
            OnPropertyChanged("VisibilityLive");
        }
    }

    public bool IsLiveDataEnabled
    {
        get
        {
            return _IsLiveDataEnabled;
        }
        set
        {
            if (_IsLiveDataEnabled == value)
                return;
            _IsLiveDataEnabled = value;
            OnPropertyChanged("IsLiveDataEnabled");
        }
    }

    /// <summary>
    /// At the end, IsDebugMode and VisibilityDebug follow the workspace debug flag, while
    /// IsLiveDataEnabled and VisibilityLive follow the controller manager's live state.
    /// </summary>
    public void UpdateLiveEnable()
    {
        IsLiveDataEnabled = CtrlManager.GetInstallationStateTaskLive();
        VisibilityLive = VisibilityDebug = (!IsLiveDataEnabled ? Visibility.Collapsed : Visibility.Visible);
        IsDebugMode = WorkSpace.CmdDebugMode;
        VisibilityDebug = ((!IsDebugMode) ? Visibility.Collapsed : Visibility.Visible);
    }

    /// <summary>
    /// Any CtrlDataEvent re-reads the live and debug state; null arguments and other event types
    /// are ignored.
    /// </summary>
    private void OnInstallationStatusEvent(IEventArgs ea)
    {
        if (ea?.Event is CtrlDataEvent)
        {
            UpdateLiveEnable();
        }
    }

    /// <summary>
    /// Returns the internal list itself, not a copy. It stays null until links are first built and
    /// is empty after Unbind.
    /// </summary>
    public IList<int> GetSignalLinked()
    {
        return _linkedSiganls;
    }
    /// <summary>
    /// Copies the signal's live value text and last-change time into the first row with that id and
    /// reloads its icon. An id with no row is ignored, and with duplicate rows only the first is
    /// updated.
    /// </summary>
    public void UpdateLivelink(int id)
    {
        var ee = LinkedSignals.FirstOrDefault(o => o.Id == id);
        if (ee != null)
        {
            ee.LiveValue = ee.Signal.LiveValueTxt;
            ee.RealTime = ee.Signal.LiveTimeLastChangeTxt;
            ee.IconPanel.Reload();
        }
    }

    /// <summary>
    /// Applies the same refresh as UpdateLivelink to every row; Bind calls it once when live data
    /// is enabled.
    /// </summary>
    public void UpdateLivelinks()
    {
        foreach (var row in LinkedSignals)
        {
            row.LiveValue = row.Signal.LiveValueTxt;
            row.RealTime = row.Signal.LiveTimeLastChangeTxt;
            row.IconPanel.Reload();
        }
    }

    public string LinkedDetailTitle
    {
        get
        {
            return _LinkedDetailTitle;
        }
        set
        {
            if (string.Equals(_LinkedDetailTitle, value, StringComparison.Ordinal))
                return;
            _LinkedDetailTitle = value;
            OnPropertyChanged("LinkedDetailTitle");
        }
    }

    public string LinkedSignalTitle => "Function linked signals";

    public ImageSource ImageLiveEditor => ResourceLoader.Images.ImageCache.SvgToImage("Command/SettingsEditor.svg", 20, 20);

    public ImageSource ImageLiveEditorCalendar => ResourceLoader.Images.ImageCache.SvgToImage("Command/LocalCalendarEditor.svg", 20, 20);

    /// <summary>
    /// These accessors resolve the singleton or factory again on every use instead of caching it.
    /// </summary>
    private Model.WorkSpace.WorkSpace WorkSpace => Model.WorkSpace.WorkSpace.Instance;

    protected static Model.Project.Project Project => Model.Project.Project.GetInstance();

    protected static OptionManager OptManager => OptionManager.Instance;

    protected static IEventService EvtService => FactoryEventService.GetEventService();

    private static ICtrlManager CtrlManager => Model.CtrlManager.CtrlManager.Instance;
}
