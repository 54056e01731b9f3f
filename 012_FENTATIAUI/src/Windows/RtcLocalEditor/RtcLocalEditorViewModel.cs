/*
 * Backs the local calendar editor window. BindFunction wraps the activities and function in a
 * LocalCalendarViewModel, titles the window from the function's path and name, and subscribes once
 * to controller data events. Each matching event re-reads whether the controller installation task
 * is live and switches the command label between localized send-to-controller and save-to-project
 * texts. SaveCommand saves the editor content and, when live, also sends the activities' parameter
 * to the controller. BeforeExit removes the subscription and unbinds the editor.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Core;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Windows.RtcLocalEditor;

public class RtcLocalEditorViewModel : BaseViewModel
{
    private LocalCalendarViewModel _editorContent;
    private bool _IsLiveDataEnabled;
    private ExitCommand _ExitCmd;
    private PanelCommand _PanelCmd;
    private bool _isDone;
    private string _title;
    private string _commandDescription;

    /// <summary>
    /// A value of -1 means no subscription yet. BindFunction subscribes only while the id is
    /// negative, so binding again reuses the existing subscription instead of adding a second one.
    /// </summary>
    private int _eventServiceId1 = -1;

    public RtcLocalEditorViewModel()
    {
        ExitCmd = new ExitCommand(this);
        PanelCmd = new PanelCommand(this);
        Title = "Calendar editor";
        CommandDescription = "Save";
    }

    public LocalCalendarViewModel EditorContent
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
        // A null argument leaves the previous editor, title and subscription as they were.
        if (activities == null) return;
        if (fun == null) return;

        EditorContent = new LocalCalendarViewModel(activities, fun);
        // The title is the element path and name joined by a space.
        Title = fun.RawFunction.Path + " " + fun.RawFunction.Name;

        if (_eventServiceId1 < 0)
        {
            var eventArgs = CtrlDataEvent.Name;
            var filterRule = BaseEventFilter.FilterRules.Match;
            // The subscription is made on the first successful bind, not in the constructor, so a
            // view model that is never bound registers no handler.
            _eventServiceId1 = EvtService.Subscribe(OnInstallationStatusEvent, eventArgs, filterRule);
        }

        // Reads the live state right away, so the label and the save mode are correct before any
        // event arrives.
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
        // The flag holds the result of the most recent UpdateLiveStatus call. Save runs first, so
        // the controller is sent the values that were just written.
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
        // A true result switches both the button text and SaveCommand's extra send to the
        // controller.
        _IsLiveDataEnabled = CtrlManager.GetInstallationStateTaskLive();
        CommandDescription = _IsLiveDataEnabled
            ? Keys.Function.Generic.SendToCtrl.Localize()
            : Keys.Function.Generic.SaveToPrj.Localize();
    }

    #endregion

    #region Event receivers

    /// <summary>
    /// The event payload is ignored. Any event that matches CtrlDataEvent.Name simply triggers a
    /// fresh read of the live state.
    /// </summary>
    private void OnInstallationStatusEvent(IEventArgs ea)
    {
        UpdateLiveStatus();
    }

    #endregion

    /// <summary>
    /// Also runs when BindFunction never subscribed, in which case -1 is passed. The id is not
    /// reset afterwards, so a later BindFunction does not subscribe again.
    /// </summary>
    public void UnscribeEvents()
    {
        EvtService.UnSubscribe(_eventServiceId1);
        EditorContent?.Unbind();
    }
}
