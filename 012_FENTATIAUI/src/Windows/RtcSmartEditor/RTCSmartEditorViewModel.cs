/*
 * Backs the smart calendar editor window. Unlike the local editors, it subscribes to controller
 * data events and reads the live state in the constructor, and IsLoading stays true until
 * BindFunction builds a CalendarEditorViewModel from the function cast to FnSmartCalendar. Each
 * matching event re-reads whether the installation task is live, which sets the save mode and the
 * command label. SaveCommand saves through the editor and, when live, sends the smart calendar's
 * parameter to the controller. BeforeExit unsubscribes and releases the editor.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor;

namespace FENTATIA.UI.Windows.RtcSmartEditor;

public class RtcSmartEditorViewModel : BaseViewModel
{
    private bool _isLoading;
    private CalendarEditorViewModel _calendarEditor;
    private bool _liveOn;
    private ExitCommand _ExitCmd;
    private PanelCommand _PanelCmd;
    private bool _isDone;
    private string _title;
    private string _commandDescription;
    /// <summary>
    /// Set once by the constructor's Subscribe call and never changed, so every UnscribeEvents call
    /// passes this same id.
    /// </summary>
    private readonly int _evt1;

    public RtcSmartEditorViewModel()
    {
        ExitCmd = new ExitCommand(this);
        PanelCmd = new PanelCommand(this);
        Title = "Calendar editor";
        CommandDescription = "Save";
        // The window shows a loading state until BindFunction supplies the editor.
        IsLoading = true;
        var eventArgs = CtrlDataEvent.Name;
        var filterRule = BaseEventFilter.FilterRules.Match;
        _evt1 = EvtService.Subscribe(OnInstallationStatusEvent, eventArgs, filterRule);

        // Sets the label from the current controller state before any event arrives.
        UpdateLiveStatus();
    }

    private static IEventService EvtService => FactoryEventService.GetEventService();
    private static OptionManager OptManager => OptionManager.Instance;
    private static ICtrlManager CtrlManager => global::FENTATIA.Model.CtrlManager.CtrlManager.Instance;

    #region Bindings

    public bool IsLoading
    {
        get { return _isLoading; }
        set
        {
            if (_isLoading == value) return;
            _isLoading = value;
            OnPropertyChanged("IsLoading");
        }
    }

    public CalendarEditorViewModel CalendarEditor
    {
        get { return _calendarEditor; }
        set
        {
            if (Equals(_calendarEditor, value)) return;
            _calendarEditor = value;
            OnPropertyChanged("CalendarEditor");
        }
    }

    public void BindFunction(RtcActivities calendar, FnBase fun)
    {
        // The calendar argument is ignored. If fun is not an FnSmartCalendar, the cast yields null
        // and the editor is built with null.
        CalendarEditor = new CalendarEditorViewModel(fun as FnSmartCalendar);
        // Loading ends on every bind, even when the cast above produced null.
        IsLoading = false;
    }

    public void BeforeExit()
    {
        UnscribeEvents();
        // Release runs only if an editor was ever bound.
        CalendarEditor?.Release();
    }

    public ExitCommand ExitCmd
    {
        get { return _ExitCmd; }
        set
        {
            if (Equals(_ExitCmd, value)) return;
            _ExitCmd = value;
            OnPropertyChanged("ExitCmd");
        }
    }

    public PanelCommand PanelCmd
    {
        get { return _PanelCmd; }
        set
        {
            if (Equals(_PanelCmd, value)) return;
            _PanelCmd = value;
            OnPropertyChanged("PanelCmd");
        }
    }

    public bool IsDone
    {
        get { return _isDone; }
        set
        {
            if (_isDone == value) return;
            _isDone = value;
            OnPropertyChanged("IsDone");
        }
    }

    public string Title
    {
        get { return _title; }
        set
        {
            if (string.Equals(_title, value, StringComparison.Ordinal)) return;
            _title = value;
            OnPropertyChanged("Title");
        }
    }

    public string CommandDescription
    {
        get { return _commandDescription; }
        set
        {
            if (string.Equals(_commandDescription, value, StringComparison.Ordinal)) return;
            _commandDescription = value;
            OnPropertyChanged("CommandDescription");
        }
    }

    #endregion

    public void SaveCommand()
    {
        if (CalendarEditor == null) return;
        CalendarEditor.Save();
        // The flag comes from the most recent UpdateLiveStatus call. It is true only while the
        // controller installation task reports live.
        if (_liveOn == true)
        {
            // The parameter id is read from the function's RtcSmart data, not from the activities
            // passed to BindFunction.
            OptManager.SendParameterDataToController(CalendarEditor.Function.RtcSmart.ParameterId.Value);
        }
    }

    #region Live Status

    private void UpdateLiveStatus()
    {
        _liveOn = CtrlManager.GetInstallationStateTaskLive();
        CommandDescription = _liveOn ? "Send to controller" : "Save to configuration";
    }

    #endregion

    #region Event receivers

    /// <summary>
    /// The payload is unused. Any event that matches CtrlDataEvent.Name only refreshes the live
    /// state.
    /// </summary>
    private void OnInstallationStatusEvent(IEventArgs ea)
    {
        UpdateLiveStatus();
    }

    #endregion

    public void UnscribeEvents()
    {
        // Called from BeforeExit, which removes the subscription that the constructor registered.
        EvtService.UnSubscribe(_evt1);
    }
}
