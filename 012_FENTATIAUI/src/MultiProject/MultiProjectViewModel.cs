/*
 * Lets the user edit settings for a template, shared IDE and App panels, and ten project slots,
 * checks those edits against the stored tool and global settings, and saves them. LoadProjects
 * copies the stored values into the slots and panels. It then starts a 500 ms DispatcherTimer that
 * keeps ChangeCheck current by calling GetChangeCheck. Save writes the values back and clears
 * ChangeCheck. Closing with unsaved edits asks whether to save. When the user picks another
 * project through ProjectLoaded, the code saves and asks the main view to switch the active
 * project. The _disableLoad flag keeps that request from firing while values are being loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.WorkSpace.Dialog;
using static FENTATIA.ObjectModel.Settings.DataEnum;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainView;
using FENTATIA.UI.MultiProject.Panels.App;
using FENTATIA.UI.MultiProject.Panels.Ide;
using FENTATIA.UI.MultiProject.Project;
using FENTATIA.UI.MultiProject.Template;
using FENTATIA.Model.TestAutomation;
using ResourceLoader.Images;

namespace FENTATIA.UI.MultiProject
{
  /// <summary>
  /// Holds ten ProjectViewModel slots, P01 to P10. P01 always appears in ProjectList, while P02 to
  /// P10 are switched on and off through the ProjectBits flags.
  /// </summary>
  public class MultiProjectViewModel : BaseViewModel
  {
    /// <summary>
    /// The main view model. It receives FileRequest calls and has its application menu closed after
    /// a project change or a reset.
    /// </summary>
    private MainViewViewModel _vm;

    /// <summary>
    /// Holds one flag for each optional slot, P02 to P10. There is no flag for P01, so None means
    /// only P01 is in use.
    /// </summary>
    private PrjEnBit _projectBits;

    /// <summary>
    /// FLAGS
    /// </summary>
    public PrjEnBit ProjectBits
    {
      get { return _projectBits; }
      set
      {
        if (_projectBits == value)
          return;
        _projectBits = value;
        OnPropertyChanged("ProjectBits");
      }
    }

    /// <summary>
    /// The order of these steps matters. LanguageList must be filled before Language is assigned,
    /// because the Language setter looks the value up as a key. _enableUpdate is still false here,
    /// so assigning Language neither writes to settings nor shows the restart warning.
    /// </summary>
    public MultiProjectViewModel(MainViewViewModel vm)
    {
      _vm = vm;
      PanelCmd = new PanelCommand(this);

      // Both visibilities are read once from WorkSpace here and are never refreshed later.
      DebugVisibility = WorkSpace.CmdDebugMode ? Visibility.Visible : Visibility.Collapsed;
      TestMode = WorkSpace.CmdTestMode ? Visibility.Visible : Visibility.Collapsed;
      // The keys are the values that Language accepts. Any other value is turned into "Default",
      // which is not a key here.
      LanguageList = new Dictionary<string, string>();
      LanguageList.Add("English", (string)Localization.Keys.Settings.Language.English);
      LanguageList.Add("Italiano", (string)Localization.Keys.Settings.Language.Italiano);
      LanguageList.Add("Francais", (string)Localization.Keys.Settings.Language.Francais);
      LanguageList.Add("Espanol", (string)Localization.Keys.Settings.Language.Espanol);
      LanguageList.Add("Deutsch", (string)Localization.Keys.Settings.Language.Deutsch);
      LanguageList.Add("Dansk", (string)Localization.Keys.Settings.Language.Dansk);

      Language = WorkSpace.GetToolSettings().Language;
      // The EnableMaia and EnableMulti setters write their value straight back to tool settings.
      // Here that value is the one just read, so nothing changes.
      EnableMaia = WorkSpace.GetToolSettings().EnableMaia;
      // _multiVisibility starts as Collapsed and _enableMulti starts as false. A stored false
      // therefore never runs the setter, and MultiVisibility stays Collapsed.
      EnableMulti = WorkSpace.GetToolSettings().EnableMulti;

      Template = new TemplateViewModel(this);
      // The IDE and App panels are single instances kept outside the project slots. They are still
      // reloaded, checked and saved together with the slots.
      IdeViewModel = new PanelIdeViewModel(DataType.Ide, 1, this);
      AppViewModel = new PanelAppViewModel(DataType.App, 1, this);

      // Each slot number, 1 to 10, matches a ProjectLoaded value and the key used for that slot in
      // ProjectList.
      P01 = new ProjectViewModel(1, this);
      P02 = new ProjectViewModel(2, this);
      P03 = new ProjectViewModel(3, this);
      P04 = new ProjectViewModel(4, this);
      P05 = new ProjectViewModel(5, this);
      P06 = new ProjectViewModel(6, this);
      P07 = new ProjectViewModel(7, this);
      P08 = new ProjectViewModel(8, this);
      P09 = new ProjectViewModel(9, this);
      P10 = new ProjectViewModel(10, this);

      // The list starts with P01 only. EnableUpdate rebuilds it from the enabled slots once
      // LoadProjects has run.
      ProjectList = new Dictionary<int, string>();
      ProjectList.Add(P01.Number, P01.Name);

      // This stays true until LoadProjects finishes, so assigning ProjectLoaded during setup does
      // not start an activation request.
      _disableLoad = true;
    }

    /// <summary>
    /// Opening reloads everything. Closing offers to save only when updates are enabled and
    /// GetChangeCheck finds a difference. Only an explicit No (false) skips the save, so a null
    /// dialog result is treated the same as Yes.
    /// </summary>
    public void OpenCloseEvent(bool isOpen)
    {
      if (isOpen) { LoadProjects();  return; }

      if(_enableUpdate && GetChangeCheck()) {
        var r = WorkSpace.Dialog.ShowDialogInfo(Localization.Keys.Settings.SaveSettings.Localize(), DialogChoices.YesNo);
        if(r.HasValue && !r.Value) return;

        Save();
        _enableUpdate = false;
      }

      if(_timerCheckChanged != null) _timerCheckChanged.Stop();
    }

    /// <summary>
    /// Turns updates off first, so values arriving from settings are not treated as user edits.
    /// Worked example: with ProjectBits = P02|P05 and ProjectLoaded = 5, only P02 and P05 are
    /// enabled and only P05 is Loaded. With ProjectLoaded = 3 and P03 disabled, no slot is Loaded.
    /// </summary>
    public void LoadProjects()
    {
      _enableUpdate = false;
      _disableLoad = true;

      ShowFilterMode      = WorkSpace.GetToolSettings().ShowFilterMode;
      ShowFilterOnStartup = WorkSpace.GetToolSettings().ShowFilterOnStartup;

      ProjectBits   = WorkSpace.GetGlobalSettings().ProjectBits;
      // The ProjectLoaded setter runs only when the value differs from the current one. If the
      // stored value equals it, ProjectVm keeps its earlier value, which is null before the first
      // change.
      ProjectLoaded = WorkSpace.GetGlobalSettings().ProjectLoaded;

      P02.Enable = ProjectBits.HasFlag(PrjEnBit.P02);
      P03.Enable = ProjectBits.HasFlag(PrjEnBit.P03);
      P04.Enable = ProjectBits.HasFlag(PrjEnBit.P04);
      P05.Enable = ProjectBits.HasFlag(PrjEnBit.P05);
      P06.Enable = ProjectBits.HasFlag(PrjEnBit.P06);
      P07.Enable = ProjectBits.HasFlag(PrjEnBit.P07);
      P08.Enable = ProjectBits.HasFlag(PrjEnBit.P08);
      P09.Enable = ProjectBits.HasFlag(PrjEnBit.P09);
      P10.Enable = ProjectBits.HasFlag(PrjEnBit.P10);
      // P01's control area is shown only when at least one optional slot is enabled.
      P01.CntrlViewModel.CntrlVisibility = ProjectBits == PrjEnBit.None ? Visibility.Collapsed : Visibility.Visible;

      // P01 has no Enable check. Every other slot counts as Loaded only if it is enabled and its
      // number matches.
      P01.Loaded = (ProjectLoaded == 1);
      P02.Loaded = P02.Enable && ProjectLoaded == 2;
      P03.Loaded = P03.Enable && ProjectLoaded == 3;
      P04.Loaded = P04.Enable && ProjectLoaded == 4;
      P05.Loaded = P05.Enable && ProjectLoaded == 5;
      P06.Loaded = P06.Enable && ProjectLoaded == 6;
      P07.Loaded = P07.Enable && ProjectLoaded == 7;
      P08.Loaded = P08.Enable && ProjectLoaded == 8;
      P09.Loaded = P09.Enable && ProjectLoaded == 9;
      P10.Loaded = P10.Enable && ProjectLoaded == 10;

      Template.Reload();
      IdeViewModel.Reload();
      AppViewModel.Reload();

      P01.Reload();
      P02.Reload();
      P03.Reload();
      P04.Reload();
      P05.Reload();
      P06.Reload();
      P07.Reload();
      P08.Reload();
      P09.Reload();
      P10.Reload();

      // Must be set before EnableUpdate is called, because that method does nothing while the flag
      // is false. It also turns on the Language write-back and the save prompt on close.
      _enableUpdate = true;

      StartTimer();
      EnableUpdate();

      // Cleared last. From here on, a change to ProjectLoaded made by the user goes through
      // ChangeActivateRequest.
      _disableLoad = false;
    }

    #region ChangeCheck

    /// <summary>
    /// True when the edited values differ from the stored settings. The timer refreshes it every
    /// 500 ms, and Save clears it at once.
    /// </summary>
    private bool _changeCheck;

    public bool ChangeCheck
    {
      get { return _changeCheck; }
      set
      {
        if (_changeCheck == value)
          return;
        _changeCheck = value;
        OnPropertyChanged("ChangeCheck");
      }
    }

    /// <summary>
    /// The timer is created, and its Tick handler attached, only on the first call. Later loads
    /// just restart the same timer, so no duplicate handlers build up.
    /// </summary>
    private void StartTimer()
    {
      if(_timerCheckChanged == null)
      {
        _timerCheckChanged = new System.Windows.Threading.DispatcherTimer();
        _timerCheckChanged.Interval = TimeSpan.FromMilliseconds(500);
        _timerCheckChanged.Tick += OnTimerCheckChanged;
      }

      _timerCheckChanged.Start();
    }

    private System.Windows.Threading.DispatcherTimer _timerCheckChanged;

    /// <summary>
    /// Stopping the timer before the comparison and starting it again afterwards puts the next tick
    /// 500 ms after this check ends.
    /// </summary>
    private void OnTimerCheckChanged(object sender, EventArgs e)
    {
      _timerCheckChanged.Stop();
      ChangeCheck = GetChangeCheck();
      _timerCheckChanged.Start();
    }

    /// <summary>
    /// Returns at the first difference found. It checks the filter flags, then ProjectBits, then
    /// the template, IDE, App and P01 to P10. Language, EnableMaia and EnableMulti are not checked,
    /// because their setters write to settings directly.
    /// </summary>
    private bool GetChangeCheck()
    {
      if (ShowFilterMode      != WorkSpace.GetToolSettings().ShowFilterMode     ) return true;
      if (ShowFilterOnStartup != WorkSpace.GetToolSettings().ShowFilterOnStartup) return true;

      if (ProjectBits != WorkSpace.GetGlobalSettings().ProjectBits) return true;

      if (Template.ChangeCheck()) return true;  
      if (IdeViewModel.ChangeCheck()) return true;
      if (AppViewModel.ChangeCheck()) return true;

      if (P01.ChangeCheck()) return true;
      if (P02.ChangeCheck()) return true;
      if (P03.ChangeCheck()) return true;
      if (P04.ChangeCheck()) return true;
      if (P05.ChangeCheck()) return true;
      if (P06.ChangeCheck()) return true;
      if (P07.ChangeCheck()) return true;
      if (P08.ChangeCheck()) return true;
      if (P09.ChangeCheck()) return true;
      if (P10.ChangeCheck()) return true;

      return false;
    }

    #endregion

    #region ChangeActivateRequest  

    /// <summary>
    /// Does nothing for a slot that is disabled or already Loaded. After confirmation it saves all
    /// edits and sends FileChangeActiveProject with the slot number. _enableUpdate is cleared
    /// first, so a later close does not prompt again.
    /// </summary>
    public void ChangeActivateRequest(ProjectViewModel px)
    {
      if(!px.Enable || px.Loaded) return ;  

      var r = WorkSpace.Dialog.ShowDialogInfo(Localization.Keys.Showdlg.InfoSettingsChanges.Localize(), DialogChoices.YesNo);
      if(r.HasValue && !r.Value) return ;

      _enableUpdate = false;
      Save();

      if (_vm != null)
      {
        _vm.MainPanel.FileRequest(FileRequestEnum.FileChangeActiveProject, null, 0, px.Number);
        _vm.ApplicationMenuIsOpen = false;
      }
    }

    /// <summary>
    /// After a confirmation that only an explicit No cancels, it saves all edits and then sends a
    /// Reset file request with zero arguments.
    /// </summary>
    public void ResetProjectLoaded()
    {
      var r = WorkSpace.Dialog.ShowDialogInfo(Localization.Keys.Showdlg.InfoDoYouWanteReset.Localize(), DialogChoices.YesNo);
      if(r.HasValue && !r.Value) return ;
      Save();

      _vm.MainPanel.FileRequest(FileRequestEnum.Reset, null, 0, 0);
      _vm.ApplicationMenuIsOpen = false;
    }
    #endregion

    /// <summary>
    /// Maps slot numbers to names for P01 and each enabled slot, in slot order. EnableUpdate
    /// replaces it with a new instance, so the reference check in this setter raises the change.
    /// </summary>
    private IDictionary<int, string> _projectList;

    public IDictionary<int, string> ProjectList
    {
      get { return _projectList; }
      set
      {
        if (Equals(_projectList, value))
          return;
        _projectList = value;
        OnPropertyChanged("ProjectList");
      }
    }

    /// <summary>
    /// The slot selected by ProjectLoaded. The "All" commands copy, undo and restore its panels.
    /// </summary>
    private ProjectViewModel _projectVm;

    public ProjectViewModel ProjectVm
    {
      get { return _projectVm; }
      set
      {
        if (Equals(_projectVm, value))
          return;
        _projectVm = value;
        OnPropertyChanged("ProjectVm");
      }
    }

    private bool _disableLoad;

    private int _projectLoaded;

    /// <summary>
    /// Any value outside 2 to 10 falls to the default case and selects P01. For example, 0 or 11
    /// both give P01.
    /// </summary>
    public int ProjectLoaded
    {
      get { return _projectLoaded; }
      set
      {
        if (_projectLoaded != value)
        {
          _projectLoaded = value;
          OnPropertyChanged("ProjectLoaded");

          switch (ProjectLoaded)
          {
            default: ProjectVm = P01; break;
            case  2: ProjectVm = P02; break;
            case  3: ProjectVm = P03; break;
            case  4: ProjectVm = P04; break;
            case  5: ProjectVm = P05; break;
            case  6: ProjectVm = P06; break;
            case  7: ProjectVm = P07; break;
            case  8: ProjectVm = P08; break;
            case  9: ProjectVm = P09; break;
            case 10: ProjectVm = P10; break;
          }

          // Raises the activation request only outside loading. ChangeActivateRequest then ignores
          // slots that are disabled or already Loaded.
          if(!_disableLoad) ChangeActivateRequest(ProjectVm);
        }
      }
    }

    /// <summary>
    /// Rebuilds ProjectBits and ProjectList from each optional slot's Enable flag. Worked example:
    /// with P03 and P07 enabled, the bits are P03|P07 and the list keys are {1, 3, 7}.
    /// </summary>
    public void EnableUpdate()
    {
      if(_enableUpdate)
      {
        var p = PrjEnBit.None;
        p |= P02.Enable ? PrjEnBit.P02 : PrjEnBit.None;
        p |= P03.Enable ? PrjEnBit.P03 : PrjEnBit.None;
        p |= P04.Enable ? PrjEnBit.P04 : PrjEnBit.None;
        p |= P05.Enable ? PrjEnBit.P05 : PrjEnBit.None;
        p |= P06.Enable ? PrjEnBit.P06 : PrjEnBit.None;
        p |= P07.Enable ? PrjEnBit.P07 : PrjEnBit.None;
        p |= P08.Enable ? PrjEnBit.P08 : PrjEnBit.None;
        p |= P09.Enable ? PrjEnBit.P09 : PrjEnBit.None;
        p |= P10.Enable ? PrjEnBit.P10 : PrjEnBit.None;
        P01.CntrlViewModel.CntrlVisibility = p == PrjEnBit.None ? Visibility.Collapsed : Visibility.Visible;

        ProjectBits = p;
        P01.CntrlViewModel.CntrlVisibility = ProjectBits == PrjEnBit.None ? Visibility.Collapsed : Visibility.Visible;

        // A new dictionary is built every time, so the ProjectList setter sees a different
        // instance and bindings refresh.
        Dictionary<int, string> d = new Dictionary<int, string>();
        d.Add(P01.Number, P01.Name);
        if (P02.Enable) d.Add(P02.Number, P02.Name);
        if (P03.Enable) d.Add(P03.Number, P03.Name);
        if (P04.Enable) d.Add(P04.Number, P04.Name);
        if (P05.Enable) d.Add(P05.Number, P05.Name);
        if (P06.Enable) d.Add(P06.Number, P06.Name);
        if (P07.Enable) d.Add(P07.Number, P07.Name);
        if (P08.Enable) d.Add(P08.Number, P08.Name);
        if (P09.Enable) d.Add(P09.Number, P09.Name);
        if (P10.Enable) d.Add(P10.Number, P10.Name);
        ProjectList = d;
      }
    }

    /// <summary>
    /// Writes the filter flags and ProjectBits, then lets every child save itself. ProjectLoaded is
    /// not written here.
    /// </summary>
    private void Save()
    {
      WorkSpace.GetToolSettings().ShowFilterMode      = ShowFilterMode;
      WorkSpace.GetToolSettings().ShowFilterOnStartup = ShowFilterOnStartup;
      WorkSpace.GetGlobalSettings().ProjectBits = ProjectBits;

      Template.Save();

      IdeViewModel.Save();
      AppViewModel.Save();

      P01.Save();
      P02.Save();
      P03.Save();
      P04.Save();
      P05.Save();
      P06.Save();
      P07.Save();
      P08.Save();
      P09.Save();
      P10.Save();

      // Cleared straight away rather than waiting up to 500 ms for the next timer tick.
      ChangeCheck = false;
    }

    private TemplateViewModel _template;

    public TemplateViewModel Template
    {
      get { return _template; }
      set
      {
        if (Equals(_template, value))
          return;
        _template = value;
        OnPropertyChanged("Template");
      }
    }

    private Panels.Ide.PanelIdeViewModel _ideViewModel;

    public Panels.Ide.PanelIdeViewModel IdeViewModel
    {
      get { return _ideViewModel; }
      set
      {
        if (Equals(_ideViewModel, value))
          return;
        _ideViewModel = value;
        OnPropertyChanged("IdeViewModel");
      }
    }

    private Panels.App.PanelAppViewModel _appViewModel;

    public Panels.App.PanelAppViewModel AppViewModel
    {
      get { return _appViewModel; }
      set
      {
        if (Equals(_appViewModel, value))
          return;
        _appViewModel = value;
        OnPropertyChanged("AppViewModel");
      }
    }

    private ProjectViewModel _p01;

    public ProjectViewModel P01
    {
      get { return _p01; }
      set
      {
        if (Equals(_p01, value))
          return;
        _p01 = value;
        OnPropertyChanged("P01");
      }
    }

    private ProjectViewModel _p02;

    public ProjectViewModel P02
    {
      get { return _p02; }
      set
      {
        if (Equals(_p02, value))
          return;
        _p02 = value;
        OnPropertyChanged("P02");
      }
    }

    private ProjectViewModel _p03;

    public ProjectViewModel P03
    {
      get { return _p03; }
      set
      {
        if (Equals(_p03, value))
          return;
        _p03 = value;
        OnPropertyChanged("P03");
      }
    }

    private ProjectViewModel _p04;

    public ProjectViewModel P04
    {
      get { return _p04; }
      set
      {
        if (Equals(_p04, value))
          return;
        _p04 = value;
        OnPropertyChanged("P04");
      }
    }

    private ProjectViewModel _p05;

    public ProjectViewModel P05
    {
      get { return _p05; }
      set
      {
        if (Equals(_p05, value))
          return;
        _p05 = value;
        OnPropertyChanged("P05");
      }
    }

    private ProjectViewModel _p06;

    public ProjectViewModel P06
    {
      get { return _p06; }
      set
      {
        if (Equals(_p06, value))
          return;
        _p06 = value;
        OnPropertyChanged("P06");
      }
    }

    private ProjectViewModel _p07;

    public ProjectViewModel P07
    {
      get { return _p07; }
      set
      {
        if (Equals(_p07, value))
          return;
        _p07 = value;
        OnPropertyChanged("P07");
      }
    }

    private ProjectViewModel _p08;

    public ProjectViewModel P08
    {
      get { return _p08; }
      set
      {
        if (Equals(_p08, value))
          return;
        _p08 = value;
        OnPropertyChanged("P08");
      }
    }

    private ProjectViewModel _p09;

    public ProjectViewModel P09
    {
      get { return _p09; }
      set
      {
        if (Equals(_p09, value))
          return;
        _p09 = value;
        OnPropertyChanged("P09");
      }
    }

    private ProjectViewModel _p10;

    public ProjectViewModel P10
    {
      get { return _p10; }
      set
      {
        if (Equals(_p10, value))
          return;
        _p10 = value;
        OnPropertyChanged("P10");
      }
    }

    /// <summary>
    /// True only from the end of LoadProjects until a save on close or an activation request. It
    /// gates EnableUpdate, the Language write-back and the save prompt on close.
    /// </summary>
    private bool _enableUpdate;

    private IDictionary<string, string> _languageList;

    public IDictionary<string, string> LanguageList
    {
      get { return _languageList; }
      set
      {
        if (Equals(_languageList, value))
          return;
        _languageList = value;
        OnPropertyChanged("LanguageList");
      }
    }

    private string _language;

    /// <summary>
    /// A null or empty value becomes "Default", and so does any value that is not a LanguageList
    /// key. For example, "Deutsch" is kept, while "Klingon" becomes "Default".
    /// </summary>
    public string Language
    {
      get { return _language; }
      set
      {
        if (_language != value)
        {
          _language = string.IsNullOrEmpty(value) ? "Default" : value;
          if (!LanguageList.ContainsKey(_language)) { _language = "Default"; }
          OnPropertyChanged("Language");
          
          // While updates are enabled, a language that differs from the stored one is written at
          // once and a restart warning is shown, because Save does not store Language.
          if(_enableUpdate && (Language != WorkSpace.GetToolSettings().Language)) {
            WorkSpace.GetToolSettings().Language = Language;
            WorkSpace.Dialog.ShowDialogWarning(Localization.Keys.Showdlg.WarnPleaseRestart.Localize(), DialogChoices.Yes);
          }
        }
      }
    }

    private bool _showFilterMode;
    
    private bool _showFilterOnStartup;

    /// <summary>
    /// Kept only in memory until Save. GetChangeCheck compares it with the stored tool setting.
    /// </summary>
    public bool ShowFilterMode
    {
      get { return _showFilterMode; }
      set
      {
        if (_showFilterMode != value)
        {
          _showFilterMode = value;
          OnPropertyChanged("ShowFilterMode");
        }
      }
    }

    public bool ShowFilterOnStartup
    {
      get { return _showFilterOnStartup; }
      set
      {
        if (_showFilterOnStartup != value)
        {
          _showFilterOnStartup = value;
          OnPropertyChanged("ShowFilterOnStartup");
        }
      }
    }

    private bool _disableAnimations;

    public bool DisableAnimations
    {
      get { return _disableAnimations; }
      set
      {
        if (_disableAnimations != value)
        {
          _disableAnimations = value;
          OnPropertyChanged("DisableAnimations");
        }
      }
    }
    
    #region EnableMaia  

    private bool _enableMaia;

    /// <summary>
    /// Written to tool settings as soon as it changes, which is why GetChangeCheck does not compare
    /// it.
    /// </summary>
    public bool EnableMaia
    {
      get { return _enableMaia; }
      set
      {
        if (_enableMaia != value)
        {
          _enableMaia = value;
          OnPropertyChanged("EnableMaia");

          WorkSpace.GetToolSettings().EnableMaia = EnableMaia;
        }
      }
    }

    private bool _enableMulti;

    /// <summary>
    /// Also written at once. It drives MultiVisibility, so the section shows or hides without a
    /// save.
    /// </summary>
    public bool EnableMulti
    {
      get { return _enableMulti; }
      set
      {
        if (_enableMulti != value)
        {
          _enableMulti = value;
          OnPropertyChanged("EnableMulti");

          WorkSpace.GetToolSettings().EnableMulti = EnableMulti;

          MultiVisibility = EnableMulti ? Visibility.Visible : Visibility.Collapsed;
        }
      }
    }

    private Visibility _multiVisibility = Visibility.Collapsed;

    public Visibility MultiVisibility
    {
      get { return _multiVisibility; }
      set
      {
        if (_multiVisibility == value)
          return;
        _multiVisibility = value;
        OnPropertyChanged("MultiVisibility");
      }
    }

    #endregion
    
    private Visibility _debugVisibility;

    public Visibility DebugVisibility
    {
      get { return _debugVisibility; }
      set
      {
        if (_debugVisibility == value)
          return;
        _debugVisibility = value;
        OnPropertyChanged("DebugVisibility");
      }
    }

    private Visibility _testMode = Visibility.Collapsed;

    public Visibility TestMode
    {
      get { return _testMode; }
      set
      {
        if (_testMode == value)
          return;
        _testMode = value;
        OnPropertyChanged("TestMode");
      }
    }

    #region Commands  

    private PanelCommand _panelCmd;

    public PanelCommand PanelCmd
    {
      get { return _panelCmd; }
      set
      {
        if (Equals(_panelCmd, value))
          return;
        _panelCmd = value;
        OnPropertyChanged("PanelCmd");
      }
    }

    /// <summary>
    /// Shows "-" until UpdateConfigurationDataList fills it with a count.
    /// </summary>
    private string _debugNumberOfSignals = "-";

    public string DebugNumberOfSignals
    {
      get { return _debugNumberOfSignals; }
      set
      {
        if (string.Equals(_debugNumberOfSignals, value, StringComparison.Ordinal))
          return;
        _debugNumberOfSignals = value;
        OnPropertyChanged("DebugNumberOfSignals");
      }
    }

    private string _debugNumberOfModules = "-";

    public string DebugNumberOfModules
    {
      get { return _debugNumberOfModules; }
      set
      {
        if (string.Equals(_debugNumberOfModules, value, StringComparison.Ordinal))
          return;
        _debugNumberOfModules = value;
        OnPropertyChanged("DebugNumberOfModules");
      }
    }

    private string _debugNumberOfLocations = "-";

    public string DebugNumberOfLocations
    {
      get { return _debugNumberOfLocations; }
      set
      {
        if (string.Equals(_debugNumberOfLocations, value, StringComparison.Ordinal))
          return;
        _debugNumberOfLocations = value;
        OnPropertyChanged("DebugNumberOfLocations");
      }
    }

    private string _debugNumberOfFunctions = "-";

    public string DebugNumberOfFunctions
    {
      get { return _debugNumberOfFunctions; }
      set
      {
        if (string.Equals(_debugNumberOfFunctions, value, StringComparison.Ordinal))
          return;
        _debugNumberOfFunctions = value;
        OnPropertyChanged("DebugNumberOfFunctions");
      }
    }

    private string _debugNumberOfNetworks = "-";

    public string DebugNumberOfNetworks
    {
      get { return _debugNumberOfNetworks; }
      set
      {
        if (string.Equals(_debugNumberOfNetworks, value, StringComparison.Ordinal))
          return;
        _debugNumberOfNetworks = value;
        OnPropertyChanged("DebugNumberOfNetworks");
      }
    }

    private string _debugNumberOfLoggedSignals = "-";

    public string DebugNumberOfLoggedSignals
    {
      get { return _debugNumberOfLoggedSignals; }
      set
      {
        if (string.Equals(_debugNumberOfLoggedSignals, value, StringComparison.Ordinal))
          return;
        _debugNumberOfLoggedSignals = value;
        OnPropertyChanged("DebugNumberOfLoggedSignals");
      }
    }

    /// <summary>
    /// Reads counts from the project instance and stores them as strings. The functions figure is
    /// one more than the count GetAllFunctions returns. The logged-signals figure counts only
    /// signals whose LogSettings is non-zero.
    /// </summary>
    private void UpdateConfigurationDataList()
    {
      var project = Model.Project.Project.GetInstance();

      DebugNumberOfLocations    = project.GetAllLocations().Count.ToString();
      DebugNumberOfSignals      = project.GetAllSignals().Count.ToString();
      DebugNumberOfModules      = project.GetAllModules().Count.ToString();
      DebugNumberOfFunctions    = (project.GetAllFunctions().Count + 1).ToString();
      DebugNumberOfNetworks     = project.GetAllNetworks().Count.ToString();
      DebugNumberOfLoggedSignals= project.GetAllSignals().Where(p => p.LogSettings != 0).Count().ToString();
    }

    /// <summary>
    /// Unknown or empty commands are ignored. "Undo" runs LoadProjects, which throws away every
    /// unsaved edit. Each Automation command runs one import step, reloads the main panel items
    /// when _vm is set, and refreshes the counters.
    /// </summary>
    public void PanelCmdExecute(string cmd)
    {
      if (string.IsNullOrEmpty(cmd)) return;

      switch (cmd)
      {
        case "Save":
          Save();
          break;

        case "Undo":
          LoadProjects();
          break;

        case "ResetProject":
          ResetProjectLoaded();
          break;

        case "AutomationFunctions":
          var saf = new ImportOldConfigurations();
          saf.AddFunction();

          if (_vm != null)
          {
            _vm.MainPanel?.LoadAllItems(false);
          }

          UpdateConfigurationDataList();
          break;

        case "AutomationStartStopServerImport":
          var imp = new ImportOldConfigurations();
          imp.ServerStart();

          if (_vm != null)
          {
            _vm.MainPanel?.LoadAllItems(false);
          }

          UpdateConfigurationDataList();
          break;

        case "AutomationModules":
          var sam = new ImportOldConfigurations();
          sam.AddModule();

          if (_vm != null)
          {
            _vm.MainPanel?.LoadAllItems(false);
          }

          UpdateConfigurationDataList();
          break;

        case "AutomationLocations":
          var sl = new ImportOldConfigurations();
          sl.AddLocation();

          if (_vm != null)
          {
            _vm.MainPanel?.LoadAllItems(false);
          }

          UpdateConfigurationDataList();
          break;

        case "AutomationUpdateStatistics":
          UpdateConfigurationDataList();
          break;
      }
    }

    /// <summary>
    /// Handles one panel at a time, chosen by its PanelType, in either direction between the
    /// project and the template. Panel types not listed in the inner switches do nothing. A null
    /// panel or an empty command returns at once.
    /// </summary>
    public void LocalPanelCmdExecute(string cmd, Panels.PanelBaseViewModel p)
    {
      if (string.IsNullOrEmpty(cmd) || p == null) return;

      switch (cmd)
      {
        case "CopyPrjToTmp":
          switch (p.PanelType)
          {
            case DataType.Ide: Template.IdeViewModel.CopyFrom(p); break;
            case DataType.App: Template.AppViewModel.CopyFrom(p); break;
            case DataType.Info: Template.InfoViewModel.CopyFrom(p); break;
            case DataType.Modem: Template.ModemViewModel.CopyFrom(p); break;
            case DataType.Bacnet: Template.BacnetViewModel.CopyFrom(p); break;
            case DataType.Mail: Template.MailViewModel.CopyFrom(p); break;
            case DataType.Modbus: Template.ModbusViewModel.CopyFrom(p); break;
            case DataType.Sentilo: Template.SentiloViewModel.CopyFrom(p); break;
          }

          break;

        case "CopyTmpToPrj":
          switch (p.PanelType)
          {
            case DataType.Ide: p.CopyFrom(Template.IdeViewModel); break;
            case DataType.App: p.CopyFrom(Template.AppViewModel); break;
            case DataType.Info: p.CopyFrom(Template.InfoViewModel); break;
            case DataType.Modem: p.CopyFrom(Template.ModemViewModel); break;
            case DataType.Bacnet: p.CopyFrom(Template.BacnetViewModel); break;
            case DataType.Mail: p.CopyFrom(Template.MailViewModel); break;
            case DataType.Modbus: p.CopyFrom(Template.ModbusViewModel); break;
            case DataType.Sentilo: p.CopyFrom(Template.SentiloViewModel); break;
          }

          break;

        case "Undo": p.Undo(); break;
        case "Restore": p.Restore(); break;

        // The "All" variants ignore p and work on the shared IDE and App panels plus every panel
        // of ProjectVm. ProjectVm must already have been set through ProjectLoaded.
        case "CopyPrjToTmpAll":
          Template.IdeViewModel.CopyFrom(IdeViewModel);
          Template.AppViewModel.CopyFrom(AppViewModel);
          Template.InfoViewModel.CopyFrom(ProjectVm.InfoViewModel);
          Template.ModemViewModel.CopyFrom(ProjectVm.ModemViewModel);
          Template.BacnetViewModel.CopyFrom(ProjectVm.BacnetViewModel);
          Template.MailViewModel.CopyFrom(ProjectVm.MailViewModel);
          Template.ModbusViewModel.CopyFrom(ProjectVm.ModbusViewModel);
          Template.BackupViewModel.CopyFrom(ProjectVm.BackupViewModel);
          Template.SentiloViewModel.CopyFrom(ProjectVm.SentiloViewModel);
          break;

        case "CopyTmpToPrjAll":
          IdeViewModel.CopyFrom(Template.IdeViewModel);
          AppViewModel.CopyFrom(Template.AppViewModel);
          ProjectVm.InfoViewModel.CopyFrom(Template.InfoViewModel);
          ProjectVm.ModemViewModel.CopyFrom(Template.ModemViewModel);
          ProjectVm.BacnetViewModel.CopyFrom(Template.BacnetViewModel);
          ProjectVm.MailViewModel.CopyFrom(Template.MailViewModel);
          ProjectVm.ModbusViewModel.CopyFrom(Template.ModbusViewModel);
          ProjectVm.BackupViewModel.CopyFrom(Template.BackupViewModel);
          ProjectVm.SentiloViewModel.CopyFrom(Template.SentiloViewModel);
          break;

        case "UndoAll":
          IdeViewModel.Undo();
          AppViewModel.Undo();
          ProjectVm.InfoViewModel.Undo();
          ProjectVm.ModemViewModel.Undo();
          ProjectVm.BacnetViewModel.Undo();
          ProjectVm.MailViewModel.Undo();
          ProjectVm.ModbusViewModel.Undo();
          ProjectVm.BackupViewModel.Undo();
          ProjectVm.SentiloViewModel.Undo();
          break;

        case "RestoreAll":
          IdeViewModel.Restore();
          AppViewModel.Restore();
          ProjectVm.InfoViewModel.Restore();
          ProjectVm.ModemViewModel.Restore();
          ProjectVm.BacnetViewModel.Restore();
          ProjectVm.MailViewModel.Restore();
          ProjectVm.ModbusViewModel.Restore();
          ProjectVm.BackupViewModel.Restore();
          ProjectVm.SentiloViewModel.Restore();
          break;
      }
    }

    /// <summary>
    /// Runs the same four "All" commands as LocalPanelCmdExecute, for callers that do not have a
    /// panel. Any other command is ignored.
    /// </summary>
    public void ProjectPanelCmdExecute(string cmd)
    {
      if (string.IsNullOrEmpty(cmd)) return;

      switch (cmd)
      {
        case "CopyPrjToTmpAll":
          Template.IdeViewModel.CopyFrom(IdeViewModel);
          Template.AppViewModel.CopyFrom(AppViewModel);
          Template.InfoViewModel.CopyFrom(ProjectVm.InfoViewModel);
          Template.ModemViewModel.CopyFrom(ProjectVm.ModemViewModel);
          Template.BacnetViewModel.CopyFrom(ProjectVm.BacnetViewModel);
          Template.MailViewModel.CopyFrom(ProjectVm.MailViewModel);
          Template.ModbusViewModel.CopyFrom(ProjectVm.ModbusViewModel);
          Template.BackupViewModel.CopyFrom(ProjectVm.BackupViewModel);
          Template.SentiloViewModel.CopyFrom(ProjectVm.SentiloViewModel);
          break;

        case "CopyTmpToPrjAll":
          IdeViewModel.CopyFrom(Template.IdeViewModel);
          AppViewModel.CopyFrom(Template.AppViewModel);
          ProjectVm.InfoViewModel.CopyFrom(Template.InfoViewModel);
          ProjectVm.ModemViewModel.CopyFrom(Template.ModemViewModel);
          ProjectVm.BacnetViewModel.CopyFrom(Template.BacnetViewModel);
          ProjectVm.MailViewModel.CopyFrom(Template.MailViewModel);
          ProjectVm.ModbusViewModel.CopyFrom(Template.ModbusViewModel);
          ProjectVm.BackupViewModel.CopyFrom(Template.BackupViewModel);
          ProjectVm.SentiloViewModel.CopyFrom(Template.SentiloViewModel);
          break;

        case "UndoAll":
          IdeViewModel.Undo();
          AppViewModel.Undo();
          ProjectVm.InfoViewModel.Undo();
          ProjectVm.ModemViewModel.Undo();
          ProjectVm.BacnetViewModel.Undo();
          ProjectVm.MailViewModel.Undo();
          ProjectVm.ModbusViewModel.Undo();
          ProjectVm.BackupViewModel.Undo();
          ProjectVm.SentiloViewModel.Undo();
          break;

        case "RestoreAll":
          IdeViewModel.Restore();
          AppViewModel.Restore();
          ProjectVm.InfoViewModel.Restore();
          ProjectVm.ModemViewModel.Restore();
          ProjectVm.BacnetViewModel.Restore();
          ProjectVm.MailViewModel.Restore();
          ProjectVm.ModbusViewModel.Restore();
          ProjectVm.BackupViewModel.Restore();
          ProjectVm.SentiloViewModel.Restore();
          break;
      }
    }

    #endregion
    
    /// <summary>
    /// Each read of this property calls ImageCache again for the 20 by 20 icon.
    /// </summary>
    public System.Windows.Media.ImageSource ImageSave
    {
      get { return ImageCache.SvgToImage("Command/FileSave.svg", 20, 20); }
    }

    public System.Windows.Media.ImageSource ImageUndo
    {
      get { return ImageCache.SvgToImage("Command/RestoreValues.svg", 20, 20); }
    }

    /// <summary>
    /// Every access reads the WorkSpace singleton's Instance, so all settings calls in this class
    /// go to that one shared object.
    /// </summary>
    private static Model.WorkSpace.WorkSpace WorkSpace
    {
      get { return Model.WorkSpace.WorkSpace.Instance; }
    }
  }
}
