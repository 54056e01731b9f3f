/*
 * A view model for a signal's detail panel. Bind attaches an ItemRow's signal and the main-panel
 * view model, builds one bit row per bit label, and calls Reload. Reload fills the rows linked to
 * the signal and then calls UpdateLive, which copies the live value, state, offset settings and
 * visibility flags. The constructor subscribes to server events for signal details and
 * counter-reset results. PanelCommand passes string parameters from the view to PanelCmdExecute,
 * which sends requests to the controller. Once Unbind clears _iSig and _mpvm, Reload, the signal
 * part of UpdateLive and both event handlers return early.
 */
using System;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using ResourceLoader.Images;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.Remote.Live;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainPanel.DetailSignal.LiveCommand;
using FENTATIA.UI.ModuleManager;
using FENTATIA.UI.PanelEditors.Global;

// VIEW:  DetailSignalView  


namespace FENTATIA.UI.MainPanel.DetailSignal
{
  /// <summary>
  /// Binding-Handler des Views DetailSignal
  /// </summary>
  public class DetailSignalViewModel : BaseViewModel
  {
    /// <summary>
    /// Rows from the main panel whose linked groups reference the bound signal. Reload rebuilds
    /// this list.
    /// </summary>
    private AsyncObservableCollection<ItemRow> _SignalLinksList;

    /// <summary>
    /// Bind sets this and Unbind clears it. Reload looks up linked rows in its ItemList, so Reload
    /// must only run after Bind.
    /// </summary>
    private MainPanelViewModel _mpvm;
    /// <summary>
    /// The bound signal, or null when nothing is bound. Almost every method returns early on null.
    /// </summary>
    private ISignal _iSig;

    /// <summary>
    /// The editor that GlobalPanelEditorHelper returns for the signal. It can be null, and then its
    /// panel stays collapsed.
    /// </summary>
    private IGlobalEditorPanel _panelEditorGlobal;
    private Visibility _VisibilityPanelEditorGlobal = Visibility.Collapsed;

    private Visibility _VisibilityLive;

    private PanelCommand _PanelCmd;
    private string _Value;
    private string _State;

    private string _TimeLastChange;
    private string _TimeLastUpdate;
    /// <summary>
    /// Offset is two-way: UpdateLive fills it from the signal property, and SetOffset writes it
    /// back.
    /// </summary>
    private double _Offset;
    private double _OffsetMin;
    private double _OffsetMax;
    private double _OffsetIncrement;
    private Visibility _VisibilityOffset;
    private Visibility _VisibilityCounterReset;
    private Visibility _VisibilityLog;
    /// <summary>
    /// The choices offered for log enabling, keyed by the int that LogEnable holds.
    /// </summary>
    private IDictionary<int, string> _LogList;
    /// <summary>
    /// The selected key from LogList. It is sent with the SendLog command.
    /// </summary>
    private int _LogEnable;

    private AsyncObservableCollection<SignalValueRow> _LastChangedList;
    private AsyncObservableCollection<SignalValueRow> _LastUpdatedList;
    private Visibility _LastValueVisibility;
    private Visibility _LastChangedVisibility;
    private Visibility _LastUpdatedVisibility;
    /// <summary>
    /// Visible only while BitsList holds rows for the bound signal. UpdateLive uses it to decide
    /// whether to refresh the bits.
    /// </summary>
    private Visibility _VisibilityBits = Visibility.Collapsed;
    private AsyncObservableCollection<BitValueRow> _BitsList;
    /// <summary>
    /// The handle of the signal-details subscription, or -1 until the constructor subscribes.
    /// Unbind passes it to UnSubscribe.
    /// </summary>
    private int evt1 = -1;

    public DetailSignalViewModel()
    {
      PanelCmd = new PanelCommand(this);

      // The collections must exist before ClearDetails runs, because it calls Clear on
      // LastChangedList and LastUpdatedList without a null check.
      SignalLinksList = new AsyncObservableCollection<ItemRow>();
      LastChangedList = new AsyncObservableCollection<SignalValueRow>();
      LastUpdatedList = new AsyncObservableCollection<SignalValueRow>();
      BitsList = new AsyncObservableCollection<BitValueRow>();
      LogList = LogEnableEnum.GetLogEnableSignalList();
      ClearDetails();

      // Only this handle is stored, so Unbind can remove this subscription.
      evt1 = EvtService.Subscribe(OnLiveDataSignalDetailsEvent, LiveDataSignalDetailsEvent.Name, BaseEventFilter.FilterRules.Server);
      EvtService.Subscribe(OnLiveCounterResetEvent, LiveCounterResetEvent.Name, BaseEventFilter.FilterRules.Server);
    }

    /// <summary>
    /// Gets or sets a list of Signals.
    /// </summary>
    public AsyncObservableCollection<ItemRow> SignalLinksList
    {
      get { return _SignalLinksList; }
      // Every setter in this class raises OnPropertyChanged only when the value actually changes.
      // Assigning the same value does not trigger a binding refresh.
      set
      {
        if (Equals(_SignalLinksList, value))
        {
          return;
        }
        _SignalLinksList = value;
        OnPropertyChanged(nameof(SignalLinksList));
      }
    }

    public IGlobalEditorPanel PanelEditorGlobal
    {
      get => _panelEditorGlobal;
      set
      {
        if (Equals(_panelEditorGlobal, value))
        {
          return;
        }
        _panelEditorGlobal = value;
        OnPropertyChanged(nameof(PanelEditorGlobal));
      }
    }

    public Visibility VisibilityPanelEditorGlobal
    {
      get => _VisibilityPanelEditorGlobal;
      set
      {
        if (_VisibilityPanelEditorGlobal == value)
        {
          return;
        }
        _VisibilityPanelEditorGlobal = value;
        OnPropertyChanged(nameof(VisibilityPanelEditorGlobal));
      }
    }

    /// <summary>
    /// A null row, or a row without a BoundSignal, returns at once and leaves the current binding
    /// and details untouched.
    /// </summary>
    public void Bind(ItemRow row, MainPanelViewModel mainPanleViewModel)
    {
      if (row?.BoundSignal == null) return;

      // _iSig and _mpvm must be set before GetEditor and Reload run, because both read them.
      _iSig = row.BoundSignal;
      _mpvm = mainPanleViewModel;

      ClearDetails();

      PanelEditorGlobal = GlobalPanelEditorHelper.GetEditor(_iSig, null, null, null, _mpvm);  // T_FA3_UWP-4647
      // Example: if GetEditor returns null, the editor panel is collapsed and Save, Reload and
      // UpdateLive skip the editor.
      VisibilityPanelEditorGlobal = PanelEditorGlobal != null ? Visibility.Visible : Visibility.Collapsed;

      VisibilityBits = Visibility.Collapsed;
      BitsList?.Clear();

      // Each bit label state becomes one row. UpdateLive later passes the live value to every row
      // through UpdateVal.
      if (_iSig.PropName.BitLabel.States.Any())
      {
        foreach (var d in _iSig.PropName.BitLabel.States)
        {
          BitsList?.Add(new BitValueRow(d.Bit, d.Label));
        }
        VisibilityBits = Visibility.Visible;
      }

      // init is true, so Reload does not reload the editor that was created just above.
      Reload(true);
    }



    public void Unbind()
    {
      // Saving has to happen before PanelEditorGlobal is set to null, because afterwards the
      // editor can no longer be reached.
      PanelEditorGlobal?.GetViewModel().Save(false);

      ClearDetails();

      SignalLinksList?.Clear();
      PanelEditorGlobal = null;
      _iSig = null;
      _mpvm = null;

      // After this call, signal-detail events no longer reach this instance.
      EvtService.UnSubscribe(evt1);
    }

    public void Reload(bool init = false)
    {
      // With no bound signal, nothing is reloaded, not even the editor.
      if (_iSig == null) return;

      // A later Reload also refreshes the editor. The first Reload from Bind skips this step.
      if (!init && PanelEditorGlobal != null)
      {
        PanelEditorGlobal.GetViewModel().Reload();
      }

      SignalLinksList.Clear();

      // hole Liste der Signale
      var linkedGroups = OptManager.GetLinkedGroups(_iSig.UId);
      if (linkedGroups.Any())
      {
        IList<ItemRow> il = new List<ItemRow>();
        foreach (var group in linkedGroups)
        {
          // A group whose owner is not in the main panel's ItemList adds nothing. Two groups with
          // the same owner add the same row twice.
          var item = _mpvm.ItemList.FirstOrDefault(o => o.Id == group.Identifier.OwnerId);
          if (item != null)
          {
            il.Add(item);
          }
        }
        // The matches are gathered first and then added in a single AddRange call.
        SignalLinksList.AddRange(il);
      }

      // The live fields are refreshed after every reload.
      UpdateLive();
    }

    public void Save()
    {
      PanelEditorGlobal?.GetViewModel().Save(false);
    }

    /// <summary>
    /// Returns -1 when no signal is bound.
    /// </summary>
    public int GetSignalId()
    {
      if (_iSig != null) return _iSig.UId;
      return -1;
    }

    /// <summary>
    /// The visibility of the live and log sections is set before the signal check, so this method
    /// can run even with no signal bound.
    /// </summary>
    public void UpdateLive()
    {
      var installed = CtrlManager.GetInstallationStateTaskLive();

      PanelEditorGlobal?.GetViewModel().UpdateLive(installed);

      VisibilityLive = installed ? Visibility.Visible : Visibility.Collapsed;
      // Example: in debug mode with the live task not installed, the log section is collapsed. It
      // is visible only when both conditions hold.
      VisibilityLog = WorkSpace.CmdDebugMode && installed ? Visibility.Visible : Visibility.Collapsed;

      if (_iSig == null) return;

      Value = _iSig.LiveValueTxt;
      State = _iSig.LiveStateTxt;
      TimeLastChange = _iSig.LiveTimeLastChangeTxt;

      // Bit rows exist only if Bind found bit labels. Otherwise this refresh is skipped.
      if (VisibilityBits == Visibility.Visible)
      {
        foreach (var v in BitsList)
        {
          v.UpdateVal(_iSig.LiveValue);
        }
      }

      var signalProperty = _iSig.GetSignalProperty();
      // Without a signal property, the offset fields and their visibility keep their last values.
      if (signalProperty != null)
      {
        // UpdateLive shows ValueOffset.CurrentValue, while SetOffset in PanelCmdExecute writes
        // ValueOffset.Value.
        Offset = signalProperty.ValueOffset.CurrentValue;
        // These bounds are fixed and do not depend on the signal.
        OffsetMin = -1e+15;
        OffsetMax = 9.99999999999999e+14;
        OffsetIncrement = signalProperty.GetIncrement();
        // Example: a TypeFlag that includes OffsetOutput hides the offset editor. Any other flag
        // combination shows it.
        VisibilityOffset = signalProperty.TypeFlag.Value.HasFlag(
          SignalProperty.SignalTypeEnum.OffsetOutput)
          ? Visibility.Collapsed
          : Visibility.Visible;

        // note: Feature 0123 = Counter reset via LiveDebug and the MELSEC UDH-Objekt (T_FA3_UWP-3112)
        VisibilityCounterReset = WorkSpace.CmdFeature0123 && signalProperty.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Counter)
          ? Visibility.Visible
          : Visibility.Collapsed;
      }
    }

    public Visibility VisibilityLive
    {
      get => _VisibilityLive;
      set
      {
        if (_VisibilityLive == value)
        {
          return;
        }
        _VisibilityLive = value;
        OnPropertyChanged(nameof(VisibilityLive));
      }
    }

    public PanelCommand PanelCmd
    {
      get => _PanelCmd;
      set
      {
        if (Equals(_PanelCmd, value))
        {
          return;
        }
        _PanelCmd = value;
        OnPropertyChanged(nameof(PanelCmd));
      }
    }

    public string Value
    {
      get => _Value;
      set
      {
        if (string.Equals(_Value, value, StringComparison.Ordinal))
        {
          return;
        }
        _Value = value;
        OnPropertyChanged(nameof(Value));
      }
    }

    public string State
    {
      get => _State;
      set
      {
        if (string.Equals(_State, value, StringComparison.Ordinal))
        {
          return;
        }
        _State = value;
        OnPropertyChanged(nameof(State));
      }
    }

    public string TimeLastChange
    {
      get => _TimeLastChange;
      set
      {
        if (string.Equals(_TimeLastChange, value, StringComparison.Ordinal))
        {
          return;
        }
        _TimeLastChange = value;
        OnPropertyChanged(nameof(TimeLastChange));
      }
    }

    public string TimeLastUpdate
    {
      get => _TimeLastUpdate;
      set
      {
        if (string.Equals(_TimeLastUpdate, value, StringComparison.Ordinal))
        {
          return;
        }
        _TimeLastUpdate = value;
        OnPropertyChanged(nameof(TimeLastUpdate));
      }
    }

    public double Offset
    {
      get => _Offset;
      set
      {
        if (_Offset == value)
        {
          return;
        }
        _Offset = value;
        OnPropertyChanged(nameof(Offset));
      }
    }

    public double OffsetMin
    {
      get => _OffsetMin;
      set
      {
        if (_OffsetMin == value)
        {
          return;
        }
        _OffsetMin = value;
        OnPropertyChanged(nameof(OffsetMin));
      }
    }

    public double OffsetMax
    {
      get => _OffsetMax;
      set
      {
        if (_OffsetMax == value)
        {
          return;
        }
        _OffsetMax = value;
        OnPropertyChanged(nameof(OffsetMax));
      }
    }

    public double OffsetIncrement
    {
      get => _OffsetIncrement;
      set
      {
        if (_OffsetIncrement == value)
        {
          return;
        }
        _OffsetIncrement = value;
        OnPropertyChanged(nameof(OffsetIncrement));
      }
    }

    public Visibility VisibilityOffset
    {
      get => _VisibilityOffset;
      set
      {
        if (_VisibilityOffset == value)
        {
          return;
        }
        _VisibilityOffset = value;
        OnPropertyChanged(nameof(VisibilityOffset));
      }
    }

    public Visibility VisibilityCounterReset
    {
      get => _VisibilityCounterReset;
      set
      {
        if (_VisibilityCounterReset == value)
        {
          return;
        }
        _VisibilityCounterReset = value;
        OnPropertyChanged(nameof(VisibilityCounterReset));
      }
    }

    public Visibility VisibilityLog
    {
      get => _VisibilityLog;
      set
      {
        if (_VisibilityLog == value)
        {
          return;
        }
        _VisibilityLog = value;
        OnPropertyChanged(nameof(VisibilityLog));
      }
    }

    public IDictionary<int, string> LogList
    {
      get => _LogList;
      set
      {
        if (Equals(_LogList, value))
        {
          return;
        }
        _LogList = value;
        OnPropertyChanged(nameof(LogList));
      }
    }

    public int LogEnable
    {
      get => _LogEnable;
      set
      {
        if (_LogEnable == value)
        {
          return;
        }
        _LogEnable = value;
        OnPropertyChanged(nameof(LogEnable));
      }
    }

    /// <summary>
    /// cmd comes from the view through PanelCommand. A null, empty or unknown command does nothing.
    /// </summary>
    public void PanelCmdExecute(string cmd)
    {
      if (string.IsNullOrEmpty(cmd))
      {
        return;
      }

      switch (cmd)
      {
        case "SetOffset":
        {
          // GetSignalProperty is called again in each of the next lines, not cached.
          if (_iSig != null && _iSig.GetSignalProperty() is not null)
          {
            _iSig.GetSignalProperty().ValueOffset.Value = Offset;
            // The changed offset is sent to the controller by the property's ParameterId.
            OptManager.SendParameterDataToController(_iSig.GetSignalProperty().ParameterId.Value);
          }
          break;
        }
        case "OpenLiveCommand":
        {
          // Opens a modal window owned by the main window. Execution waits here until that window
          // closes.
          var win = new LiveCommandUc();
          win.BindSignal(_iSig);
          win.Owner = Application.Current.MainWindow;
          win.ShowDialog();
          break;
        }
        case "GetDetails":
        {
          if (_iSig != null)
          {
            // Asks for the bound signal's details by UId. OnLiveDataSignalDetailsEvent shows
            // details only for events whose Id matches the bound signal.
            var m = LiveMsgFactory.GetLiveSignalDetails(_iSig.UId);
            CtrlManager.Send(m);
          }
          break;
        }
        case "SendLog":
        {
          if (_iSig != null)
          {
            // The log request carries the LogEnable key currently selected from LogList.
            var m = LiveMsgFactory.GetLiveLogElement(_iSig.UId, LogEnable);
            CtrlManager.Send(m);
          }
          break;
        }
        // T_FA3_UWP-3112
        case "CounterReset":
        {
          if (_iSig != null)
          {
            // Results of the reset come back through OnLiveCounterResetEvent, which shows one
            // dialog per return code.
            var m = LiveMsgFactory.GetCounterResetCommandMsgJson(_iSig.UId);
            CtrlManager.Send(m);
          }
          break;
        }
      }
    }

    public AsyncObservableCollection<SignalValueRow> LastChangedList
    {
      get => _LastChangedList;
      set
      {
        if (Equals(_LastChangedList, value))
        {
          return;
        }
        _LastChangedList = value;
        OnPropertyChanged(nameof(LastChangedList));
      }
    }

    public AsyncObservableCollection<SignalValueRow> LastUpdatedList
    {
      get => _LastUpdatedList;
      set
      {
        if (Equals(_LastUpdatedList, value))
        {
          return;
        }
        _LastUpdatedList = value;
        OnPropertyChanged(nameof(LastUpdatedList));
      }
    }

    public Visibility LastValueVisibility
    {
      get => _LastValueVisibility;
      set
      {
        if (_LastValueVisibility == value)
        {
          return;
        }
        _LastValueVisibility = value;
        OnPropertyChanged(nameof(LastValueVisibility));
      }
    }

    public Visibility LastChangedVisibility
    {
      get => _LastChangedVisibility;
      set
      {
        if (_LastChangedVisibility == value)
        {
          return;
        }
        _LastChangedVisibility = value;
        OnPropertyChanged(nameof(LastChangedVisibility));
      }
    }

    public Visibility LastUpdatedVisibility
    {
      get => _LastUpdatedVisibility;
      set
      {
        if (_LastUpdatedVisibility == value)
        {
          return;
        }
        _LastUpdatedVisibility = value;
        OnPropertyChanged(nameof(LastUpdatedVisibility));
      }
    }

    public Visibility VisibilityBits
    {
      get => _VisibilityBits;
      set
      {
        if (_VisibilityBits == value)
        {
          return;
        }
        _VisibilityBits = value;
        OnPropertyChanged(nameof(VisibilityBits));
      }
    }

    public AsyncObservableCollection<BitValueRow> BitsList
    {
      get => _BitsList;
      set
      {
        if (Equals(_BitsList, value))
        {
          return;
        }
        _BitsList = value;
        OnPropertyChanged(nameof(BitsList));
      }
    }

    /// <summary>
    /// Hides the last-changed, last-updated and combined sections and empties their lists. BitsList
    /// is cleared too, so Bind rebuilds the bit rows after calling this.
    /// </summary>
    private void ClearDetails()
    {
      LastValueVisibility = Visibility.Collapsed;
      LastChangedVisibility = Visibility.Collapsed;
      LastUpdatedVisibility = Visibility.Collapsed;
      LastChangedList.Clear();
      LastUpdatedList.Clear();
      BitsList?.Clear();
    }


    #region LIVE update
    /// <summary>
    /// Handles server events carrying detail lists. The bound collections are changed inside a
    /// delegate passed to InvokeIfNotNullAndRequired at Normal priority.
    /// </summary>
    private void OnLiveDataSignalDetailsEvent(IEventArgs ea)
    {
      if (ea == null) return;
      if (ea.Event is not LiveDataSignalDetailsEvent evt) return;
      // This check runs before the delegate is queued, and _iSig is read again inside it.
      if (_iSig == null) return;

      Application.Current.InvokeIfNotNullAndRequired(() =>
      {
        // An event for a different signal clears the shown details instead of being ignored.
        if (_iSig.UId != evt.Id)
        {
          ClearDetails();
          return;
        }

        // A null or empty ChangedList takes the else branch, which empties the list and collapses
        // its section.
        if (evt.ChangedList is {Count: > 0})
        {
          LastChangedVisibility = Visibility.Visible;
          // Notifications stay off while the list is rebuilt. They are switched back on and
          // RefreshBoundData is called once all rows have been added.
          LastChangedList.IsNotificationEnabled = false;
          LastChangedList.Clear();
          foreach (var v in evt.ChangedList)
          {
            LastChangedList.Add(new SignalValueRow(v));
          }
          LastChangedList.IsNotificationEnabled = true;
          LastChangedList.RefreshBoundData();
        }
        else
        {
          LastChangedList.Clear();
          LastChangedVisibility = Visibility.Collapsed;
        }

        // The same refill and collapse rules apply to the updated list.
        if (evt.UpdatedList is {Count: > 0})
        {
          LastUpdatedVisibility = Visibility.Visible;
          LastUpdatedList.IsNotificationEnabled = false;
          LastUpdatedList.Clear();
          foreach (var v in evt.UpdatedList)
          {
            LastUpdatedList.Add(new SignalValueRow(v));
          }
          LastUpdatedList.IsNotificationEnabled = true;
          LastUpdatedList.RefreshBoundData();
        }
        else
        {
          LastUpdatedList.Clear();
          LastUpdatedVisibility = Visibility.Collapsed;
        }

        // Example: three changed values and an empty updated list give LastChanged Visible and
        // LastUpdated Collapsed, so LastValue is Visible.
        LastValueVisibility = LastChangedVisibility == Visibility.Visible ||
                              LastUpdatedVisibility == Visibility.Visible
          ? Visibility.Visible
          : Visibility.Collapsed;
      }, DispatcherPriority.Normal);
    }
    #endregion


    #region Feature 0123
    // T_FA3_UWP-3112
    private void OnLiveCounterResetEvent(IEventArgs ea)
    {
      if (ea == null) return;
      if (ea.Event is not LiveCounterResetEvent evt) return;
      // Result dialogs appear only while a signal is bound. The event is not matched against the
      // bound signal's UId.
      if (_iSig == null) return;

      switch (evt.ReturnCode)
      {
        case LiveCounterResetEvent.ReturnCodeEnum.Ok:
        {
          WorkSpace.Dialog.ShowDialogInfo(Keys.MainPanel.CounterResetDialog.Ok);
          break;
        }

        case LiveCounterResetEvent.ReturnCodeEnum.InvalidId:
        {
          WorkSpace.Dialog.ShowDialogError(Keys.MainPanel.CounterResetDialog.InvalidId);
          break;
        }

        // Any return code without its own case falls through to the Error dialog.
        default:
        case LiveCounterResetEvent.ReturnCodeEnum.Error:
        {
          WorkSpace.Dialog.ShowDialogError(Keys.MainPanel.CounterResetDialog.Error);
          break;
        }

        case LiveCounterResetEvent.ReturnCodeEnum.NotACounter:
        {
          WorkSpace.Dialog.ShowDialogError(Keys.MainPanel.CounterResetDialog.NotACounter);
          break;
        }

        case LiveCounterResetEvent.ReturnCodeEnum.FeatureFlagNotEnabled:
        {
          WorkSpace.Dialog.ShowDialogError(Keys.MainPanel.CounterResetDialog.FeatureFlagNotEnabled);
          break;
        }
      }

    }
    #endregion


    // primary interface to iFrame
    private ILiveMessageFactory LiveMsgFactory => LiveMessageFactory.Instance;
    // primary interface to Project
    private static Project Project => Project.GetInstance();
    // primary interface to WorkSpace 
    private WorkSpace WorkSpace => WorkSpace.Instance;
    // primary interface to OptionManager 
    private static OptionManager OptManager => OptionManager.Instance;
    // primary interface to EventService
    private static IEventService EvtService => FactoryEventService.GetEventService();
    // primary interface to CtrlManager
    private static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
    // primary interface to ObjectManager (Dialog Box)
    private IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
  }



  /// <summary>
  /// Interface für Kommando-Klassen, die beim UI gebunden werden.
  /// </summary>
  public class PanelCommand : ICommand
  {
    /// <summary>
    /// The view model whose PanelCmdExecute receives each command.
    /// </summary>
    private readonly DetailSignalViewModel _vm;

    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// Always enabled. CanExecuteChanged is never raised in this class.
    /// </summary>
    public bool CanExecute(object parameter)
    {
      return true;
    }

    public PanelCommand(DetailSignalViewModel vm)
    {
      _vm = vm;
    }

    public void Execute(object parameter)
    {
      // The parameter is cast to string. A null parameter reaches PanelCmdExecute and is ignored
      // there, and a non-string parameter throws InvalidCastException.
      _vm.PanelCmdExecute((string)parameter);
    }
  }


  /// <summary>
  /// One display row built from a ValueItem, used for both the last-changed and last-updated lists.
  /// </summary>
  public class SignalValueRow : BaseViewModel
  {
    private int _Timestamp;
    private string _TimestampTxt;
    private double _Value;
    private string _ValueTxt;
    private int _State;
    private string _StateTxt;
    private string _Label;
    private bool _LabelVisible;

    public SignalValueRow(ValueItem it)
    {
      Timestamp = it.Timestamp;
      TimestampTxt = it.TimestampTxt;
      Value = it.Value;
      State = it.State;
      StateTxt = it.StateTxt;
      Label = it.Label;
      // The label is shown only when it is neither null nor empty.
      LabelVisible = !string.IsNullOrEmpty(Label);
    }

    public int Timestamp
    {
      get => _Timestamp;
      set
      {
        if (_Timestamp == value)
        {
          return;
        }
        _Timestamp = value;
        OnPropertyChanged(nameof(Timestamp));
      }
    }

    public string TimestampTxt
    {
      get => _TimestampTxt;
      set
      {
        if (string.Equals(_TimestampTxt, value, StringComparison.Ordinal))
        {
          return;
        }
        _TimestampTxt = value;
        OnPropertyChanged(nameof(TimestampTxt));
      }
    }

    public double Value
    {
      get => _Value;
      set
      {
        if (_Value == value)
        {
          return;
        }
        _Value = value;
        OnPropertyChanged(nameof(Value));
      }
    }

    public string ValueTxt
    {
      get => _ValueTxt;
      set
      {
        if (string.Equals(_ValueTxt, value, StringComparison.Ordinal))
        {
          return;
        }
        _ValueTxt = value;
        OnPropertyChanged(nameof(ValueTxt));
      }
    }

    public int State
    {
      get => _State;
      set
      {
        if (_State == value)
        {
          return;
        }
        _State = value;
        OnPropertyChanged(nameof(State));
      }
    }

    public string StateTxt
    {
      get => _StateTxt;
      set
      {
        if (string.Equals(_StateTxt, value, StringComparison.Ordinal))
        {
          return;
        }
        _StateTxt = value;
        OnPropertyChanged(nameof(StateTxt));
      }
    }

    public string Label
    {
      get => _Label;
      set
      {
        if (string.Equals(_Label, value, StringComparison.Ordinal))
        {
          return;
        }
        _Label = value;
        OnPropertyChanged(nameof(Label));
      }
    }

    public bool LabelVisible
    {
      get => _LabelVisible;
      set
      {
        if (_LabelVisible == value)
        {
          return;
        }
        _LabelVisible = value;
        OnPropertyChanged(nameof(LabelVisible));
      }
    }
  }


}
