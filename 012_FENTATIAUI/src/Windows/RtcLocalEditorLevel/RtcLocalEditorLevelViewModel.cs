/*
 * Backs the level calendar editor window around a LocalCalendarLevelViewModel. BindFunction builds
 * that editor, sets the title from the function's path and name, subscribes once to controller
 * data events, and reads the live state. Each matching event repeats that read, which sets a flag
 * and switches the command label between fixed English "Send to controller" and "Save to
 * configuration" texts. SaveCommand saves the editor and, when live, sends the activities'
 * parameter to the controller. BeforeExit unsubscribes and unbinds the editor.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Events;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Core;
using FENTATIA.UI.FunctionManagers.LocalCalendarLevel;

namespace FENTATIA.UI.Windows.RtcLocalEditorLevel;

public class RtcLocalEditorLevelViewModel : BaseViewModel
{
    private LocalCalendarLevelViewModel _editorContent;
    private bool _IsLiveDataEnabled;
    private ExitCommand _ExitCmd;
    private PanelCommand _PanelCmd;
    private bool _isDone;
    private string _title;
    private string _commandDescription;
    /// <summary>
    /// The subscription id is -1 until the first bind. BindFunction checks for a negative id so
    /// that repeated binds share one subscription.
    /// </summary>
    private int _eventServiceId1 = -1;

    public RtcLocalEditorLevelViewModel()
    {
        ExitCmd = new ExitCommand(this);
        PanelCmd = new PanelCommand(this);
        Title = "Calendar editor";
        CommandDescription = "Save";
    }

    public LocalCalendarLevelViewModel EditorContent
    {
        get { return _editorContent; }
        set
        {
            if (Equals(_editorContent, value)) return;
            _editorContent = value;
            OnPropertyChanged("EditorContent");
        }
    }

    public void BindFunction(RtcActivities activities, FnBase fun)
    {
        // Nothing changes when either argument is null, including the existing subscription.
        if (activities == null) return;
        if (fun == null) return;

        EditorContent = new LocalCalendarLevelViewModel(activities, fun);
        // Builds a title such as "Path Name".
        Title = fun.RawFunction.Path + " " + fun.RawFunction.Name;

        if (_eventServiceId1 < 0)
        {
            var eventArgs = CtrlDataEvent.Name;
            var filterRule = BaseEventFilter.FilterRules.Match;
            // The subscription is made only on the first bind, so an unbound view model has no
            // handler registered.
            _eventServiceId1 = EvtService.Subscribe(OnInstallationStatusEvent, eventArgs, filterRule);
        }

        // Sets the label and the save mode immediately instead of waiting for the first event.
        UpdateLiveStatus();
    }

    public void BeforeExit()
    {
        UnscribeEvents();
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

    public void SaveCommand()
    {
        if (EditorContent == null) return;
        EditorContent.Save();
        // Uses the live flag from the latest status read. The parameter is sent only after the
        // local save has completed.
        if (_IsLiveDataEnabled)
        {
            OptManager.SendParameterDataToController(EditorContent.Activities.ParameterId.Value);
        }
    }

    #region Live Status

    private static IEventService EvtService => FactoryEventService.GetEventService();
    private static OptionManager OptManager => OptionManager.Instance;
    private static Project Project => Project.GetInstance();
    private static ICtrlManager CtrlManager => global::FENTATIA.Model.CtrlManager.CtrlManager.Instance;

    private void UpdateLiveStatus()
    {
        _IsLiveDataEnabled = CtrlManager.GetInstallationStateTaskLive();
        // These labels are plain English literals rather than localized keys.
        CommandDescription = _IsLiveDataEnabled ? "Send to controller" : "Save to configuration";
    }

    #endregion


    #region Event receivers

    /// <summary>
    /// The event arguments are unused. Each matching event only triggers a new read of the live
    /// state.
    /// </summary>
    private void OnInstallationStatusEvent(IEventArgs ea)
    {
        UpdateLiveStatus();
    }

    #endregion

    /// <summary>
    /// When BindFunction never subscribed, -1 is passed to UnSubscribe. The id stays unchanged
    /// afterwards, so rebinding will not subscribe again.
    /// </summary>
    public void UnscribeEvents()
    {
        EvtService.UnSubscribe(_eventServiceId1);
        EditorContent?.Unbind();
    }
}
