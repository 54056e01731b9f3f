/*
 * Edits one smart-light function. The constructor wraps an existing function as FnSmartLight or
 * builds a new one, and decodes its stored flag word into work and temperature modes plus one
 * boolean per optional feature. It then creates the editors, link pages and tab pages over that
 * model. Each later change to a mode or feature toggle goes through UpdateVisibility. That method
 * re-encodes the toggles into Flags, derives each section's visibility, filters the signal list,
 * stores dynamic settings on the model and refreshes editors and link pages. OnSaveViewModel
 * writes everything back, and OnDisposePages unbinds the link pages and calendar.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Data;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorBasic;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCorridorLight;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCtrlLux;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorEnergySave;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorOccupancy;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorOutdoorLight;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorRoomLight;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorScenes;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorSequence;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorTableTc;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkIGlass;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;
using OutputsLinkPageViewModel = FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.LinkPageViewModel;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight;

public class SmartLightViewModel : FunctionManagerBaseViewModel
{
    #region OnLoadIcons
    /// <summary>
    /// Guard shared by InitInternalFlags, the constructor and UpdateVisibility. While it is true,
    /// UpdateVisibility returns at once, so setters called during decoding or during an update pass
    /// cannot start a nested pass.
    /// </summary>
    private bool _disableUpdate;
    /// <summary>
    /// Registers the six selectable icons under their resource keys, then preselects the one whose
    /// key matches the icon name stored on the model.
    /// </summary>
    protected override void OnLoadIcons()
    {
        IconList.Add(new KeyValuePair<string, ImageSource>("SmartLightOnOff",
            CustomIconHelper.GetIcon("SmartLightOnOff")));
        IconList.Add(new KeyValuePair<string, ImageSource>("SmartLightOnOff2",
            CustomIconHelper.GetIcon("SmartLightOnOff2")));
        IconList.Add(new KeyValuePair<string, ImageSource>("SmartLightDimmer",
            CustomIconHelper.GetIcon("SmartLightDimmer")));
        IconList.Add(new KeyValuePair<string, ImageSource>("SmartLightDimmerTC",
            CustomIconHelper.GetIcon("SmartLightDimmerTC")));
        IconList.Add(new KeyValuePair<string, ImageSource>("SmartLightConstant",
            CustomIconHelper.GetIcon("SmartLightConstant")));
        IconList.Add(new KeyValuePair<string, ImageSource>("SmartLightConstantTC",
            CustomIconHelper.GetIcon("SmartLightConstantTC")));

        // FirstOrDefault on a KeyValuePair list yields the default pair (null key, null image)
        // when no key matches the stored name. OnSaveViewModel later writes IconSelected.Key back
        // as it stands.
        IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
    }
    #endregion

    #region Load Signal List
    /// <summary>
    /// Rebuilds the grid from scratch: each of the eight signals gets a row and its links, in a
    /// fixed order. UpdateSignalList then narrows the visible rows to those the current Flags
    /// allow.
    /// </summary>
    protected override void OnLoadFunctionSignals()
    {
        SignalList.Clear();
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
        AddSignalLinks(FxModel.SigMain);
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
        AddSignalLinks(FxModel.SigState);

        // The custom signal row also receives the stored custom option bits and the list of
        // choices for them. OnSaveFunctionSignals reads the edited bits back from this row.
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value,
            SmartLightEnum.GetCustomStateList()));
        AddSignalLinks(FxModel.SigCustom1);

        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigLevel));
        AddSignalLinks(FxModel.SigLevel);
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigTc));
        AddSignalLinks(FxModel.SigTc);
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigLux));
        AddSignalLinks(FxModel.SigLux);
        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigPresence));
        AddSignalLinks(FxModel.SigPresence);

        SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigDiag));
        AddSignalLinks(FxModel.SigDiag);

        UpdateSignalList();
    }

    /// <summary>
    /// Collects the UIds of the rows that should stay visible. Main, State and Custom1 are always
    /// included; the others depend on single bits of Flags. For example, with only Dimmer among the
    /// tested feature bits set, the ids before the diagnostic check are Main, State, Custom1 and
    /// Level.
    /// </summary>
    private void UpdateSignalList()
    {
        IList<int> ids = new List<int>();
        ids.Add(FxModel.SigMain.UId);
        ids.Add(FxModel.SigState.UId);
        ids.Add(FxModel.SigCustom1.UId);
        if (Flags.HasFlag(SmartLightEnum.CfgFlagEnum.Dimmer))
        {
            ids.Add(FxModel.SigLevel.UId);
        }

        if (Flags.HasFlag(SmartLightEnum.CfgFlagEnum.Tc))
        {
            ids.Add(FxModel.SigTc.UId);
        }

        if (Flags.HasFlag(SmartLightEnum.CfgFlagEnum.DayLightControl))
        {
            ids.Add(FxModel.SigLux.UId);
        }

        if (Flags.HasFlag(SmartLightEnum.CfgFlagEnum.OccupancyControl))
        {
            ids.Add(FxModel.SigPresence.UId);
        }

        if (!Flags.HasFlag(SmartLightEnum.CfgFlagEnum.DiagnosticEnabled))
        {
            ids.Add(FxModel.SigDiag.UId);
        }

        // The row is matched by reference to the signal object. It is absent before
        // OnLoadFunctionSignals has built the list, and then the refresh of its choice list is
        // skipped.
        var custom1 = SignalList.FirstOrDefault(o => o.Signal == FxModel.SigCustom1);
        if (custom1 != null)
        {
            custom1.UpdateCustomList(SmartLightEnum.GetCustomStateList());
        }

        // Hands the id list to the base-class filter, so a row is shown or hidden without being
        // removed from SignalList.
        UpdateSignalListFilterCriteria(ids);
    }
    #endregion

    #region Save Signal List
    /// <summary>
    /// Only the custom signal row carries data that is written back here; its flag bits replace the
    /// model's CustomOptions value. A missing row leaves the stored value untouched.
    /// </summary>
    protected override void OnSaveFunctionSignals()
    {
        // This lookup matches on RowId against the signal's UId, whereas UpdateSignalList matches
        // on the signal reference.
        var custom1 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
        if (custom1 != null)
        {
            FxModel.CustomOptions.Content.Value = custom1.GetFlags();
        }
    }
    #endregion

    #region WorkMode
    private IDictionary<int, string> _workModeList;

    /// <summary>
    /// Choice list for the work-mode selector, filled once in the constructor from SmartLightEnum.
    /// Its integer keys are the values WorkMode takes.
    /// </summary>
    public IDictionary<int, string> WorkModeList
    {
        get => _workModeList;
        set
        {
            if (Equals(_workModeList, value)) return;
            _workModeList = value;
            OnPropertyChanged();
        }
    }

    private int _workMode;

    /// <summary>
    /// Changing the mode runs a full UpdateVisibility pass, which rewrites the mode-related bits of
    /// Flags through SmartLightEnum.GetFlagsFromWorkMode.
    /// </summary>
    public int WorkMode
    {
        get => _workMode;
        set
        {
            if (_workMode != value)
            {
                _workMode = value;
                OnPropertyChanged();
                UpdateVisibility();
            }
        }
    }

    private IDictionary<int, string> _temperatureModeList;

    /// <summary>
    /// Choice list for the temperature-mode selector, filled once in the constructor.
    /// </summary>
    public IDictionary<int, string> TemperatureModeList
    {
        get => _temperatureModeList;
        set
        {
            if (Equals(_temperatureModeList, value)) return;
            _temperatureModeList = value;
            OnPropertyChanged();
        }
    }

    private int _temperatureMode;

    /// <summary>
    /// UpdateVisibility tests this value directly. Mode 1 shows the local Tc table and mode 2 shows
    /// the external Tc signal, both only while ManageTc is true.
    /// </summary>
    public int TemperatureMode
    {
        get => _temperatureMode;
        set
        {
            if (_temperatureMode != value)
            {
                _temperatureMode = value;
                OnPropertyChanged();
                UpdateVisibility();
            }
        }
    }

    /// <summary>
    /// The configuration bitmask that all toggles and modes are encoded into. It is loaded from
    /// FxModel.Flags in the constructor, passed to StoreDynamicSettings on every update pass, and
    /// written back to the model on save.
    /// </summary>
    private SmartLightEnum.CfgFlagEnum _flags;

    /// <summary>
    /// This setter only notifies and does not start an update pass. WriteFlag and the mode helpers
    /// can therefore assign it repeatedly inside UpdateVisibility without recursion.
    /// </summary>
    public SmartLightEnum.CfgFlagEnum Flags
    {
        get => _flags;
        set
        {
            if (_flags == value) return;
            _flags = value;
            OnPropertyChanged();
        }
    }

    private int _functionInfo;

    public int FunctionInfo
    {
        get => _functionInfo;
        set
        {
            if (_functionInfo == value) return;
            _functionInfo = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Tc range, read from the model's module info in the constructor and replaced by UpdateTc. As
    /// plain fields they raise no change notification; their values reach the model through
    /// StoreDynamicSettings.
    /// </summary>
    public int TcMin;
    public int TcMax;

    #endregion

    #region Init internal flags
    /// <summary>
    /// Decodes Flags into the mode selectors and feature toggles. The guard matters because each
    /// setter would otherwise run UpdateVisibility on half-decoded state. For example, setting
    /// WorkMode while ManageRoomLight is still false would make WriteFlag clear
    /// RoomLightControlEnabled before the next line reads it. One full pass runs after all values
    /// are in place.
    /// </summary>
    private void InitInternalFlags()
    {
        _disableUpdate = true;
        WorkMode = SmartLightEnum.GetWorkModeByFlags(Flags);
        TemperatureMode = SmartLightEnum.GetTemperatureModeByFlags(Flags);
        ManageTc = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.Tc);
        ManageRoomLight = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.RoomLightControlEnabled);
        ManageEnergySave = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.EnergySave);
        ManageRoomOccupancy = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.OccupancyControl);
        ManageOutdoorLight = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.OutdLightControlEnabled);
        ManageSequenceA = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.SequenceAEnabled);
        ManageSequenceB = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.SequenceBEnabled);
        ManageCorridorLight = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.CorridorControlEnabled);
        ManagePowerSupplySignals = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.PowerSupplyCtrlEnabled);
        ManageMasterGlass = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.MasterGlass);
        _disableUpdate = false;
        UpdateVisibility();
    }
    #endregion

    #region Update visibility
    /// <summary>
    /// Sets or clears the given bit according to val. For example, Flags 0b0101 with flag 0b0100
    /// and val false gives 0b0001; with val true, 0b0101 stays unchanged and the Flags setter
    /// raises no notification.
    /// </summary>
    private void WriteFlag(bool val, SmartLightEnum.CfgFlagEnum flag)
    {
        if (val)
        {
            Flags |= flag;
        }
        else
        {
            Flags &= ~flag;
        }
    }

    private Visibility _dimmerVisibility;

    /// <summary>
    /// Central synchronisation step: toggles into Flags, Flags into visibilities, then the model
    /// and the dependent view models are brought up to date. It does nothing while the guard is
    /// set, including the first call in the constructor's InitInternalFlags until that method
    /// releases the guard.
    /// </summary>
    private void UpdateVisibility()
    {
        if (_disableUpdate) return;
        // Held for the whole block so that assignments inside it, such as ManageTc, cannot trigger
        // a nested pass.
        _disableUpdate = true;
        {
            // Every feature toggle except ManageTc is written into its bit before the mode helpers
            // run, so the helpers see the user's current feature choices.
            WriteFlag(ManageRoomLight, SmartLightEnum.CfgFlagEnum.RoomLightControlEnabled);
            WriteFlag(ManageEnergySave, SmartLightEnum.CfgFlagEnum.EnergySave);
            WriteFlag(ManageRoomOccupancy, SmartLightEnum.CfgFlagEnum.OccupancyControl);
            WriteFlag(ManageOutdoorLight, SmartLightEnum.CfgFlagEnum.OutdLightControlEnabled);
            WriteFlag(ManageSequenceA, SmartLightEnum.CfgFlagEnum.SequenceAEnabled);
            WriteFlag(ManageSequenceB, SmartLightEnum.CfgFlagEnum.SequenceBEnabled);
            WriteFlag(ManageCorridorLight, SmartLightEnum.CfgFlagEnum.CorridorControlEnabled);
            WriteFlag(ManagePowerSupplySignals, SmartLightEnum.CfgFlagEnum.PowerSupplyCtrlEnabled);
            WriteFlag(ManageMasterGlass, SmartLightEnum.CfgFlagEnum.MasterGlass);

            // Order matters: each helper receives the Flags produced by the previous step. The
            // temperature mode is therefore applied on top of the result of the work mode.
            Flags = SmartLightEnum.GetFlagsFromWorkMode(Flags, WorkMode);
            Flags = SmartLightEnum.GetFlagsFromTemperatureMode(Flags, TemperatureMode);
            // ManageTc has no WriteFlag of its own; it is re-read from the Tc bit after the mode
            // helpers. A value set on ManageTc from outside is replaced here by what the modes
            // produce.
            ManageTc = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.Tc);

            DimmerVisibility =
                !Flags.HasFlag(SmartLightEnum.CfgFlagEnum.Dimmer) ? Visibility.Collapsed : Visibility.Visible;
            ConstantVisibility =
                !Flags.HasFlag(SmartLightEnum.CfgFlagEnum.Control) ? Visibility.Collapsed : Visibility.Visible;

            ManageTcVisibility = ManageTc ? Visibility.Visible : Visibility.Collapsed;

            // Both Tc sections need ManageTc. For example, ManageTc true with TemperatureMode 2
            // shows the external signal and hides the local table; with TemperatureMode 0 both
            // stay collapsed.
            ManageExternalTableTcSignalVisibility = ManageTc && TemperatureMode == 2
                ? Visibility.Visible
                : Visibility.Collapsed;
            ManageLocalTableTcVisibility =
                ManageTc && TemperatureMode == 1 ? Visibility.Visible : Visibility.Collapsed;
            // The outdoor-light page depends on two conditions: it appears when either the Control
            // bit is set or room-light control is enabled.
            PageOutdoorLightVisibility = (Flags.HasFlag(SmartLightEnum.CfgFlagEnum.Control) || ManageRoomLight)
                ? Visibility.Visible
                : Visibility.Collapsed;
            PageRoomLightVisibility = ManageRoomLight
                ? Visibility.Visible
                : Visibility.Collapsed;
            ManageEnergySaveVisibility = ManageEnergySave ? Visibility.Visible : Visibility.Collapsed;
            ManageRoomOccupancyVisibility = ManageRoomOccupancy ? Visibility.Visible : Visibility.Collapsed;
            ManageOutdoorLightVisibility = ManageOutdoorLight ? Visibility.Visible : Visibility.Collapsed;
            ManageCorridorLightVisibility = ManageCorridorLight ? Visibility.Visible : Visibility.Collapsed;
            ManageSequenceAVisibility = ManageSequenceA ? Visibility.Visible : Visibility.Collapsed;
            ManageSequenceBVisibility = ManageSequenceB ? Visibility.Visible : Visibility.Collapsed;
            ManageMasterGlassVisibility = ManageMasterGlass ? Visibility.Visible : Visibility.Collapsed;

            PagePowerSupplyVisibility =
                ManagePowerSupplySignals ? Visibility.Visible : Visibility.Collapsed;
            // If none of these ten feature tabs is selected, the Basic tab is selected so the tab
            // control is never left without a selection. Tabs that were selected stay selected
            // even if their section has just been hidden.
            if (!(IsTabSelectedScene || IsTabSelectedEnergySave || IsTabSelectedTableTc ||
                  IsTabSelectedRoomOccupancy || IsTabSelectedOutdoorLight || IsTabSelectedCorridorLight ||
                  IsTabSelectedSequenceA || IsTabSelectedSequenceB || IsTabSelectedRoomLight || IsTabSelectedCtrlLux))
            {
                IsTabSelectedBasic = true;
            }
        }
        // Released before the follow-up calls, so a setter they touch can start a new pass.
        _disableUpdate = false;
        UpdateSignalList();
        // Pushes the new flag word and Tc range into the model before the editor and link-page
        // refreshes below run.
        FxModel.StoreDynamicSettings((int)Flags, TcMin, TcMax);
        // The null checks cover the constructor's first pass, which runs from InitInternalFlags
        // before any editor or link page has been created.
        EditorBasic?.Refresh();
        EditorCtrlLux?.Refresh();
        EditorRoomLight?.Refresh();
        EditorScenes?.Refresh();
        EditorEnergySave?.Refresh();
        EditorOccupancy?.Refresh();
        EditorCorridorLight?.Refresh();
        EditorTableTc?.Refresh();
        EditorOutdoorLight?.Refresh();
        EditorSequenceA?.Refresh();
        EditorSequenceB?.Refresh();
        // The command page reloads its limits rather than refreshing. Among the link pages, only
        // commands, outputs and feedbacks are touched here.
        LinkPageCommands?.ReloadLimits();
        LinkPageOutputs?.Refresh();
        LinkPageFeedbacks?.Refresh();
    }

    public Visibility DimmerVisibility
    {
        get => _dimmerVisibility;
        set
        {
            if (_dimmerVisibility == value) return;
            _dimmerVisibility = value;
            OnPropertyChanged();
        }
    }


    private Visibility _constantVisibility;

    public Visibility ConstantVisibility
    {
        get => _constantVisibility;
        set
        {
            if (_constantVisibility == value) return;
            _constantVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _pageRoomLightVisibility;

    public Visibility PageRoomLightVisibility
    {
        get => _pageRoomLightVisibility;
        set
        {
            if (_pageRoomLightVisibility == value) return;
            _pageRoomLightVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _pageOutdoorLightVisibility;

    public Visibility PageOutdoorLightVisibility
    {
        get => _pageOutdoorLightVisibility;
        set
        {
            if (_pageOutdoorLightVisibility == value) return;
            _pageOutdoorLightVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _pagePowerSupplyVisibility;

    public Visibility PagePowerSupplyVisibility
    {
        get => _pagePowerSupplyVisibility;
        set
        {
            if (_pagePowerSupplyVisibility == value) return;
            _pagePowerSupplyVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageEnergySaveVisibility;

    public Visibility ManageEnergySaveVisibility
    {
        get => _manageEnergySaveVisibility;
        set
        {
            if (_manageEnergySaveVisibility == value) return;
            _manageEnergySaveVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageTcVisibility;

    public Visibility ManageTcVisibility
    {
        get => _manageTcVisibility;
        set
        {
            if (_manageTcVisibility == value) return;
            _manageTcVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageExternalTableTcSignalVisibility;

    public Visibility ManageExternalTableTcSignalVisibility
    {
        get => _manageExternalTableTcSignalVisibility;
        set
        {
            if (_manageExternalTableTcSignalVisibility == value) return;
            _manageExternalTableTcSignalVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageLocalTableTcVisibility;

    public Visibility ManageLocalTableTcVisibility
    {
        get => _manageLocalTableTcVisibility;
        set
        {
            if (_manageLocalTableTcVisibility == value) return;
            _manageLocalTableTcVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageRoomOccupancyVisibility;

    public Visibility ManageRoomOccupancyVisibility
    {
        get => _manageRoomOccupancyVisibility;
        set
        {
            if (_manageRoomOccupancyVisibility == value) return;
            _manageRoomOccupancyVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageOutdoorLightVisibility;

    public Visibility ManageOutdoorLightVisibility
    {
        get => _manageOutdoorLightVisibility;
        set
        {
            if (_manageOutdoorLightVisibility == value) return;
            _manageOutdoorLightVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageCorridorLightVisibility;

    public Visibility ManageCorridorLightVisibility
    {
        get => _manageCorridorLightVisibility;
        set
        {
            if (_manageCorridorLightVisibility == value) return;
            _manageCorridorLightVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageSequenceAVisibility;

    public Visibility ManageSequenceAVisibility
    {
        get => _manageSequenceAVisibility;
        set
        {
            if (_manageSequenceAVisibility == value) return;
            _manageSequenceAVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageSequenceBVisibility;

    public Visibility ManageSequenceBVisibility
    {
        get => _manageSequenceBVisibility;
        set
        {
            if (_manageSequenceBVisibility == value) return;
            _manageSequenceBVisibility = value;
            OnPropertyChanged();
        }
    }

    private Visibility _manageMasterGlassVisibility;

    public Visibility ManageMasterGlassVisibility
    {
        get => _manageMasterGlassVisibility;
        set
        {
            if (_manageMasterGlassVisibility == value) return;
            _manageMasterGlassVisibility = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Replaces the Tc range and runs a full pass, which also stores the new range on the model
    /// through StoreDynamicSettings.
    /// </summary>
    public void UpdateTc(int tcMin, int tcMax)
    {
        TcMin = tcMin;
        TcMax = tcMax;
        UpdateVisibility();
    }

    private bool _manageRoomLight;

    /// <summary>
    /// Like the other feature toggles below, it notifies first and then runs UpdateVisibility. That
    /// pass writes the matching bit into Flags and recomputes every visibility.
    /// </summary>
    public bool ManageRoomLight
    {
        get => _manageRoomLight;
        set
        {
            if (_manageRoomLight == value) return;
            _manageRoomLight = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _manageTc;

    /// <summary>
    /// Setting this runs a pass that re-derives ManageTc from the Tc bit. Inside the pass the guard
    /// stops this setter from recursing.
    /// </summary>
    public bool ManageTc
    {
        get => _manageTc;
        set
        {
            if (_manageTc == value) return;
            _manageTc = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _manageEnergySave;

    public bool ManageEnergySave
    {
        get => _manageEnergySave;
        set
        {
            if (_manageEnergySave == value) return;
            _manageEnergySave = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _manageRoomOccupancy;

    public bool ManageRoomOccupancy
    {
        get => _manageRoomOccupancy;
        set
        {
            if (_manageRoomOccupancy == value) return;
            _manageRoomOccupancy = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _manageOutdoorLight;

    public bool ManageOutdoorLight
    {
        get => _manageOutdoorLight;
        set
        {
            if (_manageOutdoorLight == value) return;
            _manageOutdoorLight = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _manageSequenceA;

    public bool ManageSequenceA
    {
        get => _manageSequenceA;
        set
        {
            if (_manageSequenceA == value) return;
            _manageSequenceA = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _manageSequenceB;

    public bool ManageSequenceB
    {
        get => _manageSequenceB;
        set
        {
            if (_manageSequenceB == value) return;
            _manageSequenceB = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _manageCorridorLight;

    public bool ManageCorridorLight
    {
        get => _manageCorridorLight;
        set
        {
            if (_manageCorridorLight == value) return;
            _manageCorridorLight = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _managePowerSupplySignals;

    public bool ManagePowerSupplySignals
    {
        get => _managePowerSupplySignals;
        set
        {
            if (_managePowerSupplySignals == value) return;
            _managePowerSupplySignals = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }

    private bool _manageMasterGlass;

    public bool ManageMasterGlass
    {
        get => _manageMasterGlass;
        set
        {
            if (_manageMasterGlass == value) return;
            _manageMasterGlass = value;
            OnPropertyChanged();
            UpdateVisibility();
        }
    }
    #endregion

    #region Editors
    private EditorBasicViewModel _editorBasic;
    /// <summary>
    /// Each editor is built over FxModel in the constructor, refreshed at the end of every
    /// UpdateVisibility pass and saved in OnSaveViewModel.
    /// </summary>
    public EditorBasicViewModel EditorBasic
    {
        get
        {
            return _editorBasic;
        }
        set 
        {
            if (Equals(_editorBasic, value)) return;
            _editorBasic = value;
            OnPropertyChanged(); 
        }
    }

    private EditorCtrlLuxViewModel _editorCtrlLux;

    public EditorCtrlLuxViewModel EditorCtrlLux
    {
        get
        {
            return _editorCtrlLux;
        }
        set 
        {
            if (Equals(_editorCtrlLux, value)) return;
            _editorCtrlLux = value;
            OnPropertyChanged(); 
        }
    }

    private EditorRoomLightViewModel _editorRoomLight;
    public EditorRoomLightViewModel EditorRoomLight
    {
        get
        {
            return _editorRoomLight;
        }
        set 
        {
            if (Equals(_editorRoomLight, value)) return;
            _editorRoomLight = value;
            OnPropertyChanged(); 
        }
    }

    private EditorScenesViewModel _editorScenes;

    public EditorScenesViewModel EditorScenes
    {
        get
        {
            return _editorScenes;
        }
        set 
        {
            if (Equals(_editorScenes, value)) return;
            _editorScenes = value;
            OnPropertyChanged(); 
        }
    }

    private EditorEnergySaveViewModel _editorEnergySave;

    public EditorEnergySaveViewModel EditorEnergySave
    {
        get
        {
            return _editorEnergySave;
        }
        set 
        {
            if (Equals(_editorEnergySave, value)) return;
            _editorEnergySave = value;
            OnPropertyChanged(); 
        }
    }

    private EditorTableTcViewModel _editorTableTc;

    public EditorTableTcViewModel EditorTableTc
    {
        get
        {
            return _editorTableTc;
        }
        set 
        {
            if (Equals(_editorTableTc, value)) return;
            _editorTableTc = value;
            OnPropertyChanged(); 
        }
    }
    private EditorOccupancyViewModel _editorOccupancy;

    public EditorOccupancyViewModel EditorOccupancy
    {
        get
        {
            return _editorOccupancy;
        }
        set 
        {
            if (Equals(_editorOccupancy, value)) return;
            _editorOccupancy = value;
            OnPropertyChanged(); 
        }
    }

    private EditorCorridorLightViewModel _editorCorridorLight;

    public EditorCorridorLightViewModel EditorCorridorLight
    {
        get
        {
            return _editorCorridorLight;
        }
        set 
        {
            if (Equals(_editorCorridorLight, value)) return;
            _editorCorridorLight = value;
            OnPropertyChanged(); 
        }
    }

    private EditorOutdoorLightViewModel _editorOutdoorLight;
    public EditorOutdoorLightViewModel EditorOutdoorLight
    {
        get
        {
            return _editorOutdoorLight;
        }
        set 
        {
            if (Equals(_editorOutdoorLight, value)) return;
            _editorOutdoorLight = value;
            OnPropertyChanged(); 
        }
    }

    private EditorSequenceViewModel _editorSequenceA;
    /// <summary>
    /// Sequences A and B share one editor type. The constructor tells them apart by passing index 0
    /// and index 1.
    /// </summary>
    public EditorSequenceViewModel EditorSequenceA
    {
        get
        {
            return _editorSequenceA;
        }
        set 
        {
            if (Equals(_editorSequenceA, value)) return;
            _editorSequenceA = value;
            OnPropertyChanged(); 
        }
    }

    private EditorSequenceViewModel _editorSequenceB;

    public EditorSequenceViewModel EditorSequenceB
    {
        get
        {
            return _editorSequenceB;
        }
        set 
        {
            if (Equals(_editorSequenceB, value)) return;
            _editorSequenceB = value;
            OnPropertyChanged(); 
        }
    }
    #endregion

    #region IsTabSelected
    private bool _isTabSelectedBasic;

    /// <summary>
    /// UpdateVisibility selects this tab whenever no feature tab is selected.
    /// </summary>
    public bool IsTabSelectedBasic
    {
        get => _isTabSelectedBasic;
        set
        {
            if (_isTabSelectedBasic == value) return;
            _isTabSelectedBasic = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedScene;

    public bool IsTabSelectedScene
    {
        get => _isTabSelectedScene;
        set
        {
            if (_isTabSelectedScene == value) return;
            _isTabSelectedScene = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedEnergySave;

    public bool IsTabSelectedEnergySave
    {
        get => _isTabSelectedEnergySave;
        set
        {
            if (_isTabSelectedEnergySave == value) return;
            _isTabSelectedEnergySave = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedTableTc;

    public bool IsTabSelectedTableTc
    {
        get => _isTabSelectedTableTc;
        set
        {
            if (_isTabSelectedTableTc == value) return;
            _isTabSelectedTableTc = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedRoomOccupancy;

    public bool IsTabSelectedRoomOccupancy
    {
        get => _isTabSelectedRoomOccupancy;
        set
        {
            if (_isTabSelectedRoomOccupancy == value) return;
            _isTabSelectedRoomOccupancy = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedOutdoorLight;

    public bool IsTabSelectedOutdoorLight
    {
        get => _isTabSelectedOutdoorLight;
        set
        {
            if (_isTabSelectedOutdoorLight == value) return;
            _isTabSelectedOutdoorLight = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedCorridorLight;

    public bool IsTabSelectedCorridorLight
    {
        get => _isTabSelectedCorridorLight;
        set
        {
            if (_isTabSelectedCorridorLight == value) return;
            _isTabSelectedCorridorLight = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedSequenceA;

    public bool IsTabSelectedSequenceA
    {
        get => _isTabSelectedSequenceA;
        set
        {
            if (_isTabSelectedSequenceA == value) return;
            _isTabSelectedSequenceA = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedSequenceB;

    public bool IsTabSelectedSequenceB
    {
        get => _isTabSelectedSequenceB;
        set
        {
            if (_isTabSelectedSequenceB == value) return;
            _isTabSelectedSequenceB = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedRoomLight;

    public bool IsTabSelectedRoomLight
    {
        get => _isTabSelectedRoomLight;
        set
        {
            if (_isTabSelectedRoomLight == value) return;
            _isTabSelectedRoomLight = value;
            OnPropertyChanged();
        }
    }

    private bool _isTabSelectedCtrlLux;

    public bool IsTabSelectedCtrlLux
    {
        get => _isTabSelectedCtrlLux;
        set
        {
            if (_isTabSelectedCtrlLux == value) return;
            _isTabSelectedCtrlLux = value;
            OnPropertyChanged();
        }
    }
    #endregion

    #region Colors
    /// <summary>
    /// Each getter fetches the brush by key on every read; this class keeps no copy. The Gray3
    /// property reads the key for grey 3.
    /// </summary>
    public SolidColorBrush CalmetoGray1 => CustomColor.GetColor("CalmetoGrey1");
    public SolidColorBrush Gray3 => CustomColor.GetColor("CalmetoGrey3");
    public SolidColorBrush CalmetoWhite => CustomColor.GetColor("CalmetoWhite");
    #endregion

    #region FxCore
    /// <summary>
    /// Assigned only in the constructor. Every editor, link page and calendar view model is built
    /// over this same instance.
    /// </summary>
    public FnSmartLight FxModel { get; }
    #endregion

    #region ctor
    /// <summary>
    /// Construction order matters here. Flags and the Tc range are loaded and decoded first, then
    /// the editors, link pages and tab pages are built over the same model. A null iFun creates a
    /// fresh FnSmartLight and marks the view model as newly created.
    /// </summary>
    public SmartLightViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
    {
        if (iFun != null)
        {
            FxModel = FunHelper.GetAsPredefinedTypedFunction<FnSmartLight>(iFun);
        }
        else
        {
            FxModel =
                new FnSmartLight(null);
            NewCreated = true;
        }

        WorkModeList = SmartLightEnum.GetWorkModeMap();
        TemperatureModeList = SmartLightEnum.GetTemperatureModeMap();

        // Exposes the typed model to the base class.
        FxBaseModel = FxModel;

        _disableUpdate = true;

        UserNote = FxModel.UserNote.Content.Value;

        // Read before InitInternalFlags, so the first UpdateVisibility pass stores the module's
        // range through StoreDynamicSettings.
        TcMin = FxModel.ModuleInfo.TcMin.Value;
        TcMax = FxModel.ModuleInfo.TcMax.Value;

        // The stored integer is reinterpreted as the flag enum bit for bit; unknown bits are kept
        // and written back unchanged on save.
        Flags = (SmartLightEnum.CfgFlagEnum)FxModel.Flags.Content.Value;

        // Runs the first full pass, including StoreDynamicSettings and the signal filtering, while
        // the editors and link pages are still null.
        InitInternalFlags();

        // The second constructor argument is null for every editor created here.
        EditorBasic = new EditorBasicViewModel(FxModel, null);
        EditorCtrlLux = new EditorCtrlLuxViewModel(FxModel, null);
        EditorRoomLight = new EditorRoomLightViewModel(FxModel, null);
        EditorScenes = new EditorScenesViewModel(FxModel, null);
        EditorEnergySave = new EditorEnergySaveViewModel(FxModel, null);
        TcMin = FxModel.ModuleInfo.TcMin.Value;
        TcMax = FxModel.ModuleInfo.TcMax.Value;
        EditorTableTc = new EditorTableTcViewModel(FxModel, null);
        EditorOccupancy = new EditorOccupancyViewModel(FxModel, null);
        EditorCorridorLight = new EditorCorridorLightViewModel(FxModel, null);
        EditorOutdoorLight = new EditorOutdoorLightViewModel(FxModel, null);
        EditorSequenceA = new EditorSequenceViewModel(FxModel, null, 0);
        EditorSequenceB = new EditorSequenceViewModel(FxModel, null, 1);

        // Each link page edits one local group of FxModel, with a signal filter from
        // LocalGroupHelper. The outputs page uses a separate view-model type whose constructor
        // takes an extra false argument.
        LinkPageCommands =
            new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this);
        LinkPageOutputs = new OutputsLinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterNone(), this, false);
        LinkPageFeedbacks =
            new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);
        LinkPageCorridorLight =
            new LinkPageViewModel(FxModel.LocalCorridorLight, LocalGroupHelper.GetFilterCorridorSignals(), this);
        LinkPageRoomLight =
            new LinkPageViewModel(FxModel.LocalRoomLight, LocalGroupHelper.GetFilterDayLightSignals(), this);
        LinkPageOutdoorLight =
            new LinkPageViewModel(FxModel.LocalOutdoorLight, LocalGroupHelper.GetFilterOutdoorLight(), this);
        LinkPagPowerSupply =
            new LinkPageViewModel(FxModel.LocalPowerSupply, LocalGroupHelper.GetFilterOutputs(), this);
        LinkPageRoomOccupancy =
            new LinkPageViewModel(FxModel.LocalRoomOccupancy, LocalGroupHelper.GetFilterPresence(), this);
        LinkPageTableTc =
            new LinkPageViewModel(FxModel.LocalTableTc, LocalGroupHelper.GetFilterSmartLight(), this);
        CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);
        LinkPageGlassDimmer = new LinkPageIGlassViewModel(FxModel.LocalGlassDimmer, this);

        // Registers all ten link pages with the base class; OnDisposePages unbinds the same ten
        // plus the calendar.
        AddToPageLinks(LinkPageCommands);
        AddToPageLinks(LinkPageFeedbacks);
        AddToPageLinks(LinkPageOutputs);
        AddToPageLinks(LinkPageCorridorLight);
        AddToPageLinks(LinkPageRoomLight);
        AddToPageLinks(LinkPageOutdoorLight);
        AddToPageLinks(LinkPagPowerSupply);
        AddToPageLinks(LinkPageRoomOccupancy);
        AddToPageLinks(LinkPageTableTc);
        AddToPageLinks(LinkPageGlassDimmer);

        // Each tab page pairs a user control with its group and, for signal pages, the link page
        // it displays.
        PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
        PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
        PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupOutput, LinkPageOutputs, this);
        PageFeedbackSignals =
            new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
        PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);
        PageRoomLightSignals = new FunctionManagerPageViewModel(new RoomLightUc(), GroupRoomLight, LinkPageRoomLight, this);
        PagePowerSupplySignals = new FunctionManagerPageViewModel(new PowerSupplyUc(), GroupPowerSupply, LinkPagPowerSupply, this);
        PageRoomOccupancySignals = new FunctionManagerPageViewModel(new RoomOccupancyUc(), GroupOccupancy, LinkPageRoomOccupancy, this);
        PageOutdoorLightSignals = new FunctionManagerPageViewModel(new OutdoorLightUc(), GroupOutdoorLight, LinkPageOutdoorLight, this);
        PageCorridorLightSignals = new FunctionManagerPageViewModel(new CorridorUc(), GroupCorridor, LinkPageCorridorLight, this);
        PageGlassSignals = new FunctionManagerPageViewModel(new GlassUc(), GroupGlass, LinkPageGlassDimmer, this);
        PageTableTcSignals = new FunctionManagerPageViewModel(new FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.TableTcUc(), GroupTableTc, LinkPageTableTc, this);

        // Opens on the options page. The outputs link page is refreshed explicitly because the
        // constructor's first update pass ran before it existed.
        PageOptions.IsSelected = true;
        LinkPageOutputs.Refresh();
        PostLoad();
    }

    /// <summary>
    /// Writes the note, icon and flag word back, then saves every editor and link page. For
    /// feature-specific link pages, the argument is true exactly when the matching feature bit is
    /// clear in Flags. Commands, outputs and feedbacks always pass false.
    /// </summary>
    protected override void OnSaveViewModel()
    {
        FxModel.UserNote.Content.Value = UserNote;
        FxModel.Icon.Content.Value = IconSelected.Key;

        // Flags already holds the bits produced by the last UpdateVisibility pass, so no
        // re-encoding is needed here.
        FxModel.Flags.Content.Value = (int)Flags;

        EditorBasic?.Save();
        EditorCtrlLux?.Save();
        EditorRoomLight?.Save();
        EditorScenes?.Save();
        EditorEnergySave?.Save();
        EditorTableTc?.Save();
        EditorOccupancy?.Save();
        EditorCorridorLight?.Save();
        EditorOutdoorLight?.Save();
        EditorSequenceA?.Save();
        EditorSequenceB?.Save();

        LinkPageCommands?.Save(false);
        LinkPageOutputs?.Save(false);
        LinkPageFeedbacks?.Save(false);
        LinkPageCorridorLight?.Save(!Flags.HasFlag(SmartLightEnum.CfgFlagEnum.CorridorControlEnabled));
        LinkPageRoomLight?.Save(!Flags.HasFlag(SmartLightEnum.CfgFlagEnum.RoomLightControlEnabled));
        LinkPageOutdoorLight?.Save(!Flags.HasFlag(SmartLightEnum.CfgFlagEnum.OutdLightControlEnabled));
        LinkPagPowerSupply?.Save(!Flags.HasFlag(SmartLightEnum.CfgFlagEnum.PowerSupplyCtrlEnabled));
        LinkPageRoomOccupancy?.Save(!Flags.HasFlag(SmartLightEnum.CfgFlagEnum.OccupancyControl));

        // TableTc signal
        var externalTableTc = Flags.HasFlag(SmartLightEnum.CfgFlagEnum.Tc) &&
                              !Flags.HasFlag(SmartLightEnum.CfgFlagEnum.CtrlA) &&
                              !Flags.HasFlag(SmartLightEnum.CfgFlagEnum.CtrlTUnique);
        LinkPageTableTc?.Save(!externalTableTc);

        CalendarContent?.Save();

        // Called without a null check; the constructor assigns this page unconditionally.
        LinkPageGlassDimmer.Save(!Flags.HasFlag(SmartLightEnum.CfgFlagEnum.MasterGlass));
    }

    private FunctionManagerPageViewModel _pageOptions;

    /// <summary>
    /// The tab-page properties below are assigned once in the constructor and only notify when the
    /// reference changes.
    /// </summary>
    public FunctionManagerPageViewModel PageOptions
    {
        get => _pageOptions;
        set
        {
            if (Equals(_pageOptions, value)) return;
            _pageOptions = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageCommandSignals;

    public FunctionManagerPageViewModel PageCommandSignals
    {
        get => _pageCommandSignals;
        set
        {
            if (Equals(_pageCommandSignals, value)) return;
            _pageCommandSignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageOutputSignals;

    public FunctionManagerPageViewModel PageOutputSignals
    {
        get => _pageOutputSignals;
        set
        {
            if (Equals(_pageOutputSignals, value)) return;
            _pageOutputSignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageFeedbackSignals;

    public FunctionManagerPageViewModel PageFeedbackSignals
    {
        get => _pageFeedbackSignals;
        set
        {
            if (Equals(_pageFeedbackSignals, value)) return;
            _pageFeedbackSignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageLocalCalendar;

    public FunctionManagerPageViewModel PageLocalCalendar
    {
        get => _pageLocalCalendar;
        set
        {
            if (Equals(_pageLocalCalendar, value)) return;
            _pageLocalCalendar = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageRoomLightSignals;

    public FunctionManagerPageViewModel PageRoomLightSignals
    {
        get => _pageRoomLightSignals;
        set
        {
            if (Equals(_pageRoomLightSignals, value)) return;
            _pageRoomLightSignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pagePowerSupplySignals;

    public FunctionManagerPageViewModel PagePowerSupplySignals
    {
        get => _pagePowerSupplySignals;
        set
        {
            if (Equals(_pagePowerSupplySignals, value)) return;
            _pagePowerSupplySignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageRoomOccupancySignals;

    public FunctionManagerPageViewModel PageRoomOccupancySignals
    {
        get => _pageRoomOccupancySignals;
        set
        {
            if (Equals(_pageRoomOccupancySignals, value)) return;
            _pageRoomOccupancySignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageOutdoorLightSignals;

    public FunctionManagerPageViewModel PageOutdoorLightSignals
    {
        get => _pageOutdoorLightSignals;
        set
        {
            if (Equals(_pageOutdoorLightSignals, value)) return;
            _pageOutdoorLightSignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageCorridorLightSignals;

    public FunctionManagerPageViewModel PageCorridorLightSignals
    {
        get => _pageCorridorLightSignals;
        set
        {
            if (Equals(_pageCorridorLightSignals, value)) return;
            _pageCorridorLightSignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageGlassSignals;

    public FunctionManagerPageViewModel PageGlassSignals
    {
        get => _pageGlassSignals;
        set
        {
            if (Equals(_pageGlassSignals, value)) return;
            _pageGlassSignals = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerPageViewModel _pageTableTcSignals;

    public FunctionManagerPageViewModel PageTableTcSignals
    {
        get => _pageTableTcSignals;
        set
        {
            if (Equals(_pageTableTcSignals, value)) return;
            _pageTableTcSignals = value;
            OnPropertyChanged();
        }
    }


    private LinkPageViewModel _linkPageCommands;

    /// <summary>
    /// The link-page properties below hold the view models created in the constructor. They are
    /// refreshed in UpdateVisibility, saved in OnSaveViewModel and unbound in OnDisposePages.
    /// </summary>
    public LinkPageViewModel LinkPageCommands
    {
        get => _linkPageCommands;
        set
        {
            if (Equals(_linkPageCommands, value)) return;
            _linkPageCommands = value;
            OnPropertyChanged();
        }
    }

    private LinkPageViewModel _linkPageCorridorLight;

    public LinkPageViewModel LinkPageCorridorLight
    {
        get => _linkPageCorridorLight;
        set
        {
            if (Equals(_linkPageCorridorLight, value)) return;
            _linkPageCorridorLight = value;
            OnPropertyChanged();
        }
    }

    private LinkPageViewModel _linkPageRoomLight;

    public LinkPageViewModel LinkPageRoomLight
    {
        get => _linkPageRoomLight;
        set
        {
            if (Equals(_linkPageRoomLight, value)) return;
            _linkPageRoomLight = value;
            OnPropertyChanged();
        }
    }

    private LinkPageViewModel _linkPageOutdoorLight;

    public LinkPageViewModel LinkPageOutdoorLight
    {
        get => _linkPageOutdoorLight;
        set
        {
            if (Equals(_linkPageOutdoorLight, value)) return;
            _linkPageOutdoorLight = value;
            OnPropertyChanged();
        }
    }

    private LinkPageViewModel _linkPageFeedbacks;

    public LinkPageViewModel LinkPageFeedbacks
    {
        get => _linkPageFeedbacks;
        set
        {
            if (Equals(_linkPageFeedbacks, value)) return;
            _linkPageFeedbacks = value;
            OnPropertyChanged();
        }
    }

    private LinkPageIGlassViewModel _linkPageGlassDimmer;

    public LinkPageIGlassViewModel LinkPageGlassDimmer
    {
        get => _linkPageGlassDimmer;
        set
        {
            if (Equals(_linkPageGlassDimmer, value)) return;
            _linkPageGlassDimmer = value;
            OnPropertyChanged();
        }
    }

    private LocalCalendarViewModel _calendarContent;

    public LocalCalendarViewModel CalendarContent
    {
        get => _calendarContent;
        set
        {
            if (Equals(_calendarContent, value)) return;
            _calendarContent = value;
            OnPropertyChanged();
        }
    }

    private OutputsLinkPageViewModel _linkPageOutputs;

    /// <summary>
    /// Declared with the aliased outputs view-model type, not the shared LinkPageViewModel used by
    /// the other pages.
    /// </summary>
    public OutputsLinkPageViewModel LinkPageOutputs
    {
        get => _linkPageOutputs;
        set
        {
            if (Equals(_linkPageOutputs, value)) return;
            _linkPageOutputs = value;
            OnPropertyChanged();
        }
    }

    private LinkPageViewModel _linkPagPowerSupply;

    public LinkPageViewModel LinkPagPowerSupply
    {
        get => _linkPagPowerSupply;
        set
        {
            if (Equals(_linkPagPowerSupply, value)) return;
            _linkPagPowerSupply = value;
            OnPropertyChanged();
        }
    }

    private LinkPageViewModel _linkPageRoomOccupancy;

    public LinkPageViewModel LinkPageRoomOccupancy
    {
        get => _linkPageRoomOccupancy;
        set
        {
            if (Equals(_linkPageRoomOccupancy, value)) return;
            _linkPageRoomOccupancy = value;
            OnPropertyChanged();
        }
    }

    private LinkPageViewModel _linkPageTableTc;

    public LinkPageViewModel LinkPageTableTc
    {
        get => _linkPageTableTc;
        set
        {
            if (Equals(_linkPageTableTc, value)) return;
            _linkPageTableTc = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Unbinds the ten link pages and the calendar. Each call is null-checked, so a page that was
    /// never assigned is skipped.
    /// </summary>
    protected override void OnDisposePages()
    {
        LinkPageCommands?.Unbind();
        LinkPageCorridorLight?.Unbind();
        LinkPageRoomLight?.Unbind();
        LinkPageOutdoorLight?.Unbind();
        LinkPageFeedbacks?.Unbind();
        LinkPageGlassDimmer?.Unbind();
        CalendarContent?.Unbind();
        LinkPageOutputs?.Unbind();
        LinkPagPowerSupply?.Unbind();
        LinkPageRoomOccupancy?.Unbind();
        LinkPageTableTc?.Unbind();
    }

    #endregion
}
