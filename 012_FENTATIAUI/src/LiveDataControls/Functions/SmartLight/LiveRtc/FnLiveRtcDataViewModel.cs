/*
 * Mirrors a smart-light function's RTC activities as editable RtcActivityViewModel rows and writes
 * them back. GetModel resolves the function by id from the installation and, when it is an
 * FnSmartLight, rebuilds RtcActivities from the function's FunctionOptionRtcActivity entries,
 * including the first command if it is a SmartLightActionCommand. SendToController goes the other
 * way: it matches rows to activities by parameter id, creates and registers activities for
 * unmatched rows, overwrites each activity's fields and command, and asks OptionManager to send
 * it. The Close command only sets IsDone, while CloseAndSend calls SendToController before setting
 * IsDone.
 */
using FENTATIA.Model.Parameters.v2.Events;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveRtc
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using ObjectModel.OptionModels.Functions.FnSmartLight;
  using FENTATIA.Model.Helpers;
  using Model.Interfaces;
  using Model.Parameters.v2;
  using Model.Parameters.v2.Events;
  using Model.PredefinedFunctions;
  using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
  using FENTATIA.ObjectModel.OptionModels.OptionCommands;
  using FENTATIA.UI.Common;
  using FENTATIA.UI.Wizards.Functions.SmartLight;
  using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Commands;

  /// <summary>
  /// Class that enables access to Live RTC control observable properties and allows Live RTC control view to synchronize with
  /// real-time parameter values from the controller device
  /// </summary>
  public class FnLiveRtcDataViewModel : LiveDataViewModelBase
  {
    private FnSmartLight _modelFx;

    /// <summary>
    ///   Initializes a new instance...
    /// </summary>
    public FnLiveRtcDataViewModel()
    {
      // Created once here so GetModel can clear and refill the same instance rather than replacing
      // it.
      this.RtcActivities = new FENTATIA.UI.Common.AsyncObservableCollection<RtcActivityViewModel>();

      // Initialize member variables
      this.LiveCommanadPanelVisibility = Visibility.Collapsed;
      // Both commands keep a reference to this view model and act on it when executed from the
      // view.
      this.Close                       = new Commands.CloseCommand(this);
      this.CloseAndSend                = new CloseAndSendCommand(this);
    }

    #region Properties and Backing fields

    public Commands.CloseCommand Close
    {
      get
      {
        return this._close;
      }
      set
      {
        // Assigning an equal value returns early, so PropertyChanged is raised only on a real
        // change.
        if (Equals(this._close, value))
        {
          return;
        }

        this._close = value;
        this.OnPropertyChanged(nameof(this.Close));
      }
    }

    public CloseAndSendCommand CloseAndSend
    {
      get
      {
        return this._closeAndSend;
      }
      set
      {
        if (Equals(this._closeAndSend, value))
        {
          return;
        }

        this._closeAndSend = value;
        this.OnPropertyChanged(nameof(this.CloseAndSend));
      }
    }

    /// <summary>
    ///   Gets the Functional Model Unique Identifier
    /// </summary>
    /// <returns>Functional Model Unique Identifier</returns>
    public int GetFxModelId()
    {
      // Returns 0 while no FnSmartLight is loaded; SendToController passes this value as the owner
      // id of newly created activities.
      if (this._modelFx != null)
      {
        // Return Functional Model Unique Identifier
        return this._modelFx.RawFunction.UId;
      }

      return 0;
    }

    /// <summary>
    /// Override that resolves the installation entry for id. If the entry is not an IFunction or
    /// does not resolve to an FnSmartLight, _modelFx becomes null and RtcActivities keeps whatever
    /// rows it already had, because the return comes before Clear.
    /// </summary>
    protected override void GetModel(int id)
    {
      // Retrieve Functional Model Object by Id
      this._modelFx = PredefinedFunctionHelper.GetAsPredefinedFunction(Model.Installation.Installation.GetInstance()[id] as IFunction) as FnSmartLight;

      // Check that Functional Model Object is FnSmartLight
      if (this._modelFx == null)
      {
        return;
      }

      // Clearing first keeps a repeated load from duplicating rows.
      this.RtcActivities.Clear();
      foreach (FunctionOptionRtcActivity activity in this._modelFx.RtcActivities)
      {
        // Each row is filled from the activity's Value fields; SendToController later writes each
        // of these fields back after matching the row by ParamertId.
        RtcActivityViewModel actVm = new RtcActivityViewModel();
        actVm.Index = activity.Index.Value;
        actVm.ParamertId = activity.ParameterId.Value;
        actVm.Description = activity.Description.Value;
        actVm.IsEnabled = activity.Enable.Value;
        actVm.Time = activity.DayTime.Value;
        actVm.MonthDaysArray = activity.MonthDays.Value;
        actVm.MonthsArray = activity.Months.Value;
        actVm.WeekDaysArray = activity.WeekDays.Value;
        actVm.ApplyLevel = activity.Output.Value;

        // Only the first command is read, and only when it is a SmartLightActionCommand; otherwise
        // the ApplySmartAction properties are not assigned here.
        IList<OptionCommand> commands = activity.Commands.GetCommands();
        if (commands.Any())
        {
          SmartLightActionCommand command = commands.FirstOrDefault() as SmartLightActionCommand;
          if (command != null)
          {
            actVm.ApplySmartActionLevel = command.Level.Value;
            actVm.ApplySmartActionColour = command.Colour.Value;
            // Option and Enable are held as integers on the command and cast to enums for the row;
            // SendToController casts them back to int.
            actVm.ApplySmartActionOption = (SmartLightOptionSet)command.Option.Value;
            actVm.ApplySmartActionEnable = (SmartLightEnableAutomationSet)command.Enable.Value;
            actVm.ApplySmartActionActionType = command.ActionType.Value;
          }
        }

        this.RtcActivities.Add(actVm);
      }
    }

    public AsyncObservableCollection<RtcActivityViewModel> RtcActivities
    {
      get
      {
        return this._rtcActivities;
      }
      set
      {
        if (Equals(this._rtcActivities, value))
        {
          return;
        }

        this._rtcActivities = value;
        this.OnPropertyChanged(nameof(this.RtcActivities));
      }
    }

    protected override void OnInstallationChanged(Model.Installation.Events.InstallationChanged installationChanged)
    {
      if (this._modelFx != null && installationChanged.FunctionsId.Contains(this._modelFx.RawFunction.UId))
      {
      }
    }

    public bool IsLiveDataEnabled
    {
      get
      {
        return this._isLiveDataEnabled;
      }
      set
      {
        if (this._isLiveDataEnabled == value)
        {
          return;
        }

        this._isLiveDataEnabled = value;
        this.OnPropertyChanged(nameof(this.IsLiveDataEnabled));
      }
    }

    public Visibility IsLiveDataVisibile
    {
      get
      {
        return this._liveDataVisibility;
      }
      set
      {
        if (this._liveDataVisibility == value)
        {
          return;
        }

        this._liveDataVisibility = value;
        this.OnPropertyChanged(nameof(this.IsLiveDataVisibile));
      }
    }

    public Visibility LiveCommanadPanelVisibility
    {
      get
      {
        return this._liveCommanadPanelVisibility;
      }
      set
      {
        if (this._liveCommanadPanelVisibility == value)
        {
          return;
        }

        this._liveCommanadPanelVisibility = value;
        this.OnPropertyChanged(nameof(this.LiveCommanadPanelVisibility));
      }
    }

    public int ParameterId
    {
      get
      {
        return this._parameterId;
      }
      set
      {
        if (this._parameterId == value)
        {
          return;
        }

        this._parameterId = value;
        this.OnPropertyChanged(nameof(this.ParameterId));
      }
    }

    #endregion

    #region Send to Controller methods

    /// <summary>
    /// Requires GetModel to have loaded an FnSmartLight, since _modelFx is dereferenced without a
    /// check. Rows are processed in order, and each row ends with its activity sent to the
    /// controller.
    /// </summary>
    public void SendToController()
    {
      OptionManager manager = OptionManager.Instance;

      // New activities get indexes after the highest existing one: with indexes 0, 1 and 4,
      // lastUsedIndex becomes 5, so two new rows get 5 and 6; with no activities it stays 0.
      int lastUsedIndex = 0;
      if (this._modelFx.RtcActivities.Any())
      {
        lastUsedIndex = this._modelFx.RtcActivities.Max(a => a.Index.Value) + 1;
      }

      // ToList iterates a snapshot, so the loop does not enumerate the bound collection itself.
      foreach (RtcActivityViewModel actVm in this.RtcActivities.ToList())
      {
        // SingleOrDefault throws if two activities share the row's parameter id; a row whose id
        // matches none is treated as new.
        FunctionOptionRtcActivity act = this._modelFx.RtcActivities.SingleOrDefault(a => a.ParameterId.Value == actVm.ParamertId);
        if (act == null)
        {
          // Post-increment hands out the current value and advances the counter for the next new
          // row.
          int newIndex = lastUsedIndex++;
          int newId = UniqueIdentifierHelper.GetInstance().GetNewId();
          // The new activity is registered with OptionManager and its identifier context set to
          // the index text; the row then adopts the new index and id.
          act = new FunctionOptionRtcActivity(newId, this.GetFxModelId(), "rtcActivity", newIndex, actVm.Description);
          act.Identifier.Context = newIndex.ToString();
          OptionManager.Instance.Add(act);

          actVm.Index = newIndex;
          actVm.ParamertId = newId;
        }

        // Existing and new activities alike have every field overwritten from the row.
        act.Index.Value = actVm.Index;
        act.Description.Value = actVm.Description;
        act.Enable.Value = actVm.IsEnabled;
        act.DayTime.Value = actVm.Time;
        act.MonthDays.Value = actVm.MonthDaysArray;
        act.Months.Value = actVm.MonthsArray;
        act.WeekDays.Value = actVm.WeekDaysArray;
        act.Output.Value = actVm.ApplyLevel;

        // Commands are cleared and replaced by exactly one SmartLightActionCommand, built on the
        // parameter id of the function's S1Action.
        act.Commands.ClearCommands();

        SmartLightActionCommand actionCommand = new SmartLightActionCommand(this._modelFx.S1Action.ParameterId.Value);
        actionCommand.ActionType.Value = actVm.ApplySmartActionActionType;
        actionCommand.Colour.Value     = actVm.ApplySmartActionColour;
        actionCommand.Level.Value      = actVm.ApplySmartActionLevel;
        actionCommand.Option.Value     = (int)actVm.ApplySmartActionOption;
        actionCommand.Enable.Value     = (int)actVm.ApplySmartActionEnable;
        act.Commands.AddCommand(actionCommand);

        // One send per row, keyed by the activity's parameter id.
        manager.SendParameterDataToController(act.ParameterId.Value);
      }
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// A null event is forwarded as a null update; otherwise each LiveDataOptionUpdatedParameters
    /// entry is passed on separately and other entry types are ignored.
    /// </summary>
    protected override void OnNotifyLiveData(LiveDataOptionBaseEvent liveDataEvent)
    {
      if (liveDataEvent == null)
      {
        this.OnLiveDataUpdated(null);
        return;
      }

      foreach (var liveDataOptionBase in liveDataEvent.LiveDataOptionBases)
      {
        if (liveDataOptionBase is LiveDataOptionUpdatedParameters)
        {
          var evtLiveDataOptionUpdatedParameters = liveDataOptionBase as LiveDataOptionUpdatedParameters;
          this.OnLiveDataUpdated(evtLiveDataOptionUpdatedParameters);
        }
      }
    }

    private void OnLiveDataUpdated(LiveDataOptionUpdatedParameters evt)
    {
      if (this._modelFx == null)
      {
        return;
      }
    }

    #endregion

    #region Fields
    /// <summary>
    /// The Visible initializer is replaced by Collapsed in the constructor.
    /// </summary>
    private Visibility                        _liveCommanadPanelVisibility = Visibility.Visible;
    private Commands.CloseCommand             _close;
    private CloseAndSendCommand               _closeAndSend;
    private AsyncObservableCollection<RtcActivityViewModel> _rtcActivities;
    private bool                              _isLiveDataEnabled;
    private Visibility                        _liveDataVisibility = Visibility.Visible;
    private int                               _parameterId;
    #endregion
  }
}
