/*
 * Backs a WPF action panel that edits a smart-light command. It keeps a working command in CmdTemp
 * and exposes each editable field, choice list and section visibility as a bindable property. The
 * overridden lifecycle hooks from ActionBaseViewModel check that Cmd is an ActionSmartLight and
 * then pass this view model and the command to ActionPanelSmartLightHelper. LoadDynamicSettings
 * runs ahead of most of those calls, so CfgFlag and the five Tc combo limits match the function's
 * dynamic settings first. Most selector, flag and value setters rerun UpdateVisibility after
 * raising PropertyChanged, so the visible sections follow each edit. The visibility, list, text,
 * Arg and Tc combo setters only notify.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.FunctionManagers.Components.TcCombo;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum;
using BaseAction = FENTATIA.ObjectModel.OptionModels.Functions.Commands.BaseAction;
using FnConf = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelSmartLight;

/// <summary>
/// Change notification goes through the base class's OnPropertyChanged. Each setter compares before
/// it assigns, so writing the current value raises nothing. Where a setter reruns UpdateVisibility,
/// that call is skipped too.
/// </summary>
public class ActionPanelSmartLightViewModel : ActionBaseViewModel
{
    #region Enable
    /// <summary>
    /// Starts at the enum's default (zero) value and stays there until LoadDynamicSettings finds a
    /// DynamicSettingsSmartLight object to read WorkMode from.
    /// </summary>
    private CfgFlagEnum _cfgFlag;
    
    /// <summary>
    /// The work-mode flags. They are passed to IsModified and GetCommandText and are tested by Adj,
    /// so a change here can alter the modified check, the summary text and Adj.
    /// </summary>
    public CfgFlagEnum CfgFlag
    {
        get => _cfgFlag;
        set
        {
            if (_cfgFlag == value) 
                return;
            _cfgFlag = value;
            // Adj is computed from CfgFlag and has no backing field. Its change must be announced
            // here, or anything bound to Adj would keep showing the old value.
            OnPropertyChanged(nameof(Adj));
            OnPropertyChanged(nameof(CfgFlag));
        }
    }
    #endregion

    #region Command
    /// <summary>
    /// Working command that the helper methods receive and that IsModified compares with the bound
    /// Cmd. It has no initializer, so it is null until something assigns it.
    /// </summary>
    private ActionSmartLight _cmdTemp;

    /// <summary>
    /// The guard uses object.Equals, so assigning the same instance again raises nothing. Other
    /// effects depend on how ActionSmartLight defines equality.
    /// </summary>
    public ActionSmartLight CmdTemp
    {
        get => _cmdTemp;
        set
        {
            if (Equals(_cmdTemp, value)) 
                return;
            _cmdTemp = value;
            OnPropertyChanged(nameof(CmdTemp));
        }
    }

    /// <summary>
    /// Runs when the panel is attached to a command. If Cmd is not an ActionSmartLight, including
    /// when it is null, the method returns and the panel keeps its current state.
    /// </summary>
    protected override void OnBind()
    {
        if (Cmd is not ActionSmartLight cmd)
            return;
        // Copy receives CmdTemp and the bound command before any settings or fields are loaded.
        // OnGetModified later compares these same two objects.
        ActionSmartLight.Copy(CmdTemp, cmd);
        // Settings are loaded before InitFromCmd. This way CfgFlag and the TcS1–TcS5 limits are
        // already current when the helper reads cmd into this view model.
        this.LoadDynamicSettings();

        ActionPanelSmartLightHelper.InitFromCmd(cmd, this);
    }

    /// <summary>
    /// Reads the work mode and Tc range from the function's dynamic settings. If GetDynamicSettings
    /// returns null or another settings type, the pattern match fails and CfgFlag and all five
    /// limits stay as they were.
    /// </summary>
    private void LoadDynamicSettings()
    {
        if (Fn.GetDynamicSettings() is not DynamicSettingsSmartLight dynamicSettingsSmartLight)
            return;
        
        // WorkMode is cast straight to CfgFlagEnum. Assigning through the property notifies
        // CfgFlag and Adj only when the resulting flags differ from the current ones.
        CfgFlag = (CfgFlagEnum)dynamicSettingsSmartLight.WorkMode;
        // All five Tc combos get the same TcMin/TcMax pair. Each TcS property must already hold a
        // combo when this runs, because RefreshLimit is called on it without a null test.
        this.TcS1.RefreshLimit(dynamicSettingsSmartLight.TcMin, dynamicSettingsSmartLight.TcMax);
        this.TcS2.RefreshLimit(dynamicSettingsSmartLight.TcMin, dynamicSettingsSmartLight.TcMax);
        this.TcS3.RefreshLimit(dynamicSettingsSmartLight.TcMin, dynamicSettingsSmartLight.TcMax);
        this.TcS4.RefreshLimit(dynamicSettingsSmartLight.TcMin, dynamicSettingsSmartLight.TcMax);
        this.TcS5.RefreshLimit(dynamicSettingsSmartLight.TcMin, dynamicSettingsSmartLight.TcMax);
    }
    /// <summary>
    /// Rereads the dynamic settings and then recomputes visibilities. It does not call InitFromCmd,
    /// so values loaded from the command are not re-read here.
    /// </summary>
    protected override void OnRefresh()
    {
        // Loading first means UpdateVisibility sees the work mode and limits from the current
        // settings.
        this.LoadDynamicSettings();
        ActionPanelSmartLightHelper.UpdateVisibility(this);
    }
    /// <summary>
    /// Follows the same steps as OnBind without the Copy call. CmdTemp keeps whatever it holds
    /// while InitFromCmd runs again on the bound command.
    /// </summary>
    protected override void OnReload()
    {
        if (Cmd is not ActionSmartLight cmd)
            return;
        
        this.LoadDynamicSettings();

        ActionPanelSmartLightHelper.InitFromCmd(cmd, this);
    }
    /// <summary>
    /// If Cmd is missing or is not a smart-light command, the panel reports itself as modified by
    /// returning true.
    /// </summary>
    protected override bool OnGetModified()
    {
        if (Cmd is not ActionSmartLight cmd)
            return true;

        // UpdateTempCmd is called with the panel first, so whatever the helper writes into CmdTemp
        // from the current field values is in place before the comparison.
        ActionPanelSmartLightHelper.UpdateTempCmd(this);

        // CfgFlag is the third argument, so the result depends on the current work mode as well as
        // on the two commands.
        return ActionSmartLight.IsModified(CmdTemp, cmd, CfgFlag);
    }
    /// <summary>
    /// With a null or non-smart-light Cmd, the existing Cmd is returned unchanged and the helper is
    /// not called. Otherwise the returned command comes entirely from SaveAndGetCommand.
    /// </summary>
    protected override BaseAction? OnSaveAndGetCommand() => Cmd is not ActionSmartLight cmd 
        ? Cmd 
        : ActionPanelSmartLightHelper.SaveAndGetCommand(this, cmd);
    
    /// <summary>
    /// Builds the one-line summary shown for the panel. The order matters. Settings load first so
    /// the CfgFlag handed to GetCommandText is current. ReloadValues then runs with CmdTemp before
    /// the text is produced from that same object.
    /// </summary>
    protected override void OnRefreshText()
    {
        this.LoadDynamicSettings();
        ActionPanelSmartLightHelper.ReloadValues(this, CmdTemp);
        // CfgFlag is passed as its underlying int. The text is generated from CmdTemp, not from
        // the bound Cmd, so it reflects the working command.
        PanelVm.ActionTxt = FnConf.GetCommandText(CmdTemp, (int)CfgFlag);
    }

    /// <summary>
    /// Copies only when the other panel's view model is also a smart-light one; any other type is
    /// ignored. The source is that panel's CmdTemp, not its bound command. Unlike reload and paste,
    /// this path does not reload dynamic settings first.
    /// </summary>
    protected override void OnCopyFrom(ActionPanelViewModel ap)
    {
        if (ap.ActionPanel.Vm is ActionPanelSmartLightViewModel vm)
            ActionPanelSmartLightHelper.InitFromCmd(vm.CmdTemp, this);
    }
    
    /// <summary>
    /// A pasted command of any other action type is dropped without effect. A smart-light command
    /// goes through the same settings-then-InitFromCmd order as OnReload.
    /// </summary>
    protected override void OnPasteCommand(ObjectModel.OptionModels.Functions.Commands.BaseAction cmd)
    {
        if (cmd is not ActionSmartLight actionSmartLight)
            return;

        this.LoadDynamicSettings();

        ActionPanelSmartLightHelper.InitFromCmd(actionSmartLight, this);
    }

    #endregion

    #region Global

    /// <summary>
    /// Step size for level arguments. It is a plain notifying property and does not trigger a
    /// visibility update.
    /// </summary>
    private int _argLevelInc;
    public int ArgLevelInc
    {
        get => _argLevelInc;
        set
        {
            if (_argLevelInc == value) 
                return;
            _argLevelInc = value;
            OnPropertyChanged(nameof(ArgLevelInc));
        }
    }

    /// <summary>
    /// Upper bound for level arguments. Bindings that need the negative bound use ArgLevelMaxNeg
    /// instead.
    /// </summary>
    private int _argLevelMax;
    public int ArgLevelMax
    {
        get => _argLevelMax;
        set
        {
            if (_argLevelMax == value) 
                return;
            _argLevelMax = value;
            // ArgLevelMaxNeg is computed and has no field, so it is announced alongside
            // ArgLevelMax on each change.
            OnPropertyChanged(nameof(ArgLevelMaxNeg));
            OnPropertyChanged(nameof(ArgLevelMax));
        }
    }

    /// <summary>
    /// Recomputed on every read. For example, ArgLevelMax = 100 gives ArgLevelMaxNeg = -100, and
    /// ArgLevelMax = 0 gives 0.
    /// </summary>
    public int ArgLevelMaxNeg => -ArgLevelMax;

    /// <summary>
    /// Lower bound for level arguments. Unlike ArgLevelMax, it has no negated companion.
    /// </summary>
    private int _argLevelMin;
    public int ArgLevelMin
    {
        get => _argLevelMin;
        set
        {
            if (_argLevelMin == value) 
                return;
            _argLevelMin = value;
            OnPropertyChanged(nameof(ArgLevelMin));
        }
    }
    
    /// <summary>
    /// Step size for lux arguments. It is a plain notifying property like ArgLevelInc.
    /// </summary>
    private int _argLuxInc;
    public int ArgLuxInc
    {
        get => _argLuxInc;
        set
        {
            if (_argLuxInc == value) 
                return;
            _argLuxInc = value;
            OnPropertyChanged(nameof(ArgLuxInc));
        }
    }
    
    /// <summary>
    /// Upper bound for lux arguments. Its negation is exposed as ArgLuxMaxNeg.
    /// </summary>
    private int _argLuxMax;
    public int ArgLuxMax
    {
        get => _argLuxMax;
        set
        {
            if (_argLuxMax == value) 
                return;
            _argLuxMax = value;
            // Announced here because ArgLuxMaxNeg depends only on ArgLuxMax and has no setter of
            // its own.
            OnPropertyChanged(nameof(ArgLuxMaxNeg));
            OnPropertyChanged(nameof(ArgLuxMax));
        }
    }

    /// <summary>
    /// Recomputed on every read. For example, ArgLuxMax = 500 gives -500.
    /// </summary>
    public int ArgLuxMaxNeg => -ArgLuxMax;
    
    /// <summary>
    /// Lower bound for lux arguments. It has no negated companion.
    /// </summary>
    private int _argLuxMin;
    public int ArgLuxMin
    {
        get => _argLuxMin;
        set
        {
            if (_argLuxMin == value) 
                return;
            _argLuxMin = value;
            OnPropertyChanged(nameof(ArgLuxMin));
        }
    }
    
    /// <summary>
    /// Unlike the section visibilities below, this field has no initializer. It therefore starts at
    /// default(Visibility), which is Visible.
    /// </summary>
    private Visibility _cmdVisibility;
    public Visibility CmdVisibility 
    {
        get => _cmdVisibility;
        set
        {
            if (_cmdVisibility == value) 
                return;
            _cmdVisibility = value;
            OnPropertyChanged(nameof(CmdVisibility));
        }
    }
    #endregion

    #region Visibility
    /// <summary>
    /// Every section visibility in this region starts Collapsed and changes only through its
    /// setter. None of these setters call UpdateVisibility, so the helper can assign them without
    /// re-entering itself.
    /// </summary>
    private Visibility _actionSceneVisibility = Visibility.Collapsed;
    public Visibility ActionSceneVisibility
    {
        get => _actionSceneVisibility;
        set
        {
            if (_actionSceneVisibility == value) 
                return;
            _actionSceneVisibility = value;
            OnPropertyChanged(nameof(ActionSceneVisibility));
        }
    }
    
    /// <summary>
    /// Collapsed until assigned, like the other sections. The equality guard means repeated
    /// visibility passes only notify the bindings whose value actually changed.
    /// </summary>
    private Visibility _actionDeltaLevelVisibility = Visibility.Collapsed;
    public Visibility ActionDeltaLevelVisibility
    {
        get => _actionDeltaLevelVisibility;
        set
        {
            if (_actionDeltaLevelVisibility == value) 
                return;
            _actionDeltaLevelVisibility = value;
            OnPropertyChanged(nameof(ActionDeltaLevelVisibility));
        }
    }
    
    private Visibility _actionDeltaLuxVisibility = Visibility.Collapsed;
    public Visibility ActionDeltaLuxVisibility
    {
        get => _actionDeltaLuxVisibility;
        set
        {
            if (_actionDeltaLuxVisibility == value) 
                return;
            _actionDeltaLuxVisibility = value;
            OnPropertyChanged(nameof(ActionDeltaLuxVisibility));
        }
    }
    
    private Visibility _actionDeltaTcVisibility = Visibility.Collapsed;
    public Visibility ActionDeltaTcVisibility
    {
        get => _actionDeltaTcVisibility;
        set
        {
            if (_actionDeltaTcVisibility == value) 
                return;
            _actionDeltaTcVisibility = value;
            OnPropertyChanged(nameof(ActionDeltaTcVisibility));
        }
    }
    
    private Visibility _actionReloadEsVisibility = Visibility.Collapsed;
    public Visibility ActionReloadEsVisibility
    {
        get => _actionReloadEsVisibility;
        set
        {
            if (_actionReloadEsVisibility == value) 
                return;
            _actionReloadEsVisibility = value;
            OnPropertyChanged(nameof(ActionReloadEsVisibility));
        }
    }

    /// <summary>
    /// Starts Collapsed. It changes only when a caller assigns a new Visibility value.
    /// </summary>
    private Visibility _setLevelVisibility = Visibility.Collapsed;
    public Visibility SetLevelVisibility
    {
        get => _setLevelVisibility;
        set
        {
            if (_setLevelVisibility == value) 
                return;
            _setLevelVisibility = value;
            OnPropertyChanged(nameof(SetLevelVisibility));
        }
    }

    private Visibility _setLuxVisibility = Visibility.Collapsed;
    public Visibility SetLuxVisibility
    {
        get => _setLuxVisibility;
        set
        {
            if (_setLuxVisibility == value) 
                return;
            _setLuxVisibility = value;
            OnPropertyChanged(nameof(SetLuxVisibility));
        }
    }
    
    private Visibility _setTcVisibility = Visibility.Collapsed;
    public Visibility SetTcVisibility
    {
        get => _setTcVisibility;
        set
        {
            if (_setTcVisibility == value) 
                return;
            _setTcVisibility = value;
            OnPropertyChanged(nameof(SetTcVisibility));
        }
    }

    /// <summary>
    /// Starts Collapsed. The setter raises PropertyChanged only for a different value.
    /// </summary>
    private Visibility _modeVisibility = Visibility.Collapsed;
    public Visibility ModeVisibility
    {
        get => _modeVisibility;
        set
        {
            if (_modeVisibility == value) 
                return;
            _modeVisibility = value;
            OnPropertyChanged(nameof(ModeVisibility));
        }
    }
    
    private Visibility _modeCtrlVisibility = Visibility.Collapsed;
    public Visibility ModeCtrlVisibility
    {
        get => _modeCtrlVisibility;
        set
        {
            if (_modeCtrlVisibility == value) 
                return;
            _modeCtrlVisibility = value;
            OnPropertyChanged(nameof(ModeCtrlVisibility));
        }
    }
    
    private Visibility _modeTcVisibility = Visibility.Collapsed;
    public Visibility ModeTcVisibility
    {
        get => _modeTcVisibility;
        set
        {
            if (_modeTcVisibility == value) 
                return;
            _modeTcVisibility = value;
            OnPropertyChanged(nameof(ModeTcVisibility));
        }
    }

    /// <summary>
    /// Starts Collapsed. No property in this class writes it apart from its own setter.
    /// </summary>
    private Visibility _disableFlagVisibility = Visibility.Collapsed;
    public Visibility DisableFlagVisibility
    {
        get => _disableFlagVisibility;
        set
        {
            if (_disableFlagVisibility == value) 
                return;
            _disableFlagVisibility = value;
            OnPropertyChanged(nameof(DisableFlagVisibility));
        }
    }
    
    private Visibility _esVisibility = Visibility.Collapsed;
    public Visibility EsVisibility
    {
        get => _esVisibility;
        set
        {
            if (_esVisibility == value) 
                return;
            _esVisibility = value;
            OnPropertyChanged(nameof(EsVisibility));
        }
    }
    
    /// <summary>
    /// Starts Collapsed. Its setter does not trigger a visibility pass, so assigning it from
    /// UpdateVisibility cannot loop.
    /// </summary>
    private Visibility _occupancyVisibility = Visibility.Collapsed;
    public Visibility OccupancyVisibility
    {
        get => _occupancyVisibility;
        set
        {
            if (_occupancyVisibility == value) 
                return;
            _occupancyVisibility = value;
            OnPropertyChanged(nameof(OccupancyVisibility));
        }
    }
    
    private Visibility _outdoorLightVisibility = Visibility.Collapsed;
    public Visibility OutdoorLightVisibility
    {
        get => _outdoorLightVisibility;
        set
        {
            if (_outdoorLightVisibility == value) 
                return;
            _outdoorLightVisibility = value;
            OnPropertyChanged(nameof(OutdoorLightVisibility));
        }
    }

    private Visibility _roomLightVisibility = Visibility.Collapsed;
    public Visibility RoomLightVisibility
    {
        get => _roomLightVisibility;
        set
        {
            if (_roomLightVisibility == value) 
                return;
            _roomLightVisibility = value;
            OnPropertyChanged(nameof(RoomLightVisibility));
        }
    }

    private Visibility _corridorLightVisibility = Visibility.Collapsed;
    public Visibility CorridorLightVisibility
    {
        get => _corridorLightVisibility;
        set
        {
            if (_corridorLightVisibility == value) 
                return;
            _corridorLightVisibility = value;
            OnPropertyChanged(nameof(CorridorLightVisibility));
        }
    }
    
    private Visibility _sequenceAVisibility = Visibility.Collapsed;
    public Visibility SequenceAVisibility
    {
        get => _sequenceAVisibility;
        set
        {
            if (_sequenceAVisibility == value) 
                return;
            _sequenceAVisibility = value;
            OnPropertyChanged(nameof(SequenceAVisibility));
        }
    }

    private Visibility _sequenceBVisibility = Visibility.Collapsed;
    public Visibility SequenceBVisibility
    {
        get => _sequenceBVisibility;
        set
        {
            if (_sequenceBVisibility == value) 
                return;
            _sequenceBVisibility = value;
            OnPropertyChanged(nameof(SequenceBVisibility));
        }
    }
    
    /// <summary>
    /// Starts Collapsed. It is independent of Adj: nothing in this class derives one from the
    /// other.
    /// </summary>
    private Visibility _adjustmentVisibility = Visibility.Collapsed;
    public Visibility AdjustmentVisibility
    {
        get => _adjustmentVisibility;
        set
        {
            if (_adjustmentVisibility == value) 
                return;
            _adjustmentVisibility = value;
            OnPropertyChanged(nameof(AdjustmentVisibility));
        }
    }
    
    /// <summary>
    /// Starts Collapsed. Its setter only notifies; AdjMode changes do not recompute it here.
    /// </summary>
    private Visibility _adjustmentModeVisibility = Visibility.Collapsed;
    public Visibility AdjustmentModeVisibility
    {
        get => _adjustmentModeVisibility;
        set
        {
            if (_adjustmentModeVisibility == value) 
                return;
            _adjustmentModeVisibility = value;
            OnPropertyChanged(nameof(AdjustmentModeVisibility));
        }
    }
    #endregion

    #region ActionCanged - UpdateVisibility

    /// <summary>
    /// Backing fields for the panel's selectors and per-slot values. They start at 0 or false and
    /// are written only through the properties below, which rerun UpdateVisibility on each distinct
    /// change.
    /// </summary>
    private int _actionBasic;
    private int _actionScene;
    private int _actionDeltaLevel;
    private int _actionDeltaLux;
    private int _actionDeltaTc;
    private bool _actionReloadEs;
    private int _actionModeCtrl;
    private int _actionModeTc;
    private int _actionDigital;
    private int _actionDisable;
    private bool _disableFlagDigital;
    private bool _disableFlagCalendar;
    private bool _disableFlagEs;
    private bool _disableFlagOccupancy;
    private bool _disableFlagOutdoorLight;
    private bool _disableFlagRoomLight;
    private bool _disableFlagCorridorLight;
    private bool _disableFlagSequenceA;
    private bool _disableFlagSequenceB;
    private bool _enableSetS1Level;
    private int _levelS1;
    private bool _enableSetS2Level;
    private int _levelS2;
    private bool _enableSetS3Level;
    private int _levelS3;
    private bool _enableSetS4Level;
    private int _levelS4;
    private bool _enableSetS5Level;
    private int _levelS5;
    private bool _enableSetS1Lux;
    private int _luxS1;
    private bool _enableSetS2Lux;
    private int _luxS2;
    private bool _enableSetS3Lux;
    private int _luxS3;
    private bool _enableSetS4Lux;
    private int _luxS4;
    private bool _enableSetS5Lux;
    private int _luxS5;
    /// <summary>
    /// The five combo fields are declared non-nullable while their properties are nullable. Each
    /// holds null until its property is assigned.
    /// </summary>
    private TcComboViewModel _tcS1;
    private TcComboViewModel _tcS2;
    private TcComboViewModel _tcS3;
    private TcComboViewModel _tcS4;
    private TcComboViewModel _tcS5;
    private bool _enableSetS1Tc;
    private bool _enableSetS2Tc;
    private bool _enableSetS3Tc;
    private bool _enableSetS4Tc;
    private bool _enableSetS5Tc;
    /// <summary>
    /// Seven Enable/Sel pairs follow. Each pair is a bool switch with an int choice, and every one
    /// of the fourteen reruns UpdateVisibility when set.
    /// </summary>
    private bool _statusLightEnable;
    private bool _statusDigitalEnable;
    private bool _statusOccupancyEnable;
    private bool _statusOutdoorLightEnable;
    private bool _statusRoomLightEnable;
    private bool _statusCorridorLightEnable;
    private bool _statusModeConstantEnable;
    private int _statusLightSel;
    private int _statusDigitalSel;
    private int _statusOccupancySel;
    private int _statusOutdoorLightSel;
    private int _statusRoomLightSel;
    private int _statusCorridorLightSel;
    private int _statusModeConstantSel;

    /// <summary>
    /// Choice lists map int keys to display strings. The keys are ints, the same type as the
    /// selector properties.
    /// </summary>
    private IDictionary<int, string>? _actionBasicList;

    /// <summary>
    /// The guard uses object.Equals. For a Dictionary&lt;int,string&gt; that means reference
    /// identity, so a new dictionary with identical contents still raises PropertyChanged.
    /// </summary>
    public IDictionary<int, string>? ActionBasicList
    {
        get => _actionBasicList;
        set
        {
            if (Equals(_actionBasicList, value)) 
                return;
            _actionBasicList = value;
            OnPropertyChanged(nameof(ActionBasicList));
        }
    }

    /// <summary>
    /// Same int-keyed pattern. Replacing the list does not rerun UpdateVisibility.
    /// </summary>
    private IDictionary<int, string>? _actionSceneList;

    public IDictionary<int, string>? ActionSceneList
    {
        get => _actionSceneList;
        set
        {
            if (Equals(_actionSceneList, value)) 
                return;
            _actionSceneList = value;
            OnPropertyChanged(nameof(ActionSceneList));
        }
    }

    /// <summary>
    /// Int-keyed list. Assigning it only notifies and does not reset the related selector.
    /// </summary>
    private IDictionary<int, string>? _actionModeCtrlList;

    public IDictionary<int, string>? ActionModeCtrlList
    {
        get => _actionModeCtrlList;
        set
        {
            if (Equals(_actionModeCtrlList, value)) 
                return;
            _actionModeCtrlList = value;
            OnPropertyChanged(nameof(ActionModeCtrlList));
        }
    }

    /// <summary>
    /// Int-keyed list. It notifies on a new reference only.
    /// </summary>
    private IDictionary<int, string>? _actionModeTcList;

    public IDictionary<int, string>? ActionModeTcList
    {
        get => _actionModeTcList;
        set
        {
            if (Equals(_actionModeTcList, value)) 
                return;
            _actionModeTcList = value;
            OnPropertyChanged(nameof(ActionModeTcList));
        }
    }

    /// <summary>
    /// Int-keyed list. It notifies on a new reference only.
    /// </summary>
    private IDictionary<int, string>? _actionDigitalList;

    public IDictionary<int, string>? ActionDigitalList
    {
        get => _actionDigitalList;
        set
        {
            if (Equals(_actionDigitalList, value)) 
                return;
            _actionDigitalList = value;
            OnPropertyChanged(nameof(ActionDigitalList));
        }
    }

    /// <summary>
    /// Int-keyed list. It notifies on a new reference only.
    /// </summary>
    private IDictionary<int, string>? _actionDisableList;

    public IDictionary<int, string>? ActionDisableList
    {
        get => _actionDisableList;
        set
        {
            if (Equals(_actionDisableList, value)) 
                return;
            _actionDisableList = value;
            OnPropertyChanged(nameof(ActionDisableList));
        }
    }
    
    /// <summary>
    /// Int-keyed list. It notifies on a new reference only and starts null.
    /// </summary>
    private IDictionary<int, string>? _choiceList;

    public IDictionary<int, string>? ChoiceList
    {
        get => _choiceList;
        set
        {
            if (Equals(_choiceList, value)) 
                return;
            _choiceList = value;
            OnPropertyChanged(nameof(ChoiceList));
        }
    }
    
    /// <summary>
    /// Int-keyed list. It notifies on a new reference only and does not trigger UpdateVisibility.
    /// </summary>
    private IDictionary<int, string>? _adjTargetList;

    public IDictionary<int, string>? AdjTargetList
    {
        get => _adjTargetList;
        set
        {
            if (Equals(_adjTargetList, value)) 
                return;
            _adjTargetList = value;
            OnPropertyChanged(nameof(AdjTargetList));
        }
    }
    
    /// <summary>
    /// Int-keyed list. It starts null and notifies on a new reference only.
    /// </summary>
    private IDictionary<int, string>? _adjModeList;

    public IDictionary<int, string>? AdjModeList
    {
        get => _adjModeList;
        set
        {
            if (Equals(_adjModeList, value)) 
                return;
            _adjModeList = value;
            OnPropertyChanged(nameof(AdjModeList));
        }
    }

    /// <summary>
    /// Pattern shared by the int and bool properties from here through AdjTarget. The field is
    /// written and PropertyChanged is raised before UpdateVisibility runs, so the helper reads the
    /// new value. Writing an equal value skips both steps.
    /// </summary>
    public int ActionBasic
    {
        get => this._actionBasic;
        set
        {
            if (this._actionBasic != value)
            {
                this._actionBasic = value;
                OnPropertyChanged(nameof(ActionBasic));
                // Runs once per distinct change. Setting five selectors one after another triggers
                // five visibility passes.
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// Same notify-then-recompute pattern as ActionBasic.
    /// </summary>
    public int ActionScene
    {
        get => this._actionScene;
        set
        {
            if (this._actionScene != value)
            {
                this._actionScene = value;
                OnPropertyChanged(nameof(ActionScene));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Same pattern. A change here reruns the visibility pass.
    /// </summary>
    public int ActionDeltaLevel
    {
        get => this._actionDeltaLevel;
        set
        {
            if (this._actionDeltaLevel != value)
            {
                this._actionDeltaLevel = value;
                OnPropertyChanged(nameof(ActionDeltaLevel));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Same pattern. A change here reruns the visibility pass.
    /// </summary>
    public int ActionDeltaLux
    {
        get => this._actionDeltaLux;
        set
        {
            if (this._actionDeltaLux != value)
            {
                this._actionDeltaLux = value;
                OnPropertyChanged(nameof(ActionDeltaLux));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Same pattern. A change here reruns the visibility pass.
    /// </summary>
    public int ActionDeltaTc
    {
        get => this._actionDeltaTc;
        set
        {
            if (this._actionDeltaTc != value)
            {
                this._actionDeltaTc = value;
                OnPropertyChanged(nameof(ActionDeltaTc));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    
    /// <summary>
    /// Bool variant of the same pattern. Only a flip between true and false triggers the visibility
    /// pass.
    /// </summary>
    public bool ActionReloadEs
    {
        get => this._actionReloadEs;
        set
        {
            if (this._actionReloadEs != value)
            {
                this._actionReloadEs = value;
                OnPropertyChanged(nameof(ActionReloadEs));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Same pattern. A change here reruns the visibility pass.
    /// </summary>
    public int ActionModeCtrl
    {
        get => this._actionModeCtrl;
        set
        {
            if (this._actionModeCtrl != value)
            {
                this._actionModeCtrl = value;
                OnPropertyChanged(nameof(ActionModeCtrl));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Same pattern. A change here reruns the visibility pass.
    /// </summary>
    public int ActionModeTc
    {
        get => this._actionModeTc;
        set
        {
            if (this._actionModeTc != value)
            {
                this._actionModeTc = value;
                OnPropertyChanged(nameof(ActionModeTc));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Same pattern. A change here reruns the visibility pass.
    /// </summary>
    public int ActionDigital
    {
        get => this._actionDigital;
        set
        {
            if (this._actionDigital != value)
            {
                this._actionDigital = value;
                OnPropertyChanged(nameof(ActionDigital));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Same pattern. A change here reruns the visibility pass.
    /// </summary>
    public int ActionDisable
    {
        get => this._actionDisable;
        set
        {
            if (this._actionDisable != value)
            {
                this._actionDisable = value;
                OnPropertyChanged(nameof(ActionDisable));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// Start of nine DisableFlag booleans. Each flip reruns UpdateVisibility just like the int
    /// selectors.
    /// </summary>
    public bool DisableFlagDigital
    {
        get => this._disableFlagDigital;
        set
        {
            if (this._disableFlagDigital != value)
            {
                this._disableFlagDigital = value;
                OnPropertyChanged(nameof(DisableFlagDigital));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// Same bool pattern. Only an actual flip notifies and recomputes.
    /// </summary>
    public bool DisableFlagCalendar
    {
        get => this._disableFlagCalendar;
        set
        {
            if (this._disableFlagCalendar != value)
            {
                this._disableFlagCalendar = value;
                OnPropertyChanged(nameof(DisableFlagCalendar));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// Same bool pattern. Only an actual flip notifies and recomputes.
    /// </summary>
    public bool DisableFlagEs
    {
        get => this._disableFlagEs;
        set
        {
            if (this._disableFlagEs != value)
            {
                this._disableFlagEs = value;
                OnPropertyChanged(nameof(DisableFlagEs));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// Same bool pattern. Only an actual flip notifies and recomputes.
    /// </summary>
    public bool DisableFlagOccupancy
    {
        get => this._disableFlagOccupancy;
        set
        {
            if (this._disableFlagOccupancy != value)
            {
                this._disableFlagOccupancy = value;
                OnPropertyChanged(nameof(DisableFlagOccupancy));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    public bool DisableFlagOutdoorLight
    {
        get => this._disableFlagOutdoorLight;
        set
        {
            if (this._disableFlagOutdoorLight != value)
            {
                this._disableFlagOutdoorLight = value;
                OnPropertyChanged(nameof(DisableFlagOutdoorLight));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    public bool DisableFlagRoomLight
    {
        get => this._disableFlagRoomLight;
        set
        {
            if (this._disableFlagRoomLight != value)
            {
                this._disableFlagRoomLight = value;
                OnPropertyChanged(nameof(DisableFlagRoomLight));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    public bool DisableFlagCorridorLight
    {
        get => this._disableFlagCorridorLight;
        set
        {
            if (this._disableFlagCorridorLight != value)
            {
                this._disableFlagCorridorLight = value;
                OnPropertyChanged(nameof(DisableFlagCorridorLight));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    public bool DisableFlagSequenceA
    {
        get => this._disableFlagSequenceA;
        set
        {
            if (this._disableFlagSequenceA != value)
            {
                this._disableFlagSequenceA = value;
                OnPropertyChanged(nameof(DisableFlagSequenceA));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// Last of the nine DisableFlag booleans. It follows the same bool pattern.
    /// </summary>
    public bool DisableFlagSequenceB
    {
        get => this._disableFlagSequenceB;
        set
        {
            if (this._disableFlagSequenceB != value)
            {
                this._disableFlagSequenceB = value;
                OnPropertyChanged(nameof(DisableFlagSequenceB));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Level slots come as Enable/value pairs for S1 to S5. Both halves of each pair rerun
    /// UpdateVisibility.
    /// </summary>
    public bool EnableSetS1Level
    {
        get => this._enableSetS1Level;
        set
        {
            if (this._enableSetS1Level != value)
            {
                this._enableSetS1Level = value;
                OnPropertyChanged(nameof(EnableSetS1Level));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// The numeric value also triggers a visibility pass, so each distinct value typed or stepped
    /// in reruns UpdateVisibility.
    /// </summary>
    public int LevelS1
    {
        get => this._levelS1;
        set
        {
            if (this._levelS1 != value)
            {
                this._levelS1 = value;
                OnPropertyChanged(nameof(LevelS1));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Same as the S1 pair. The bool flip reruns the visibility pass.
    /// </summary>
    public bool EnableSetS2Level
    {
        get => this._enableSetS2Level;
        set
        {
            if (this._enableSetS2Level != value)
            {
                this._enableSetS2Level = value;
                OnPropertyChanged(nameof(EnableSetS2Level));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Each distinct int value reruns the visibility pass.
    /// </summary>
    public int LevelS2
    {
        get => this._levelS2;
        set
        {
            if (this._levelS2 != value)
            {
                this._levelS2 = value;
                OnPropertyChanged(nameof(LevelS2));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool EnableSetS3Level
    {
        get => this._enableSetS3Level;
        set
        {
            if (this._enableSetS3Level != value)
            {
                this._enableSetS3Level = value;
                OnPropertyChanged(nameof(EnableSetS3Level));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int LevelS3
    {
        get => this._levelS3;
        set
        {
            if (this._levelS3 != value)
            {
                this._levelS3 = value;
                OnPropertyChanged(nameof(LevelS3));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool EnableSetS4Level
    {
        get => this._enableSetS4Level;
        set
        {
            if (this._enableSetS4Level != value)
            {
                this._enableSetS4Level = value;
                OnPropertyChanged(nameof(EnableSetS4Level));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int LevelS4
    {
        get => this._levelS4;
        set
        {
            if (this._levelS4 != value)
            {
                this._levelS4 = value;
                OnPropertyChanged(nameof(LevelS4));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Last level slot. It follows the same Enable/value pattern.
    /// </summary>
    public bool EnableSetS5Level
    {
        get => this._enableSetS5Level;
        set
        {
            if (this._enableSetS5Level != value)
            {
                this._enableSetS5Level = value;
                OnPropertyChanged(nameof(EnableSetS5Level));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int LevelS5
    {
        get => this._levelS5;
        set
        {
            if (this._levelS5 != value)
            {
                this._levelS5 = value;
                OnPropertyChanged(nameof(LevelS5));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Lux slots use the same Enable/value pairing as the level slots, with both halves rerunning
    /// UpdateVisibility.
    /// </summary>
    public bool EnableSetS1Lux
    {
        get => this._enableSetS1Lux;
        set
        {
            if (this._enableSetS1Lux != value)
            {
                this._enableSetS1Lux = value;
                OnPropertyChanged(nameof(EnableSetS1Lux));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Each distinct int value reruns the visibility pass.
    /// </summary>
    public int LuxS1
    {
        get => this._luxS1;
        set
        {
            if (this._luxS1 != value)
            {
                this._luxS1 = value;
                OnPropertyChanged(nameof(LuxS1));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool EnableSetS2Lux
    {
        get => this._enableSetS2Lux;
        set
        {
            if (this._enableSetS2Lux != value)
            {
                this._enableSetS2Lux = value;
                OnPropertyChanged(nameof(EnableSetS2Lux));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int LuxS2
    {
        get => this._luxS2;
        set
        {
            if (this._luxS2 != value)
            {
                this._luxS2 = value;
                OnPropertyChanged(nameof(LuxS2));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool EnableSetS3Lux
    {
        get => this._enableSetS3Lux;
        set
        {
            if (this._enableSetS3Lux != value)
            {
                this._enableSetS3Lux = value;
                OnPropertyChanged(nameof(EnableSetS3Lux));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int LuxS3
    {
        get => this._luxS3;
        set
        {
            if (this._luxS3 != value)
            {
                this._luxS3 = value;
                OnPropertyChanged(nameof(LuxS3));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool EnableSetS4Lux
    {
        get => this._enableSetS4Lux;
        set
        {
            if (this._enableSetS4Lux != value)
            {
                this._enableSetS4Lux = value;
                OnPropertyChanged(nameof(EnableSetS4Lux));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int LuxS4
    {
        get => this._luxS4;
        set
        {
            if (this._luxS4 != value)
            {
                this._luxS4 = value;
                OnPropertyChanged(nameof(LuxS4));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool EnableSetS5Lux
    {
        get => this._enableSetS5Lux;
        set
        {
            if (this._enableSetS5Lux != value)
            {
                this._enableSetS5Lux = value;
                OnPropertyChanged(nameof(EnableSetS5Lux));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Last lux value. Like every level and lux value, it recomputes visibility on change.
    /// </summary>
    public int LuxS5
    {
        get => this._luxS5;
        set
        {
            if (this._luxS5 != value)
            {
                this._luxS5 = value;
                OnPropertyChanged(nameof(LuxS5));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Tc values live inside combo view models rather than ints. The setter only notifies, does not
    /// rerun UpdateVisibility, and does not watch changes made inside the combo.
    /// LoadDynamicSettings pushes the Tc range into each combo.
    /// </summary>
    public TcComboViewModel? TcS1
    {
        get => this._tcS1;
        set
        {
            if (Equals(this._tcS1, value)) 
                return;
            this._tcS1 = value;
            OnPropertyChanged(nameof(TcS1));
        }
    }

    /// <summary>
    /// Same as TcS1. It must be assigned before LoadDynamicSettings runs.
    /// </summary>
    public TcComboViewModel? TcS2
    {
        get => this._tcS2;
        set
        {
            if (Equals(this._tcS2, value)) 
                return;
            this._tcS2 = value;
            OnPropertyChanged(nameof(TcS2));
        }
    }

    public TcComboViewModel? TcS3
    {
        get => this._tcS3;
        set
        {
            if (Equals(this._tcS3, value)) 
                return;
            this._tcS3 = value;
            OnPropertyChanged(nameof(TcS3));
        }
    }

    public TcComboViewModel? TcS4
    {
        get => this._tcS4;
        set
        {
            if (Equals(this._tcS4, value)) 
                return;
            this._tcS4 = value;
            OnPropertyChanged(nameof(TcS4));
        }
    }

    /// <summary>
    /// Last Tc combo. It must be assigned before LoadDynamicSettings runs.
    /// </summary>
    public TcComboViewModel? TcS5
    {
        get => this._tcS5;
        set
        {
            if (Equals(this._tcS5, value)) 
                return;
            this._tcS5 = value;
            OnPropertyChanged(nameof(TcS5));
        }
    }
    
    /// <summary>
    /// Tc slots only have enable flags here, because the selected value belongs to the matching TcS
    /// combo. Each flip reruns UpdateVisibility.
    /// </summary>
    public bool EnableSetS1Tc
    {
        get => this._enableSetS1Tc;
        set
        {
            if (this._enableSetS1Tc != value)
            {
                this._enableSetS1Tc = value;
                OnPropertyChanged(nameof(EnableSetS1Tc));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    public bool EnableSetS2Tc
    {
        get => this._enableSetS2Tc;
        set
        {
            if (this._enableSetS2Tc != value)
            {
                this._enableSetS2Tc = value;
                OnPropertyChanged(nameof(EnableSetS2Tc));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    public bool EnableSetS3Tc
    {
        get => this._enableSetS3Tc;
        set
        {
            if (this._enableSetS3Tc != value)
            {
                this._enableSetS3Tc = value;
                OnPropertyChanged(nameof(EnableSetS3Tc));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    public bool EnableSetS4Tc
    {
        get => this._enableSetS4Tc;
        set
        {
            if (this._enableSetS4Tc != value)
            {
                this._enableSetS4Tc = value;
                OnPropertyChanged(nameof(EnableSetS4Tc));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// Last Tc enable flag. It follows the same bool pattern.
    /// </summary>
    public bool EnableSetS5Tc
    {
        get => this._enableSetS5Tc;
        set
        {
            if (this._enableSetS5Tc != value)
            {
                this._enableSetS5Tc = value;
                OnPropertyChanged(nameof(EnableSetS5Tc));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// Starts Collapsed and only notifies on change. No property in this class derives it.
    /// </summary>
    private Visibility _statusAlwaysVisibility = Visibility.Collapsed;
    public Visibility StatusAlwaysVisibility
    {
        get => _statusAlwaysVisibility;
        set
        {
            if (_statusAlwaysVisibility == value) 
                return;
            _statusAlwaysVisibility = value;
            OnPropertyChanged(nameof(StatusAlwaysVisibility));
        }
    }
    
    /// <summary>
    /// Starts Collapsed and only notifies on change. LogicOrAnd changes reach it only through
    /// UpdateVisibility.
    /// </summary>
    private Visibility _statusAndOrVisibility = Visibility.Collapsed;
    public Visibility StatusAndOrVisibility
    {
        get => _statusAndOrVisibility;
        set
        {
            if (_statusAndOrVisibility == value) 
                return;
            _statusAndOrVisibility = value;
            OnPropertyChanged(nameof(StatusAndOrVisibility));
        }
    }
    
    /// <summary>
    /// First of the seven status switches. A flip reruns UpdateVisibility.
    /// </summary>
    public bool StatusLightEnable
    {
        get => this._statusLightEnable;
        set
        {
            if (this._statusLightEnable != value)
            {
                this._statusLightEnable = value;
                OnPropertyChanged(nameof(StatusLightEnable));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool StatusDigitalEnable
    {
        get => this._statusDigitalEnable;
        set
        {
            if (this._statusDigitalEnable != value)
            {
                this._statusDigitalEnable = value;
                OnPropertyChanged(nameof(StatusDigitalEnable));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool StatusOccupancyEnable
    {
        get => this._statusOccupancyEnable;
        set
        {
            if (this._statusOccupancyEnable != value)
            {
                this._statusOccupancyEnable = value;
                OnPropertyChanged(nameof(StatusOccupancyEnable));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool StatusOutdoorLightEnable
    {
        get => this._statusOutdoorLightEnable;
        set
        {
            if (this._statusOutdoorLightEnable != value)
            {
                this._statusOutdoorLightEnable = value;
                OnPropertyChanged(nameof(StatusOutdoorLightEnable));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool StatusRoomLightEnable
    {
        get => this._statusRoomLightEnable;
        set
        {
            if (this._statusRoomLightEnable != value)
            {
                this._statusRoomLightEnable = value;
                OnPropertyChanged(nameof(StatusRoomLightEnable));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool StatusCorridorLightEnable
    {
        get => this._statusCorridorLightEnable;
        set
        {
            if (this._statusCorridorLightEnable != value)
            {
                this._statusCorridorLightEnable = value;
                OnPropertyChanged(nameof(StatusCorridorLightEnable));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public bool StatusModeConstantEnable
    {
        get => this._statusModeConstantEnable;
        set
        {
            if (this._statusModeConstantEnable != value)
            {
                this._statusModeConstantEnable = value;
                OnPropertyChanged(nameof(StatusModeConstantEnable));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// First of the seven status choices. Each distinct int reruns UpdateVisibility.
    /// </summary>
    public int StatusLightSel
    {
        get => this._statusLightSel;
        set
        {
            if (this._statusLightSel != value)
            {
                this._statusLightSel = value;
                OnPropertyChanged(nameof(StatusLightSel));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int StatusDigitalSel
    {
        get => this._statusDigitalSel;
        set
        {
            if (this._statusDigitalSel != value)
            {
                this._statusDigitalSel = value;
                OnPropertyChanged(nameof(StatusDigitalSel));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int StatusOccupancySel
    {
        get => this._statusOccupancySel;
        set
        {
            if (this._statusOccupancySel != value)
            {
                this._statusOccupancySel = value;
                OnPropertyChanged(nameof(StatusOccupancySel));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int StatusOutdoorLightSel
    {
        get => this._statusOutdoorLightSel;
        set
        {
            if (this._statusOutdoorLightSel != value)
            {
                this._statusOutdoorLightSel = value;
                OnPropertyChanged(nameof(StatusOutdoorLightSel));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int StatusRoomLightSel
    {
        get => this._statusRoomLightSel;
        set
        {
            if (this._statusRoomLightSel != value)
            {
                this._statusRoomLightSel = value;
                OnPropertyChanged(nameof(StatusRoomLightSel));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    public int StatusCorridorLightSel
    {
        get => this._statusCorridorLightSel;
        set
        {
            if (this._statusCorridorLightSel != value)
            {
                this._statusCorridorLightSel = value;
                OnPropertyChanged(nameof(StatusCorridorLightSel));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Last status choice. It follows the same int pattern.
    /// </summary>
    public int StatusModeConstantSel
    {
        get => this._statusModeConstantSel;
        set
        {
            if (this._statusModeConstantSel != value)
            {
                this._statusModeConstantSel = value;
                OnPropertyChanged(nameof(StatusModeConstantSel));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    /// <summary>
    /// Int-keyed list of logic choices. Replacing it only notifies.
    /// </summary>
    private IDictionary<int, string>? _logicList;
    
    public IDictionary<int, string>? LogicList
    {
        get => _logicList;
        set
        {
            if (Equals(_logicList, value)) 
                return;
            _logicList = value;
            OnPropertyChanged(nameof(LogicList));
        }
    }
    
    /// <summary>
    /// Zero until assigned. Its property reruns UpdateVisibility on change.
    /// </summary>
    private int _logicOrAnd;
    
    public int LogicOrAnd
    {
        get => this._logicOrAnd;
        set
        {
            if (this._logicOrAnd != value)
            {
                this._logicOrAnd = value;
                OnPropertyChanged(nameof(LogicOrAnd));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }

    /// <summary>
    /// True only when PartNumber is exactly "FxSmartLight" (ordinal, case-sensitive ==) and CfgFlag
    /// lacks the Transition flag. For example, any CfgFlag that includes Transition yields false
    /// whatever the part. Only the CfgFlag setter announces a change to Adj.
    /// </summary>
    public bool Adj => 
        this.PartNumber == "FxSmartLight" && 
        !this.CfgFlag.HasFlag(FnConf.CfgFlagEnum.Transition);
    
    /// <summary>
    /// Zero until assigned. It is read through AdjTarget.
    /// </summary>
    private int _adjTarget;
    
    /// <summary>
    /// Unlike AdjMode, a change here reruns UpdateVisibility.
    /// </summary>
    public int AdjTarget
    {
        get => this._adjTarget;
        set
        {
            if (_adjTarget != value)
            {
                this._adjTarget = value;
                OnPropertyChanged(nameof(AdjTarget));
                ActionPanelSmartLightHelper.UpdateVisibility(this);
            }
        }
    }
    
    private int _adjMode;
    
    /// <summary>
    /// Only notifies. Changing the mode does not recompute any visibility from this class.
    /// </summary>
    public int AdjMode
    {
        get => _adjMode;
        set
        {
            if (_adjMode == value) 
                return;
            _adjMode = value;
            OnPropertyChanged(nameof(AdjMode));
        }
    }
    
    /// <summary>
    /// Text properties use ordinal comparison, so a change in letter case alone still notifies.
    /// Assigning null over null raises nothing.
    /// </summary>
    private string? _deltaLevelTxt;
    
    public string? DeltaLevelTxt
    {
        get => _deltaLevelTxt;
        set
        {
            if (string.Equals(_deltaLevelTxt, value, StringComparison.Ordinal)) 
                return;
            _deltaLevelTxt = value;
            OnPropertyChanged(nameof(DeltaLevelTxt));
        }
    }
    
    private string? _deltaLuxTxt;
    
    public string? DeltaLuxTxt
    {
        get => _deltaLuxTxt;
        set
        {
            if (string.Equals(_deltaLuxTxt, value, StringComparison.Ordinal)) 
                return;
            _deltaLuxTxt = value;
            OnPropertyChanged(nameof(DeltaLuxTxt));
        }
    }
    
    private string? _deltaTcTxt;
    
    public string? DeltaTcTxt
    {
        get => _deltaTcTxt;
        set
        {
            if (string.Equals(_deltaTcTxt, value, StringComparison.Ordinal)) 
                return;
            _deltaTcTxt = value;
            OnPropertyChanged(nameof(DeltaTcTxt));
        }
    }
    
    /// <summary>
    /// Per-slot text. It is a plain notifying string with ordinal comparison and no visibility
    /// pass.
    /// </summary>
    private string? _setS1LevelTxt;
    
    public string? SetS1LevelTxt
    {
        get => _setS1LevelTxt;
        set
        {
            if (string.Equals(_setS1LevelTxt, value, StringComparison.Ordinal)) 
                return;
            _setS1LevelTxt = value;
            OnPropertyChanged(nameof(SetS1LevelTxt));
        }
    }
    
    private string? _setS2LevelTxt;
    
    public string? SetS2LevelTxt
    {
        get => _setS2LevelTxt;
        set
        {
            if (string.Equals(_setS2LevelTxt, value, StringComparison.Ordinal)) 
                return;
            _setS2LevelTxt = value;
            OnPropertyChanged(nameof(SetS2LevelTxt));
        }
    }
    
    private string? _setS3LevelTxt;
    
    public string? SetS3LevelTxt
    {
        get => _setS3LevelTxt;
        set
        {
            if (string.Equals(_setS3LevelTxt, value, StringComparison.Ordinal)) 
                return;
            _setS3LevelTxt = value;
            OnPropertyChanged(nameof(SetS3LevelTxt));
        }
    }
    
    private string? _setS4LevelTxt;
    
    public string? SetS4LevelTxt
    {
        get => _setS4LevelTxt;
        set
        {
            if (string.Equals(_setS4LevelTxt, value, StringComparison.Ordinal)) 
                return;
            _setS4LevelTxt = value;
            OnPropertyChanged(nameof(SetS4LevelTxt));
        }
    }
    
    private string? _setS5LevelTxt;
    
    public string? SetS5LevelTxt
    {
        get => _setS5LevelTxt;
        set
        {
            if (string.Equals(_setS5LevelTxt, value, StringComparison.Ordinal)) 
                return;
            _setS5LevelTxt = value;
            OnPropertyChanged(nameof(SetS5LevelTxt));
        }
    }
    
    /// <summary>
    /// Per-slot lux text. Same ordinal guard and no visibility pass.
    /// </summary>
    private string? _setS1LuxTxt;
    
    public string? SetS1LuxTxt
    {
        get => _setS1LuxTxt;
        set
        {
            if (string.Equals(_setS1LuxTxt, value, StringComparison.Ordinal)) 
                return;
            _setS1LuxTxt = value;
            OnPropertyChanged(nameof(SetS1LuxTxt));
        }
    }
    
    private string? _setS2LuxTxt;
    
    public string? SetS2LuxTxt
    {
        get => _setS2LuxTxt;
        set
        {
            if (string.Equals(_setS2LuxTxt, value, StringComparison.Ordinal)) 
                return;
            _setS2LuxTxt = value;
            OnPropertyChanged(nameof(SetS2LuxTxt));
        }
    }
    
    private string? _setS3LuxTxt;
    
    public string? SetS3LuxTxt
    {
        get => _setS3LuxTxt;
        set
        {
            if (string.Equals(_setS3LuxTxt, value, StringComparison.Ordinal)) 
                return;
            _setS3LuxTxt = value;
            OnPropertyChanged(nameof(SetS3LuxTxt));
        }
    }
    
    private string? _setS4LuxTxt;
    
    public string? SetS4LuxTxt
    {
        get => _setS4LuxTxt;
        set
        {
            if (string.Equals(_setS4LuxTxt, value, StringComparison.Ordinal)) 
                return;
            _setS4LuxTxt = value;
            OnPropertyChanged(nameof(SetS4LuxTxt));
        }
    }
    
    private string? _setS5LuxTxt;
    
    public string? SetS5LuxTxt
    {
        get => _setS5LuxTxt;
        set
        {
            if (string.Equals(_setS5LuxTxt, value, StringComparison.Ordinal)) 
                return;
            _setS5LuxTxt = value;
            OnPropertyChanged(nameof(SetS5LuxTxt));
        }
    }
    
    /// <summary>
    /// Per-slot Tc text. Same ordinal guard and no visibility pass.
    /// </summary>
    private string? _setS1TcTxt;
    
    public string? SetS1TcTxt
    {
        get => _setS1TcTxt;
        set
        {
            if (string.Equals(_setS1TcTxt, value, StringComparison.Ordinal)) 
                return;
            _setS1TcTxt = value;
            OnPropertyChanged(nameof(SetS1TcTxt));
        }
    }
    
    private string? _setS2TcTxt;
    
    public string? SetS2TcTxt
    {
        get => _setS2TcTxt;
        set
        {
            if (string.Equals(_setS2TcTxt, value, StringComparison.Ordinal)) 
                return;
            _setS2TcTxt = value;
            OnPropertyChanged(nameof(SetS2TcTxt));
        }
    }
    
    private string? _setS3TcTxt;
    
    public string? SetS3TcTxt
    {
        get => _setS3TcTxt;
        set
        {
            if (string.Equals(_setS3TcTxt, value, StringComparison.Ordinal)) 
                return;
            _setS3TcTxt = value;
            OnPropertyChanged(nameof(SetS3TcTxt));
        }
    }
    
    private string? _setS4TcTxt;
    
    public string? SetS4TcTxt
    {
        get => _setS4TcTxt;
        set
        {
            if (string.Equals(_setS4TcTxt, value, StringComparison.Ordinal)) 
                return;
            _setS4TcTxt = value;
            OnPropertyChanged(nameof(SetS4TcTxt));
        }
    }
    
    private string? _setS5TcTxt;
    
    public string? SetS5TcTxt
    {
        get => _setS5TcTxt;
        set
        {
            if (string.Equals(_setS5TcTxt, value, StringComparison.Ordinal)) 
                return;
            _setS5TcTxt = value;
            OnPropertyChanged(nameof(SetS5TcTxt));
        }
    }
    #endregion

    /// <summary>
    /// All setup is handed to Init at construction. Anything Init does not assign keeps the
    /// defaults above: 0 and false values, null lists, TcS combos and CmdTemp, Collapsed sections,
    /// Visible CmdVisibility and a zero CfgFlag.
    /// </summary>
    public ActionPanelSmartLightViewModel() => ActionPanelSmartLightHelper.Init(this);
}
