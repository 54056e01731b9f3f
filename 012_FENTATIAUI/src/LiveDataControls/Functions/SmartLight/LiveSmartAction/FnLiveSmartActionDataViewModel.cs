/*
 * Edits one SmartLightAction of a smart-light function and follows its live values. SetParameter
 * stores the action and copies its level, colour, option and enable values into bindable
 * properties; GetModel loads the FnSmartLight by id and takes TcMin, TcMax and the work mode from
 * it. SendToController writes the four values back into the stored action and sends its parameter
 * to the controller. Live updated-parameter events refresh SelectedWorkMode and, when the stored
 * action is involved, reload the four values from their CurrentValue. SetParameter must run before
 * SendToController, which dereferences the stored action.
 */
using FENTATIA.Model.Parameters.v2.Events;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveSmartAction
{
  using System.Linq;
  using System.Windows;
  using Model.Helpers;
  using Model.Interfaces;
  using Model.Parameters.v2;
  using Model.Parameters.v2.Events;
  using ObjectModel.OptionModels.Functions.FnSmartLight;
  using Model.PredefinedFunctions;

  /// <summary>
  /// Each property setter returns early on an equal value, so PropertyChanged fires only on a real
  /// change.
  /// </summary>
  public class FnLiveSmartActionDataViewModel : LiveDataViewModelBase
  {
    private FnSmartLight _modelFx;

    /// <summary>
    ///   Initializes a new instance...
    /// </summary>
    public FnLiveSmartActionDataViewModel()
    {
      // Initialize member variables
      this.LiveCommanadPanelVisibility = Visibility.Collapsed;
      // Both commands hold this view model; CloseCommand only sets IsDone on it.
      this.Close                       = new Commands.CloseCommand(this);
      this.CloseAndSend                = new CloseAndSendCommand(this);
      // Fixed starting values: LevelMin, LevelMax, TcMinPhy and TcMaxPhy are set only here, while
      // TcMin and TcMax are replaced by GetModel once an FnSmartLight loads.
      this.LevelMin                    = -1;
      this.LevelMax                    = 5018;
      this.TcMinPhy                    = -1;
      this.TcMaxPhy                    = 65534;
      this.TcMin                       = 1;
      this.TcMax                       = 65534;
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
      // Returns 0 while no FnSmartLight is loaded.
      if (this._modelFx != null)
      {
        // Return Functional Model Unique Identifier
        return this._modelFx.RawFunction.UId;
      }

      return 0;
    }

    /// <summary>
    /// Override that resolves the installation entry for id to an FnSmartLight. If it does not
    /// resolve, _modelFx becomes null and TcMin, TcMax and WorkMode keep their earlier values;
    /// later live updates then return at once.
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

      // Replace the constructor defaults with the function's SmartLightInfo values.
      this.TcMin = this._modelFx.SmartLightInfo.TcMin.Value;
      this.TcMax = this._modelFx.SmartLightInfo.TcMax.Value;

      // Set Work Mode value
      this.WorkMode = this._modelFx.WorkMode.Value;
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

    /// <summary>
    /// Refreshed from the model's work mode on every live update, whereas WorkMode is set once in
    /// GetModel.
    /// </summary>
    public SmartLightWorkModes SelectedWorkMode
    {
      get
      {
        return this._selectedWorkMode;
      }
      set
      {
        if (this._selectedWorkMode == value)
        {
          return;
        }

        this._selectedWorkMode = value;
        this.OnPropertyChanged(nameof(this.SelectedWorkMode));
      }
    }

    /// <summary>
    /// Keeps a reference to the action so SendToController and live updates work on the same
    /// object. The initial values come from each field's Value, while live updates read
    /// CurrentValue. ActionType is not set here; the window assigns it separately.
    /// </summary>
    public void SetParameter(SmartLightAction smartAction)
    {
      this._currentAction           = smartAction;
      // SendToController sends by this copied id, not by reading the action again.
      this.ParameterId              = smartAction.ParameterId.Value;
      // The label is the localized text of the action's LocalizationKey.
      this.SmartLightActionLabel    = smartAction.LocalizationKey.Localize();
      this.Level                    = this._currentAction.Level.Value;
      this.Colour                   = this._currentAction.Colour.Value;
      this.Option                   = this._currentAction.Option.Value;
      this.Enable                   = this._currentAction.Enable.Value;
    }

    public int LevelMin
    {
      get
      {
        return this._levelMin;
      }
      set
      {
        if (this._levelMin == value)
        {
          return;
        }

        this._levelMin = value;
        this.OnPropertyChanged(nameof(this.LevelMin));
      }
    }

    public int LevelMax
    {
      get
      {
        return this._levelMax;
      }
      set
      {
        if (this._levelMax == value)
        {
          return;
        }

        this._levelMax = value;
        this.OnPropertyChanged(nameof(this.LevelMax));
      }
    }

    public int TcMinPhy
    {
      get
      {
        return this._tcMinPhy;
      }
      set
      {
        if (this._tcMinPhy == value)
        {
          return;
        }

        this._tcMinPhy = value;
        this.OnPropertyChanged(nameof(this.TcMinPhy));
      }
    }

    public int TcMaxPhy
    {
      get
      {
        return this._tcMaxPhy;
      }
      set
      {
        if (this._tcMaxPhy == value)
        {
          return;
        }

        this._tcMaxPhy = value;
        this.OnPropertyChanged(nameof(this.TcMaxPhy));
      }
    }

    public int TcMin
    {
      get
      {
        return this._tcMin;
      }
      set
      {
        if (this._tcMin == value)
        {
          return;
        }

        this._tcMin = value;
        this.OnPropertyChanged(nameof(this.TcMin));
      }
    }

    public int TcMax
    {
      get
      {
        return this._tcMax;
      }
      set
      {
        if (this._tcMax == value)
        {
          return;
        }

        this._tcMax = value;
        this.OnPropertyChanged(nameof(this.TcMax));
      }
    }

    public SmartLightWorkModes WorkMode
    {
      get
      {
        return this._workMode;
      }
      set
      {
        if (this._workMode == value)
        {
          return;
        }

        this._workMode = value;
        this.OnPropertyChanged(nameof(this.WorkMode));
      }
    }

    public SmartLightActionTypes ActionType
    {
      get
      {
        return this._actionType;
      }
      set
      {
        if (this._actionType == value)
        {
          return;
        }

        this._actionType = value;
        this.OnPropertyChanged(nameof(this.ActionType));
      }
    }

    public int Level
    {
      get
      {
        return this._level;
      }
      set
      {
        if (this._level == value)
        {
          return;
        }

        this._level = value;
        this.OnPropertyChanged(nameof(this.Level));
      }
    }

    public int Colour
    {
      get
      {
        return this._colour;
      }
      set
      {
        if (this._colour == value)
        {
          return;
        }

        this._colour = value;
        this.OnPropertyChanged(nameof(this.Colour));
      }
    }

    /// <summary>
    /// Option and Enable are moved to and from the action's fields without a cast, so those fields
    /// carry the enum types themselves.
    /// </summary>
    public SmartLightOptionSet Option
    {
      get
      {
        return this._option;
      }
      set
      {
        if (this._option == value)
        {
          return;
        }

        this._option = value;
        this.OnPropertyChanged(nameof(this.Option));
      }
    }

    public SmartLightEnableAutomationSet Enable
    {
      get
      {
        return this._enable;
      }
      set
      {
        if (this._enable == value)
        {
          return;
        }

        this._enable = value;
        this.OnPropertyChanged(nameof(this.Enable));
      }
    }

    /// <summary>
    /// Copied from the action in SetParameter; SendToController uses it as the key for the send.
    /// </summary>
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

    public string SmartLightActionLabel
    {
      get
      {
        return this._smartLightActionLabel;
      }
      set
      {
        // Ordinal comparison; two nulls count as equal, so clearing an already null label raises
        // nothing.
        if (string.Equals(this._smartLightActionLabel, value, System.StringComparison.Ordinal))
        {
          return;
        }

        this._smartLightActionLabel = value;
        this.OnPropertyChanged(nameof(this.SmartLightActionLabel));
      }
    }

    #endregion

    #region Send to Controller methods

    /// <summary>
    /// Writes the four edited values into the stored action and then sends ParameterId, the id
    /// SetParameter took from that action. Throws if SetParameter has not run, as _currentAction is
    /// then null.
    /// </summary>
    public void SendToController()
    {
      this._currentAction.Level.Value  = this.Level;
      this._currentAction.Colour.Value = this.Colour;
      this._currentAction.Option.Value = this.Option;
      this._currentAction.Enable.Value = this.Enable;

      OptionManager.Instance.SendParameterDataToController(this.ParameterId);
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// A null event becomes a null update, and only LiveDataOptionUpdatedParameters entries are
    /// handled, one call each; other entry types are ignored.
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

    /// <summary>
    /// Does nothing until GetModel has loaded an FnSmartLight.
    /// </summary>
    private void OnLiveDataUpdated(LiveDataOptionUpdatedParameters evt)
    {
      if (this._modelFx == null)
      {
        return;
      }

      // A null event gives a null list; FunctionOptionsHelper.IsInvolved then decides whether the
      // action counts as involved.
      var currentUpdatedParameter = evt == null ? null : evt.UpdatedParametersId.ToList();
      // The work mode is refreshed on every update, whether or not the action's parameters
      // changed.
      this.SelectedWorkMode = this._modelFx.WorkMode.Value;
      // Values are reloaded only when the update touches the stored action; each assignment raises
      // PropertyChanged only if the value differs, so the view sees just real changes.
      if (FunctionOptionsHelper.IsInvolved(this._currentAction, currentUpdatedParameter))
      {
        this.Level = this._currentAction.Level.CurrentValue;
        this.Colour = this._currentAction.Colour.CurrentValue;
        this.Option = this._currentAction.Option.CurrentValue;
        this.Enable = this._currentAction.Enable.CurrentValue;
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
    private bool                              _isLiveDataEnabled;
    private Visibility                        _liveDataVisibility = Visibility.Visible;
    private SmartLightWorkModes               _selectedWorkMode;
    /// <summary>
    /// Set by SetParameter; null until then.
    /// </summary>
    private SmartLightAction                  _currentAction;
    private int                               _levelMin;
    private int                               _levelMax;
    private int                               _tcMinPhy;
    private int                               _tcMaxPhy;
    private int                               _tcMin;
    private int                               _tcMax;
    private SmartLightWorkModes               _workMode;
    private SmartLightActionTypes             _actionType;
    /// <summary>
    /// Edited values: filled by SetParameter, refreshed from CurrentValue by live updates, and
    /// written back by SendToController.
    /// </summary>
    private int                               _level;
    private int                               _colour;
    private SmartLightOptionSet               _option;
    private SmartLightEnableAutomationSet     _enable;
    private int                               _parameterId;
    private string                            _smartLightActionLabel;
    #endregion
  }
}
