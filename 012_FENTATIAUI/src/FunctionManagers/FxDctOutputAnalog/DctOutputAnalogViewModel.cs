/*
 * Backs the editor for one analog output function. The constructor either converts the given
 * IFunction or creates a new model, copies its settings into bindable properties, builds the link
 * pages, editor, calendar and page tabs, and then runs ResolutionModeChange once. Most setting
 * setters call ResolutionModeChange. It rebuilds the config bitmask, rounds the input range to the
 * chosen resolution, keeps both defaults inside that range, refreshes captions, and pushes the
 * range into the model, the value signal and the dependent views. The _disableUpdate flag is
 * shared by the constructor and ResolutionModeChange so that property writes made there do not
 * recurse. OnSaveViewModel copies the state back into FxModel, and OnDisposePages unbinds every
 * link page and the calendar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using ResourceLoader.Images;
using FENTATIA.Common;
using static FENTATIA.Localization.Keys.Function.DctOutputAnalog;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.Controls.LogComponents.LabelUnitSelector;
using FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Editor;
using FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog.DctOutputAnalogEnum;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog
{
  public class DctOutputAnalogViewModel : FunctionManagerBaseViewModel
  {
    /// <summary>
    /// The model being edited. It is read once while loading and written back by OnSaveViewModel
    /// and OnSaveFunctionSignals.
    /// </summary>
    public FnDctOutputAnalog FxModel { get; }

    /// <summary>
    /// Bitmask rebuilt by ResolutionModeChange from WriteByCommandOnly (Timed bit) and
    /// DisableSignalFeedback, and saved as Settings.Flags. Any other bits in the stored flags are
    /// not read by LoadConfigFlag, so a save writes back only these two.
    /// </summary>
    private int _configFlags;

    /// <summary>
    /// Reentrance guard. While it is true, ResolutionModeChange returns at once, so setters that
    /// call it do nothing extra during loading or during a recompute already in progress.
    /// </summary>
    private bool _disableUpdate;

    #region Pages
    #region PageOptions

    /// <summary>
    /// Tab view models created once in the constructor. Like every property here, the setter skips
    /// the change notification when the same instance is assigned again.
    /// </summary>
    private FunctionManagerPageViewModel _pageOptions;

    public FunctionManagerPageViewModel PageOptions
    {
      get { return _pageOptions; }
      set
      {
        if (Equals(_pageOptions, value))
        {
          return;
        }

        _pageOptions = value;
        OnPropertyChanged(nameof(PageOptions));
      }
    }
    #endregion

    #region PageInputSignals

    private FunctionManagerPageViewModel _pageInputSignals;

    public FunctionManagerPageViewModel PageInputSignals
    {
      get { return _pageInputSignals; }
      set
      {
        if (Equals(_pageInputSignals, value))
        {
          return;
        }

        _pageInputSignals = value;
        OnPropertyChanged(nameof(PageInputSignals));
      }
    }
    #endregion

    #region PageCommandSignals

    private FunctionManagerPageViewModel _pageCommandSignals;

    public FunctionManagerPageViewModel PageCommandSignals
    {
      get { return _pageCommandSignals; }
      set
      {
        if (Equals(_pageCommandSignals, value))
        {
          return;
        }

        _pageCommandSignals = value;
        OnPropertyChanged(nameof(PageCommandSignals));
      }
    }
    #endregion

    #region PageOutputSignals

    private FunctionManagerPageViewModel _pageOutputSignals;

    public FunctionManagerPageViewModel PageOutputSignals
    {
      get { return _pageOutputSignals; }
      set
      {
        if (Equals(_pageOutputSignals, value))
        {
          return;
        }

        _pageOutputSignals = value;
        OnPropertyChanged(nameof(PageOutputSignals));
      }
    }
    #endregion

    #region PageFeedbackSignals

    private FunctionManagerPageViewModel _pageFeedbackSignals;

    public FunctionManagerPageViewModel PageFeedbackSignals
    {
      get { return _pageFeedbackSignals; }
      set
      {
        if (Equals(_pageFeedbackSignals, value))
        {
          return;
        }

        _pageFeedbackSignals = value;
        OnPropertyChanged(nameof(PageFeedbackSignals));
      }
    }
    #endregion

    #region PageLocalCalendar

    private FunctionManagerPageViewModel _pageLocalCalendar;

    public FunctionManagerPageViewModel PageLocalCalendar
    {
      get { return _pageLocalCalendar; }
      set
      {
        if (Equals(_pageLocalCalendar, value))
        {
          return;
        }

        _pageLocalCalendar = value;
        OnPropertyChanged(nameof(PageLocalCalendar));
      }
    }
    #endregion

    #endregion

    #region Links
    #region LinkPageCommands

    /// <summary>
    /// Each link page binds one local signal group of FxModel with its own filter. All of them hold
    /// hooks, so OnDisposePages must unbind them.
    /// </summary>
    private LinkPageViewModel _linkPageCommands;

    public LinkPageViewModel LinkPageCommands
    {
      get { return _linkPageCommands; }
      set
      {
        if (Equals(_linkPageCommands, value))
        {
          return;
        }

        _linkPageCommands = value;
        OnPropertyChanged(nameof(LinkPageCommands));
      }
    }
    #endregion

    #region LinkPageFeedbacks

    private LinkPageViewModel _linkPageFeedbacks;

    public LinkPageViewModel LinkPageFeedbacks
    {
      get { return _linkPageFeedbacks; }
      set
      {
        if (Equals(_linkPageFeedbacks, value))
        {
          return;
        }

        _linkPageFeedbacks = value;
        OnPropertyChanged(nameof(LinkPageFeedbacks));
      }
    }
    #endregion

    #region LinkPageInputs

    private LinkPageViewModel _linkPageInputs;

    public LinkPageViewModel LinkPageInputs
    {
      get { return _linkPageInputs; }
      set
      {
        if (Equals(_linkPageInputs, value))
        {
          return;
        }

        _linkPageInputs = value;
        OnPropertyChanged(nameof(LinkPageInputs));
      }
    }
    #endregion

    #region CalendarContent

    /// <summary>
    /// Calendar editor bound to FxModel.RtcLocal. It is saved, unbound and reloaded alongside the
    /// link pages.
    /// </summary>
    private LocalCalendarViewModel _localCalendarContent;

    public LocalCalendarViewModel CalendarContent
    {
      get { return _localCalendarContent; }
      set
      {
        if (Equals(_localCalendarContent, value))
        {
          return;
        }

        _localCalendarContent = value;
        OnPropertyChanged(nameof(CalendarContent));
      }
    }
    #endregion

    #region LinkPageOutputs

    private LinkPageViewModel _linkPageOutputs;

    public LinkPageViewModel LinkPageOutputs
    {
      get { return _linkPageOutputs; }
      set
      {
        if (Equals(_linkPageOutputs, value))
        {
          return;
        }

        _linkPageOutputs = value;
        OnPropertyChanged(nameof(LinkPageOutputs));
      }
    }
    #endregion
    #endregion

    /// <summary>
    /// A null iFun means a brand-new function, so a default model is created and NewCreated is set.
    /// Otherwise the stored function is converted to the typed model.
    /// </summary>
    public DctOutputAnalogViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
    {
      if (iFun != null)
      {
        FxModel = FunHelper.GetAsPredefinedTypedFunction<FnDctOutputAnalog>(iFun); // Load from IFunction
      }
      else
      {
        FxModel = new FnDctOutputAnalog(); // Default if None
        NewCreated = true;
      }

      // The base class works on the same instance, so base-level save and load act on this model.
      FxBaseModel = FxModel;
      ResolutionList = FENTATIA.Common.Resolution.GetMapResolution();
      DisableModeList = FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog.DctOutputAnalogEnum.GetMapDisableMode();
      InputModeList = FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum.GetMapInputMode();

      // The guard must stay up until LabelUnitSelector exists. LoadConfigFlag triggers setters
      // that call ResolutionModeChange, which dereferences LabelUnitSelector without a null check.
      _disableUpdate = true;
      UserNote = FxModel.UserNote.Content.Value;
      LoadConfigFlag();
      //----CONTENTS----
      Editor = new EditorViewModel(FxModel);
      // Built after LoadConfigFlag so it starts from the stored LabelUnit. ResolutionModeChange
      // later reads the label back from it.
      LabelUnitSelector = new LabelUnitSelectorContent(LabelUnit, this);
      LinkPageInputs = new LinkPageViewModel(FxModel.LocalInputs, LocalGroupHelper.GetFilterAnalogInput(), this, false, true);
      LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this, true, true);
      LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputDct(), this, false, true);
      LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);
      CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

      // Registers the four signal link pages with the base class. The calendar is not registered
      // here.
      AddToPageLinks(LinkPageInputs);
      AddToPageLinks(LinkPageCommands);
      AddToPageLinks(LinkPageOutputs);
      AddToPageLinks(LinkPageFeedbacks);
      //----Pages----
      PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
      // Every signal page pairs its user control and localized group title with the matching link
      // page. The options and calendar pages take no link page.
      PageInputSignals = new FunctionManagerPageViewModel(new InputUc(), GroupInput, LinkPageInputs, this);
      PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
      PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupAnalogOutput, LinkPageOutputs, this);
      PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
      PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);

      // The options tab is the one shown first.
      PageOptions.IsSelected = true;
      // The guard is released before the single full recompute. That recompute derives flags,
      // increment, captions, the real range and the value signal limits from the loaded settings.
      _disableUpdate = false;
      ResolutionModeChange();
      // Run last, after every page and link exists.
      PostLoad();
    }

    /// <summary>
    /// Copies the bound properties back into FxModel. The flags come from _configFlags as built by
    /// the last ResolutionModeChange, not from the two boolean properties directly.
    /// </summary>
    protected override void OnSaveViewModel()
    {
      FxModel.UserNote.Content.Value = UserNote;

      FxModel.Icon.Content.Value = IconSelected.Key;

      FxModel.Settings.Flags.Value = _configFlags;
      FxModel.Settings.LabelUnit.Value = LabelUnit;
      FxModel.Settings.Resolution.Value = Resolution;
      FxModel.Settings.InputMin.Value = InputMin;
      FxModel.Settings.InputMax.Value = InputMax;
      FxModel.Settings.DefaultForce.Value = DefaultForce;
      FxModel.Settings.DefaultInput.Value = DefaultInput;
      FxModel.Settings.InputMode.Value = InputMode;
      FxModel.Settings.DisableMode.Value = DisableMode;

      // Pages
      Editor?.Save();
      // Links
      LinkPageInputs?.Save(WriteByCommandOnly);
      LinkPageCommands?.Save(false);
      LinkPageOutputs?.Save(false);
      LinkPageFeedbacks?.Save(false);
      CalendarContent?.Save();
    }

    /// <summary>
    /// Options changed elsewhere are folded in by the same recompute used by the setters.
    /// </summary>
    protected override void OnUpdateOptions()
    {
      ResolutionModeChange();
    }

    // LINKINGS
    // Links Need Dispose as to release the hooks
    protected override void OnDisposePages()
    {
      LinkPageCommands?.Unbind();
      LinkPageFeedbacks?.Unbind();
      LinkPageInputs?.Unbind();
      CalendarContent?.Unbind();
      LinkPageOutputs?.Unbind();
    }

    // ICONS
    protected override void OnLoadIcons()
    {
      IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("ModbusOutputAnalog0", CustomIconHelper.GetIcon("ModbusOutputAnalog0")));
      IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
    }

    // SIGNALS
    protected override void OnLoadFunctionSignals()
    {
      SignalList.Clear();
      // Fixed Signals
      SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState, 0, null, false));
      AddSignalLinks(FxModel.SigState);

      SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigValue, 0, null, false));
      AddSignalLinks(FxModel.SigValue);

      SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigErrorWrite, 0, null, false));
      AddSignalLinks(FxModel.SigErrorWrite);

      SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigErrorInput, 0, null, false));
      AddSignalLinks(FxModel.SigErrorInput);
      // Fixed Custom Signals
      SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, GetStateList(), false));
      AddSignalLinks(FxModel.SigCustom1);
    }
    
    /// <summary>
    /// Only the custom row carries editable flags. If that row is missing from SignalList,
    /// CustomOptions keeps its previous value.
    /// </summary>
    protected override void OnSaveFunctionSignals()
    {
      var customFlags = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
      if (customFlags != null)
      {
        FxModel.CustomOptions.Content.Value = customFlags.GetFlags();
      }
    }

    #region Control Value
    #region Editor

    private EditorViewModel _editor;

    public EditorViewModel Editor
    {
      get { return _editor; }
      set
      {
        if (Equals(_editor, value))
        {
          return;
        }

        _editor = value;
        OnPropertyChanged(nameof(Editor));
      }
    }
    #endregion

    #region LabelUnitSelector

    private LabelUnitSelectorContent _labelUnitSelector;

    public LabelUnitSelectorContent LabelUnitSelector
    {
      get { return _labelUnitSelector; }
      set
      {
        if (Equals(_labelUnitSelector, value))
        {
          return;
        }

        _labelUnitSelector = value;
        OnPropertyChanged(nameof(LabelUnitSelector));
      }
    }
    #endregion

    #region VisivbilityInput

    /// <summary>
    /// Starts collapsed. ResolutionModeChange sets it to Visible unless WriteByCommandOnly is true.
    /// </summary>
    private Visibility _visibilityInput = Visibility.Collapsed;

    public Visibility VisivbilityInput
    {
      get { return _visibilityInput; }
      set
      {
        if (_visibilityInput == value)
        {
          return;
        }

        _visibilityInput = value;
        OnPropertyChanged(nameof(VisivbilityInput));
      }
    }

    /// <summary>
    /// Order matters here. A set Timed bit makes the WriteByCommandOnly setter force DisableMode to
    /// Disable, and the next statements then overwrite DisableMode with the stored value, so the
    /// stored mode wins on load. The guard keeps every setter here from recomputing.
    /// </summary>
    private void LoadConfigFlag()
    {
      var flags = (ConfigFlagsEnum)FxModel.Settings.Flags.Value;
      WriteByCommandOnly = flags.HasFlag(ConfigFlagsEnum.Timed);
      DisableSignalFeedback = flags.HasFlag(ConfigFlagsEnum.DisableSignalFeedback);

      DisableMode = FxModel.Settings.DisableMode.Value;
      LabelUnit = FxModel.Settings.LabelUnit.Value;
      Resolution = FxModel.Settings.Resolution.Value;
      InputMin = FxModel.Settings.InputMin.Value;
      InputMax = FxModel.Settings.InputMax.Value;
      DefaultInput = FxModel.Settings.DefaultInput.Value;
      DefaultForce = FxModel.Settings.DefaultForce.Value;
      InputMode = FxModel.Settings.InputMode.Value;

      // Fixed outer bounds for numeric entry, not derived from any setting.
      LimitMax = 999999999999999.0;
      LimitMin = -1000000000000000.0;

      // The captions come from the localization keys attached to the settings themselves, not from
      // the selected values.
      InputModeTxt = FxModel.Settings.InputMode.LocalizationKey.Localize();
      DisableModeTxt = FxModel.Settings.DisableMode.LocalizationKey.Localize();
    }

    private bool _writeByCommandOnly;

    /// <summary>
    /// Turning this on forces DisableMode to Disable, while turning it off leaves DisableMode as it
    /// is. Either way the flags and input visibility are recomputed.
    /// </summary>
    public bool WriteByCommandOnly
    {
      get => _writeByCommandOnly;
      set
      {
        if (_writeByCommandOnly != value)
        {
          _writeByCommandOnly = value;
          if (_writeByCommandOnly)
          {
            DisableMode = (int)DisableModeEnum.Disable;
          }

          OnPropertyChanged(nameof(WriteByCommandOnly));
          ResolutionModeChange();
        }
      }
    }

    private bool _disableSignalFeedback;

    /// <summary>
    /// Changes only the DisableSignalFeedback bit of _configFlags through the recompute.
    /// </summary>
    public bool DisableSignalFeedback
    {
      get => _disableSignalFeedback;
      set
      {
        if (_disableSignalFeedback != value)
        {
          _disableSignalFeedback = value;
          OnPropertyChanged(nameof(DisableSignalFeedback));
          ResolutionModeChange();
        }
      }
    }

    private string _labelUnit;

    /// <summary>
    /// ResolutionModeChange also assigns this from LabelUnitSelector while the guard is up, so that
    /// assignment only notifies and does not recurse.
    /// </summary>
    public string LabelUnit
    {
      get => _labelUnit;
      set
      {
        if (_labelUnit != value)
        {
          _labelUnit = value;
          OnPropertyChanged(nameof(LabelUnit));
          ResolutionModeChange();
        }
      }
    }

    /// <summary>
    /// Map of resolution values to display text, filled once in the constructor.
    /// </summary>
    private IDictionary<int, string> _resolutionList;

    public IDictionary<int, string> ResolutionList
    {
      get { return _resolutionList; }
      set
      {
        if (Equals(_resolutionList, value))
        {
          return;
        }

        _resolutionList = value;
        OnPropertyChanged(nameof(ResolutionList));
      }
    }

    private int _resolution;

    /// <summary>
    /// The value selects the number of decimals in ResolutionModeChange: 1, 2 and 3 give that many
    /// decimals, and anything else gives whole numbers.
    /// </summary>
    public int Resolution
    {
      get => _resolution;
      set
      {
        if (_resolution != value)
        {
          _resolution = value;
          OnPropertyChanged(nameof(Resolution));
          ResolutionModeChange();
        }
      }
    }

    private double _inputMax;

    /// <summary>
    /// Exact equality returns first. A different value is stored only if it differs by more than
    /// 1e-05, so going from 10 to 10.000001 leaves 10 unchanged with no notification.
    /// </summary>
    public double InputMax
    {
      get => _inputMax;
      set
      {
        if (_inputMax == value)
        {
          return;
        }

        if (Math.Abs(_inputMax - value) > 1e-05)
        {
          _inputMax = value;
          OnPropertyChanged(nameof(InputMax));
          ResolutionModeChange();
        }
      }
    }

    private double _inputMin;

    /// <summary>
    /// Same two-step change check as InputMax, with the same 1e-05 threshold.
    /// </summary>
    public double InputMin
    {
      get => _inputMin;
      set
      {
        if (_inputMin == value)
        {
          return;
        }

        if (Math.Abs(_inputMin - value) > 1e-05)
        {
          _inputMin = value;
          OnPropertyChanged(nameof(InputMin));
          ResolutionModeChange();
        }
      }
    }

    #region LimitMin

    private double _lMin;

    public double LimitMin
    {
      get { return _lMin; }
      set
      {
        if (_lMin == value)
        {
          return;
        }

        _lMin = value;
        OnPropertyChanged(nameof(LimitMin));
      }
    }
    #endregion

    #region LimitMax

    private double _lMax;

    public double LimitMax
    {
      get { return _lMax; }
      set
      {
        if (_lMax == value)
        {
          return;
        }

        _lMax = value;
        OnPropertyChanged(nameof(LimitMax));
      }
    }
    #endregion

    #region RealMin

    private double _rMin;

    /// <summary>
    /// The lower of InputMin and InputMax, set by ResolutionModeChange and used to clamp both
    /// defaults.
    /// </summary>
    public double RealMin
    {
      get { return _rMin; }
      set
      {
        if (_rMin == value)
        {
          return;
        }

        _rMin = value;
        OnPropertyChanged(nameof(RealMin));
      }
    }
    #endregion

    #region RealMax

    private double _rMax;

    /// <summary>
    /// The higher of InputMin and InputMax, set by ResolutionModeChange.
    /// </summary>
    public double RealMax
    {
      get { return _rMax; }
      set
      {
        if (_rMax == value)
        {
          return;
        }

        _rMax = value;
        OnPropertyChanged(nameof(RealMax));
      }
    }
    #endregion

    #region Increment

    private double _increment;

    /// <summary>
    /// Step size that matches the resolution, from 1 down to 0.001.
    /// </summary>
    public double Increment
    {
      get { return _increment; }
      set
      {
        if (_increment == value)
        {
          return;
        }

        _increment = value;
        OnPropertyChanged(nameof(Increment));
      }
    }
    #endregion

    #region InputMaxTxt

    private string _inputMaxTxt;

    /// <summary>
    /// Caption for the maximum field, with the unit label appended in parentheses when one exists.
    /// </summary>
    public string InputMaxTxt
    {
      get { return _inputMaxTxt; }
      set
      {
        if (string.Equals(_inputMaxTxt, value, StringComparison.Ordinal))
        {
          return;
        }

        _inputMaxTxt = value;
        OnPropertyChanged(nameof(InputMaxTxt));
      }
    }
    #endregion

    #region InputMinTxt

    private string _inputMinTxt;

    public string InputMinTxt
    {
      get { return _inputMinTxt; }
      set
      {
        if (string.Equals(_inputMinTxt, value, StringComparison.Ordinal))
        {
          return;
        }

        _inputMinTxt = value;
        OnPropertyChanged(nameof(InputMinTxt));
      }
    }
    #endregion

    private double _defaultInput;

    /// <summary>
    /// Does not trigger a recompute. It is only clamped into RealMin..RealMax the next time
    /// ResolutionModeChange runs.
    /// </summary>
    public double DefaultInput
    {
      get { return _defaultInput; }
      set
      {
        if (_defaultInput == value)
        {
          return;
        }
        _defaultInput = value;
        OnPropertyChanged(nameof(DefaultInput));
      }
    }

    private double _defaultForce;

    /// <summary>
    /// Like DefaultInput, it is kept inside the real range only by ResolutionModeChange.
    /// </summary>
    public double DefaultForce
    {
      get { return _defaultForce; }
      set
      {
        if (_defaultForce == value)
        {
          return;
        }

        _defaultForce = value;
        OnPropertyChanged(nameof(DefaultForce));
      }
    }

    #region DefaultInputTxt

    private string _defaultInputTxt;

    public string DefaultInputTxt
    {
      get { return _defaultInputTxt; }
      set
      {
        if (string.Equals(_defaultInputTxt, value, StringComparison.Ordinal))
        {
          return;
        }

        _defaultInputTxt = value;
        OnPropertyChanged(nameof(DefaultInputTxt));
      }
    }
    #endregion

    #region DefaultForceTxt

    private string _defaultForceTxt;

    public string DefaultForceTxt
    {
      get { return _defaultForceTxt; }
      set
      {
        if (string.Equals(_defaultForceTxt, value, StringComparison.Ordinal))
        {
          return;
        }

        _defaultForceTxt = value;
        OnPropertyChanged(nameof(DefaultForceTxt));
      }
    }
    #endregion

    #region InputModeList

    /// <summary>
    /// The choices come from the comparator function's input mode map.
    /// </summary>
    private IDictionary<int, string> _inputModeList;

    public IDictionary<int, string> InputModeList
    {
      get { return _inputModeList; }
      set
      {
        if (Equals(_inputModeList, value))
        {
          return;
        }

        _inputModeList = value;
        OnPropertyChanged(nameof(InputModeList));
      }
    }
    #endregion

    #region InputMode

    private int _inputMode;

    /// <summary>
    /// Stored as an int and saved unchanged. Changing it triggers no recompute.
    /// </summary>
    public int InputMode
    {
      get { return _inputMode; }
      set
      {
        if (_inputMode == value)
        {
          return;
        }

        _inputMode = value;
        OnPropertyChanged(nameof(InputMode));
      }
    }
    #endregion

    #region InputModeTxt

    private string _inputModeTxt;

    public string InputModeTxt
    {
      get { return _inputModeTxt; }
      set
      {
        if (string.Equals(_inputModeTxt, value, StringComparison.Ordinal))
        {
          return;
        }

        _inputModeTxt = value;
        OnPropertyChanged(nameof(InputModeTxt));
      }
    }
    #endregion

    #region DisableModeList

    private IDictionary<int, string> _disableModeList;

    public IDictionary<int, string> DisableModeList
    {
      get { return _disableModeList; }
      set
      {
        if (Equals(_disableModeList, value))
        {
          return;
        }

        _disableModeList = value;
        OnPropertyChanged(nameof(DisableModeList));
      }
    }
    #endregion

    #region DisableMode

    private int _disableMode;

    /// <summary>
    /// Also forced to Disable by the WriteByCommandOnly setter when that flag turns on.
    /// </summary>
    public int DisableMode
    {
      get { return _disableMode; }
      set
      {
        if (_disableMode == value)
        {
          return;
        }

        _disableMode = value;
        OnPropertyChanged(nameof(DisableMode));
      }
    }
    #endregion

    #region DisableModeTxt

    private string _disableModeTxt;

    public string DisableModeTxt
    {
      get { return _disableModeTxt; }
      set
      {
        if (string.Equals(_disableModeTxt, value, StringComparison.Ordinal))
        {
          return;
        }

        _disableModeTxt = value;
        OnPropertyChanged(nameof(DisableModeTxt));
      }
    }
    #endregion
    #endregion

    /// <summary>
    /// Public so OnUpdateOptions and the setters share one recompute path. The guard makes nested
    /// calls from the setters it writes return immediately.
    /// </summary>
    public void ResolutionModeChange()
    {
      if (_disableUpdate)
      {
        return;
      }

      _disableUpdate = true;

      // Rebuilt from zero each time, so clearing a checkbox removes its bit.
      int configFlags = 0;
      configFlags |= WriteByCommandOnly ? (int)ConfigFlagsEnum.Timed : 0;
      configFlags |= DisableSignalFeedback ? (int)ConfigFlagsEnum.DisableSignalFeedback : 0;
      _configFlags = configFlags;

      // Inputs are hidden when writing happens by command only.
      VisivbilityInput = WriteByCommandOnly ? Visibility.Collapsed : Visibility.Visible;
      LabelUnit = LabelUnitSelector.GetLabel();
      // Rounds both limits to the resolution's decimals. With Resolution 2, InputMax 12.3456
      // becomes 12.35 and Increment 0.01; with Resolution 0 or an unknown value, 7.6 becomes 8. A
      // rounding that moves a value by no more than 1e-05 is not stored by the setters.
      switch (Resolution)
      {
        default:
          Increment = 1d;
          InputMax = Math.Round(InputMax, 0);
          InputMin = Math.Round(InputMin, 0);
          break;
        case 1:
          Increment = 0.1d;
          InputMax = Math.Round(InputMax, 1);
          InputMin = Math.Round(InputMin, 1);
          break;
        case 2:
          Increment = 0.01d;
          InputMax = Math.Round(InputMax, 2);
          InputMin = Math.Round(InputMin, 2);
          break;
        case 3:
          Increment = 0.001d;
          InputMax = Math.Round(InputMax, 3);
          InputMin = Math.Round(InputMin, 3);
          break;
      }

      // With a unit such as V, each caption becomes its localized text followed by " (V)". Without
      // a unit, only the localized text is used.
      if (!string.IsNullOrEmpty(LabelUnit))
      {
        InputMaxTxt = $"{Parameters.InputMax.Localize()} ({LabelUnit})";
        InputMinTxt = $"{Parameters.InputMin.Localize()} ({LabelUnit})";

        DefaultInputTxt = $"{Parameters.DefaultInput.Localize()} ({_labelUnit})";
        DefaultForceTxt = $"{Parameters.DefaultForce.Localize()} ({_labelUnit})";
      }
      else
      {
        InputMaxTxt = Parameters.InputMax.Localize();
        InputMinTxt = Parameters.InputMin.Localize();

        DefaultInputTxt = Parameters.DefaultInput.Localize();
        DefaultForceTxt = Parameters.DefaultForce.Localize();
      }

      // Hands the current label, resolution and raw range to the model.
      FxModel.StoreDynamicSettings(LabelUnit, Resolution, InputMin, InputMax);

      // The real range is ordered no matter how the limits were entered. With InputMin 100 and
      // InputMax 0, RealMin is 0 and RealMax is 100, and a DefaultForce of 150 is clamped to 100.
      RealMin = InputMin < InputMax ? InputMin : InputMax;
      RealMax = InputMax > InputMin ? InputMax : InputMin;
      if (DefaultForce < RealMin)
      {
        DefaultForce = RealMin;
      }

      if (DefaultForce > RealMax)
      {
        DefaultForce = RealMax;
      }

      if (DefaultInput < RealMin)
      {
        DefaultInput = RealMin;
      }

      if (DefaultInput > RealMax)
      {
        DefaultInput = RealMax;
      }

      // The value signal gets the same label, resolution and ordered range, so its own editors
      // show matching limits.
      var p = FxModel.SigValue.GetSignalProperty();
      p.LabelUnit.Value = LabelUnit;
      p.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)Resolution;
      p.ValueMin.Value = InputMin < InputMax ? InputMin : InputMax;
      p.ValueMax.Value = InputMax > InputMin ? InputMax : InputMin;

      // Search signal in list
      var sigValueFn = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigValue.UId && o.RowParentId == FxModel.SigValue.UId);
      if (sigValueFn?.PanelEditorGlobal != null)
      {
        sigValueFn.PanelEditorGlobal.GetViewModel().Reload();
      }
      // The command links, the editor and the calendar reload after the model and signal hold the
      // new range.
      LinkPageCommands?.ReloadLimits();
      Editor?.Refresh();
      CalendarContent?.Reload();

      // Released last so that all the writes above happen without recursion.
      _disableUpdate = false;
    }
    #endregion
  }
}
