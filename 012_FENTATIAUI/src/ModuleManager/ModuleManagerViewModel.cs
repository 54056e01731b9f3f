/*
 * Drives the module manager screen: it builds the child view models for templates, project items,
 * discovery, Lora and Excel import, the DALI editors and the driver editor and tester, and exposes
 * the active and visibility flags the view binds to for switching tabs and panels. Open loads the
 * installation's modules on a background task. Ribbon commands add subnets, gateways or converters
 * after checking part-number limits. Close saves or undoes the edits on a background task and then
 * returns to the previous panel. IsWorking drives the main view's waiting indicator while these
 * tasks run, and the flyout list lets one open flyout close the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Xpf.LayoutControl;
using ResourceLoader.Images;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using FENTATIA.UI.MainView;
using FENTATIA.UI.MainView.LogMonitor;
using FENTATIA.UI.ModuleManager.DaliT8;
using FENTATIA.UI.ModuleManager.DiscoveryDali2;
using FENTATIA.UI.ModuleManager.DiscoveryHsbus;
using FENTATIA.UI.ModuleManager.Dali2;
using FENTATIA.UI.ModuleManager.DriverEditor;
using FENTATIA.UI.ModuleManager.DriverTest;
using FENTATIA.UI.ModuleManager.Excel;
using FENTATIA.UI.ModuleManager.Lora;
using FENTATIA.UI.ModuleManager.ModuleTemplates;
using FENTATIA.UI.ModuleManager.ProjectItems;
using System.Xml.Serialization;
using FENTATIA.Extensions;
using NLog;
using Application = System.Windows.Application;
using Warnings = FENTATIA.Localization.Keys.ModuleManager.Warnings;

namespace FENTATIA.UI.ModuleManager
{
    /// <summary>
    /// Most properties follow one pattern: the setter returns early when the value is unchanged and
    /// otherwise raises OnPropertyChanged. Setters that do more than that carry their own comments.
    /// </summary>
    public class ModuleManagerViewModel : BaseViewModel
    {
        /// <summary>
        /// Main view model, used for the waiting indicator, the CanReturn flag, the log monitor,
        /// the ribbon and the panel change at the end of Close.
        /// </summary>
        private readonly MainViewViewModel _mwvm;
        /// <summary>
        /// Main panel view model; the DALI loaders take its MainViewViewModel for their waiting
        /// messages, and ModuleManagerNotification is called on it once Close finishes.
        /// </summary>
        private readonly MainPanelViewModel _mpvm;

        /// <summary>
        /// The module manager the main view created last (the views that build their own view model read it).
        /// </summary>
        public static ModuleManagerViewModel Instance { get; private set; }

        #region Constructor
        /// <summary>
        /// Order matters here. Instance is assigned before any child is built, so code that reads
        /// it during those constructors gets this object. ProjectItems is created before the DALI
        /// view models that take it, and ModuleTemplate before the driver editor and tester that
        /// take it; moving those lines later would pass null to the constructors that follow.
        /// </summary>
        public ModuleManagerViewModel(MainViewViewModel mwvm, MainPanelViewModel mpvm)
        {
            _mwvm = mwvm;
            _mpvm=mpvm;
            Instance = this;
            // Created before the children, so FlyOutAddToList has a list to add to if a child
            // registers a flyout while it is being constructed.
            _flyOutList = new List<FlyOutBaseViewModel>();
            // Both expander icons start as the Open icon, which matches the defaults.
            // ToggleExpander starts false, ToggleExpanderLog starts true, and the two properties
            // use opposite icon mappings.
            ButtonExpanderImage = ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20);
            ButtonExpanderLogImage = ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20);
            ModuleTemplate = new ModuleTemplatesViewModel(this);
            ProjectItems = new ProjectItemsViewModel(this, mwvm, mpvm);
            DiscoveryHsbus = new DiscoveryHsbusViewModel(this);
            DiscoveryDali2 = new DiscoveryDali2ViewModel(this, ProjectItems);
            LoraImport = new LoraImportViewModel(this);
            ExcelImport = new ExcelImportViewModel(this);
            DaliT8 = new DaliT8ViewModel(this, ProjectItems);
            Dali2 = new Dali2ViewModel(this, ProjectItems);
            DriverEditor = new DriverEditorViewModel(this, ModuleTemplate);
            DriverTest = new DriverTestViewModel(this, ModuleTemplate);
            // Subscribe to Controller data event
            EvtService.Subscribe(OnCtrlDataEvent, CtrlDataEvent.Name);

            // An empty project opens with the side expander open and the module template tab
            // active. Setting ToggleExpander here also switches its icon to the Close one.
            if (!Project.GetAllModules().Any())
            {
                ToggleExpander = true;
                ModuleTemplateIsActive = true;
            }
        }
        #endregion

        #region Logging
        /// <summary>
        /// Shared by all instances; the catch block in Open and the writes in AddToLog go through
        /// it.
        /// </summary>
        private static NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

        #region Properties
        /// <summary>
        /// Visibility of the details group. It defaults to Visible, the first value of the enum.
        /// ModuleIsActive and AddToLog show it, and activating the DALI, driver editor or driver
        /// test views collapses it.
        /// </summary>
        public Visibility GroupDetailsVisibility
        {
            get => _groupDetailsVisibility;
            set
            {
                if (_groupDetailsVisibility == value)
                {
                    return;
                }

                _groupDetailsVisibility = value;
                OnPropertyChanged(nameof(GroupDetailsVisibility));
            }
        }
        private Visibility _groupDetailsVisibility;
        /// <summary>
        /// Passed through from the main view, so this screen shows the same log monitor instance.
        /// </summary>
        public LogMonitorViewModel LogMonitor => _mwvm.LogMonitor;

        public bool PanelLogMonitorIsActive
        {
            get => _panelLogMonitorIsActive;
            set
            {
                if (_panelLogMonitorIsActive == value)
                {
                    return;
                }

                _panelLogMonitorIsActive = value;
                OnPropertyChanged(nameof(PanelLogMonitorIsActive));
            }
        }
        /// <summary>
        /// The log panel starts active, and AddToLog sets it active again whenever an entry is
        /// written.
        /// </summary>
        private bool _panelLogMonitorIsActive = true;

        public ProjectItemsViewModel ProjectItems
        {
            get => _projectItems;
            set
            {
                if (Equals(_projectItems, value))
                {
                    return;
                }

                _projectItems = value;
                OnPropertyChanged(nameof(ProjectItems));
            }
        }
        private ProjectItemsViewModel _projectItems;

        /// <summary>
        /// Starts loading and returns at once. The waiting indicator and CanReturn = false are set
        /// on the caller's thread. A thread-pool task then adds the installation's modules, opens
        /// the template and discovery views, and refreshes the in-use driver status in the
        /// templates. The waiting indicator is cleared right after the modules are added, before
        /// those views open. If an exception occurs, it is logged and the remaining steps are
        /// skipped; the finally block restores CanReturn and IsWorking on either path.
        /// </summary>
        public void Open()
        {
            IsWorking = true;

            _mwvm.CanReturn = false;
            // Resets the progress bar before the loading task starts; Close does the same before
            // its own task.
            ProjectItems.SetProgressBarTotal("", 0, 0);
            var task = new Task(() =>
            {
                try
                {
                    ProjectItems.AddModuleFromInstallation();
                    _mwvm.CanReturn = true;
                    IsWorking = false;
                    ModuleTemplate.Open();
                    DiscoveryHsbus.Open();
                    DiscoveryDali2.Open();
                    ProjectItems.UpdateDriverStatusInUseInModuleTemplate();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Loading modules from installation failed");
                }
                finally
                {
                    _mwvm.CanReturn = true;
                    IsWorking = false;
                }
            });
            // Start schedules the task on the thread pool and Open does not wait for it, so the
            // modules are not yet loaded when Open returns.
            task.Start();

        }

        /// <summary>
        /// Opening the expander swaps its icon to the Close icon, and closing it swaps back to
        /// Open. The icon is only rebuilt when the value actually changes.
        /// </summary>
        public bool ToggleExpander
        {
            get => _toggleExpander;
            set
            {
                if (_toggleExpander != value)
                {
                    _toggleExpander = value;
                    OnPropertyChanged(nameof(ToggleExpander));
                    ButtonExpanderImage = _toggleExpander ? ImageCache.SvgToImage("Command/AdvancedSettingsClose.svg", 20, 20) : ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20);
                }
            }
        }
        private bool _toggleExpander;

        public ImageSource ButtonExpanderImage
        {
            get => _buttonExpanderImage;
            set
            {
                if (Equals(_buttonExpanderImage, value))
                {
                    return;
                }

                _buttonExpanderImage = value;
                OnPropertyChanged(nameof(ButtonExpanderImage));
            }
        }
        private ImageSource _buttonExpanderImage;

        /// <summary>
        /// Uses the reverse icon mapping of ToggleExpander: true shows the Open icon and false
        /// shows the Close icon.
        /// </summary>
        public bool ToggleExpanderLog
        {
            get => _toggleExpanderLog;
            set
            {
                if (_toggleExpanderLog != value)
                {
                    _toggleExpanderLog = value;
                    OnPropertyChanged(nameof(ToggleExpanderLog));
                    ButtonExpanderLogImage = _toggleExpanderLog ? ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20) : ImageCache.SvgToImage("Command/AdvancedSettingsClose.svg", 20, 20);
                }
            }
        }
        private bool _toggleExpanderLog = true;

        public ImageSource ButtonExpanderLogImage
        {
            get => _buttonExpanderLogImage;
            set
            {
                if (Equals(_buttonExpanderLogImage, value))
                {
                    return;
                }

                _buttonExpanderLogImage = value;
                OnPropertyChanged(nameof(ButtonExpanderLogImage));
            }
        }
        private ImageSource _buttonExpanderLogImage;

        public double PanelLogWidth
        {
            get => _panelLogWidth;
            set
            {
                if (_panelLogWidth == value)
                {
                    return;
                }

                _panelLogWidth = value;
                OnPropertyChanged(nameof(PanelLogWidth));
            }
        }
        /// <summary>
        /// Initial width of the log panel is 400.
        /// </summary>
        private double _panelLogWidth = 400;

        /// <summary>
        /// Only activation has side effects. It shows the details group, opens the details panel
        /// when a row is selected and that panel is not already open, and asks ProjectItems to
        /// build the editor for the current item. CreateEditorForCurrentItem is called even when no
        /// row is selected. Deactivation only stores the value.
        /// </summary>
        public bool ModuleIsActive
        {
            get => _moduleIsActive;
            set
            {
                if (_moduleIsActive != value)
                {
                    _moduleIsActive = value;
                    OnPropertyChanged(nameof(ModuleIsActive));
                    if (ModuleIsActive)
                    {
                        GroupDetailsVisibility = Visibility.Visible;
                        if (ProjectItems.CurrentItem != null && !ProjectItems.PanelDetailsIsActive)
                        {
                            ProjectItems.PanelDetailsIsActive = true;
                        }
                        ProjectItems.CreateEditorForCurrentItem();
                    }
                }
            }
        }

        private bool _moduleIsActive;

        public ModuleTemplatesViewModel ModuleTemplate
        {
            get => _moduleTemplate;
            set
            {
                if (Equals(_moduleTemplate, value))
                {
                    return;
                }

                _moduleTemplate = value;
                OnPropertyChanged(nameof(ModuleTemplate));
            }
        }
        private ModuleTemplatesViewModel _moduleTemplate;

        public bool ModuleTemplateIsActive
        {
            get => _moduleTemplateIsActive;
            set
            {
                if (_moduleTemplateIsActive == value)
                {
                    return;
                }

                _moduleTemplateIsActive = value;
                OnPropertyChanged(nameof(ModuleTemplateIsActive));
            }
        }
        /// <summary>
        /// Starts true, so the template tab is the default active tab even when the project already
        /// has modules.
        /// </summary>
        private bool _moduleTemplateIsActive = true;

        public LoraImportViewModel LoraImport
        {
            get => _loraImport;
            set
            {
                if (Equals(_loraImport, value))
                {
                    return;
                }

                _loraImport = value;
                OnPropertyChanged(nameof(LoraImport));
            }
        }
        private LoraImportViewModel _loraImport;

        public bool LoraImportIsActive
        {
            get => _loraImportIsActive;
            set
            {
                if (_loraImportIsActive == value)
                {
                    return;
                }

                _loraImportIsActive = value;
                OnPropertyChanged(nameof(LoraImportIsActive));
            }
        }
        private bool _loraImportIsActive;

        public Visibility LoraImportVisibility
        {
            get => _loraImportVisibility;
            set
            {
                if (_loraImportVisibility == value)
                {
                    return;
                }

                _loraImportVisibility = value;
                OnPropertyChanged(nameof(LoraImportVisibility));
            }
        }
        /// <summary>
        /// Stays hidden until ExecuteLoraImport shows it.
        /// </summary>
        private Visibility _loraImportVisibility = Visibility.Collapsed;

        public ExcelImportViewModel ExcelImport
        {
            get => _excelImport;
            set
            {
                if (Equals(_excelImport, value))
                {
                    return;
                }

                _excelImport = value;
                OnPropertyChanged(nameof(ExcelImport));
            }
        }

        private ExcelImportViewModel _excelImport;

        public bool ExcelImportIsActive
        {
            get => _excelImportIsActive;
            set
            {
                if (_excelImportIsActive == value)
                {
                    return;
                }

                _excelImportIsActive = value;
                OnPropertyChanged(nameof(ExcelImportIsActive));
            }
        }

        private bool _excelImportIsActive;

        public Visibility ExcelImportVisibility
        {
            get => _excelImportVisibility;
            set
            {
                if (_excelImportVisibility == value)
                {
                    return;
                }

                _excelImportVisibility = value;
                OnPropertyChanged(nameof(ExcelImportVisibility));
            }
        }

        /// <summary>
        /// Stays hidden until ExecuteExcelImport shows it.
        /// </summary>
        private Visibility _excelImportVisibility = Visibility.Collapsed;

        public DiscoveryHsbusViewModel DiscoveryHsbus
        {
            get => _discoveryHsbus;
            set
            {
                if (Equals(_discoveryHsbus, value))
                {
                    return;
                }

                _discoveryHsbus = value;
                OnPropertyChanged(nameof(DiscoveryHsbus));
            }
        }
        private DiscoveryHsbusViewModel _discoveryHsbus;

        public bool DiscoveryHsbusIsActive
        {
            get => _discoveryHsbusIsActive;
            set
            {
                if (_discoveryHsbusIsActive == value)
                {
                    return;
                }

                _discoveryHsbusIsActive = value;
                OnPropertyChanged(nameof(DiscoveryHsbusIsActive));
            }
        }
        private bool _discoveryHsbusIsActive;

        public bool FindDiscoveredEnabled
        {
            get => _findDiscoveredEnabled;
            set
            {
                if (_findDiscoveredEnabled == value)
                {
                    return;
                }

                _findDiscoveredEnabled = value;
                OnPropertyChanged(nameof(FindDiscoveredEnabled));
            }
        }
        private bool _findDiscoveredEnabled;

        public DaliT8ViewModel DaliT8
        {
            get => _daliT8;
            set
            {
                if (Equals(_daliT8, value))
                {
                    return;
                }

                _daliT8 = value;
                OnPropertyChanged(nameof(DaliT8));
            }
        }
        private DaliT8ViewModel _daliT8;

        /// <summary>
        /// Activating with a selected row shows a waiting message. A thread-pool task then
        /// collapses the details group, loads the selected module into DaliT8 and clears the
        /// message. With no selected row, nothing is loaded. Deactivating saves DaliT8 at once with
        /// true, whereas Close saves it with the user's choice.
        /// </summary>
        public bool DaliT8UcIsActive
        {
            get => _daliT8UcIsActive;
            set
            {
                if (_daliT8UcIsActive != value)
                {
                    _daliT8UcIsActive = value;
                    OnPropertyChanged(nameof(DaliT8UcIsActive));
                    if (DaliT8UcIsActive)
                    {
                        if (ProjectItems.CurrentItem != null)
                        {
                            _mpvm.MainViewViewModel.SetWaiting("Loading DaliT8");
                            // CurrentItem is read when the task runs, not when the tab was
                            // switched. If the selection changes in between, the newer row is the
                            // one loaded.
                            var task = new Task(() =>
                            {
                                GroupDetailsVisibility = Visibility.Collapsed;
                                DaliT8?.Load(ProjectItems.CurrentItem.Module);
                                _mpvm.MainViewViewModel.ResetWaiting();
                            });
                            task.Start();
                        }
                    }
                    else
                    {
                        DaliT8?.Save(true);
                    }
                }
            }
        }
        private bool _daliT8UcIsActive;

        #endregion//Properties

        public DiscoveryDali2ViewModel DiscoveryDali2
        {
            get => _discoveryDali2;
            set
            {
                if (Equals(_discoveryDali2, value))
                {
                    return;
                }

                _discoveryDali2 = value;
                OnPropertyChanged(nameof(DiscoveryDali2));
            }
        }
        private DiscoveryDali2ViewModel _discoveryDali2;

        public bool DiscoveryDali2IsActive
        {
            get => _discoveryDali2IsActive;
            set
            {
                if (_discoveryDali2IsActive == value)
                {
                    return;
                }

                _discoveryDali2IsActive = value;
                OnPropertyChanged(nameof(DiscoveryDali2IsActive));
            }
        }
        private bool _discoveryDali2IsActive;

        public Dali2ViewModel Dali2
        {
            get => _dali2;
            set
            {
                if (Equals(_dali2, value))
                {
                    return;
                }

                _dali2 = value;
                OnPropertyChanged(nameof(Dali2));
            }
        }
        private Dali2ViewModel _dali2;

        /// <summary>
        /// Same flow as DaliT8UcIsActive. On deactivation Save receives (true, false), while Close
        /// passes (false, save), so the two calls order their arguments differently.
        /// </summary>
        public bool Dali2UcIsActive
        {
            get => _dali2UcIsActive;
            set
            {
                if (_dali2UcIsActive != value)
                {
                    _dali2UcIsActive = value;
                    OnPropertyChanged(nameof(Dali2UcIsActive));
                    if (Dali2UcIsActive)
                    {
                        if (ProjectItems.CurrentItem != null)
                        {
                            _mpvm.MainViewViewModel.SetWaiting("Loading Dali2");
                            var task = new Task(() =>
                            {
                                GroupDetailsVisibility = Visibility.Collapsed;
                                Dali2?.Load(ProjectItems.CurrentItem.Module);
                                _mpvm.MainViewViewModel.ResetWaiting();
                            });
                            task.Start();
                        }
                    }
                    else
                    {
                        Dali2?.Save(true, false);
                    }
                }
            }
        }
        private bool _dali2UcIsActive;

        public DriverEditorViewModel DriverEditor
        {
            get => _driverEditor;
            set
            {
                if (Equals(_driverEditor, value))
                {
                    return;
                }

                _driverEditor = value;
                OnPropertyChanged(nameof(DriverEditor));
            }
        }
        private DriverEditorViewModel _driverEditor;

        public Visibility DriverEditorVisibility
        {
            get => _driverEditorVisibility;
            set
            {
                if (_driverEditorVisibility == value)
                {
                    return;
                }

                _driverEditorVisibility = value;
                OnPropertyChanged(nameof(DriverEditorVisibility));
            }
        }
        private Visibility _driverEditorVisibility = Visibility.Collapsed;

        /// <summary>
        /// On activation, collapses the details group and lets the editor recompute which of its
        /// panels are shown. Deactivation only stores the value.
        /// </summary>
        public bool DriverEditorIsActive
        {
            get => _driverEditorIsActive;
            set
            {
                if (_driverEditorIsActive != value)
                {
                    _driverEditorIsActive = value;
                    OnPropertyChanged(nameof(DriverEditorIsActive));
                    if (DriverEditorIsActive)
                    {
                        GroupDetailsVisibility = Visibility.Collapsed;
                        DriverEditor.UpdatePanelVisibility();
                    }
                }
            }
        }
        private bool _driverEditorIsActive;

        public DriverTestViewModel DriverTest
        {
            get => _driverTest;
            set
            {
                if (Equals(_driverTest, value))
                {
                    return;
                }

                _driverTest = value;
                OnPropertyChanged(nameof(DriverTest));
            }
        }
        private DriverTestViewModel _driverTest;

        public Visibility DriverTestVisibility
        {
            get => _driverTestVisibility;
            set
            {
                if (_driverTestVisibility == value)
                {
                    return;
                }

                _driverTestVisibility = value;
                OnPropertyChanged(nameof(DriverTestVisibility));
            }
        }
        private Visibility _driverTestVisibility = Visibility.Collapsed;

        public bool DriverTestDetailsIsActive
        {
            get => _driverTestDetailsIsActive;
            set
            {
                if (_driverTestDetailsIsActive == value)
                {
                    return;
                }

                _driverTestDetailsIsActive = value;
                OnPropertyChanged(nameof(DriverTestDetailsIsActive));
            }
        }
        private bool _driverTestDetailsIsActive;

        /// <summary>
        /// On activation, shows the test view and opens its details. This happens even if
        /// SetDriverReference had collapsed the test view for the current driver status.
        /// </summary>
        public bool DriverTestIsActive
        {
            get => _driverTestIsActive;
            set
            {
                if (_driverTestIsActive != value)
                {
                    _driverTestIsActive = value;
                    OnPropertyChanged(nameof(DriverTestIsActive));
                    if (DriverTestIsActive)
                    {
                        GroupDetailsVisibility = Visibility.Collapsed;
                        DriverTestVisibility = Visibility.Visible;
                        DriverTestDetailsIsActive= true;
                    }
                }
            }
        }
        private bool _driverTestIsActive;

        /// <summary>
        /// Shows or hides the test view only; the active flag is left unchanged.
        /// </summary>
        public void SetDriverTestEnabled(bool enabled)
        {
            DriverTestVisibility = enabled ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Loads a driver into both the editor and the tester. Unsaved editor changes are handled
        /// first: a yes runs the editor's Save command, and either answer then marks the data
        /// saved, so a no drops the pending flag before the reload. A null device clears both
        /// views, hides the test view and disables starting an edit, but leaves the editor's
        /// visibility as it was.
        /// </summary>
        public void SetDriverReference(DeviceInfo dev)
        {
            if (DriverEditor.DataNotSaved)
            {
                var result = WorkSpace.Dialog.ShowDialogInfo("There are unsaved changes. Do you want to save? ", FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
                // Only an explicit yes saves; any other result falls through to SetDataSaved.
                if (result == true)
                {
                    DriverEditor.PanelCmdExecute("Save");
                }
                DriverEditor.SetDataSaved();
            }
            if (dev==null)
            {
                DriverEditor.ClearData();
                DriverTest.ClearData();
                DriverTestVisibility = Visibility.Collapsed;
                DriverEditor.StartEditingEnabled = false;
                return;
            }
            // Both views reload from the same DriverInfo, so the tester works on the driver the
            // editor shows.
            DriverEditor.Reload(dev.DriverInfo);
            DriverTest.Reload(dev.DriverInfo);
            DriverEditorVisibility = Visibility.Visible;
            // The test view is shown only for built (not yet tested) or active drivers.
            // Every other status hides it.
            if (dev.DriverInfo.DriverItem.DriverStatus == StatusCodeEnum.Built
                || dev.DriverInfo.DriverItem.DriverStatus == StatusCodeEnum.AutoBuilt 
                || dev.DriverInfo.DriverItem.DriverStatus==StatusCodeEnum.Active
                || dev.DriverInfo.DriverItem.DriverStatus == StatusCodeEnum.DriverActive)
            {
                DriverTestVisibility = Visibility.Visible;
                return;
            }
            DriverTestVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Null is ignored. Duplicates are not checked, so a flyout registered twice is simply
        /// visited twice by the close loops.
        /// </summary>
        public void FlyOutAddToList(FlyOutBaseViewModel fly)
        {
            if(fly != null)_flyOutList.Add(fly);
        }

        /// <summary>
        /// Closes every registered flyout whose Type differs from the given one, so opening one
        /// flyout closes the flyouts of other types. Flyouts of the same type, including the given
        /// one, are left as they are. A null argument throws as soon as the list has an entry,
        /// because fly.Type is read inside the filter.
        /// </summary>
        public void FlyOutChanged(FlyOutBaseViewModel fly)
        {
            // ToList copies the filtered flyouts first, so the loop runs over that copy rather
            // than a lazy query over the live list.
            _flyOutList.Where(o => o.Type!=fly.Type).ToList().ForEach(o=>o.IsOpen=false);
        }

        /// <summary>
        /// Closes every registered flyout, working over a copy of the list. Close calls this first.
        /// </summary>
        public void FlyOutCloseAll()
        {
            _flyOutList.ToList().ForEach(o => o.IsOpen = false);
        }

        /// <summary>
        /// Mirrors the value into the main view's waiting state: true calls SetWaiting with
        /// _waiting and false calls ResetWaiting. Setting the same value twice does nothing, so
        /// overlapping operations share one indicator, and the first to set false ends it for all
        /// of them.
        /// </summary>
        public bool IsWorking
        {
            get => _isWorking;
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged(nameof(IsWorking));
                    if (_isWorking)
                    {
                        _mwvm.SetWaiting(_waiting);
                    }
                    else
                    {
                        _mwvm.ResetWaiting();
                    }
                }
            }
        }
        private bool _isWorking;


        #region Command Functions

        /// <summary>
        /// Shows and activates the Lora panel before asking it to open the file, so the panel is
        /// already visible when Open runs.
        /// </summary>
        public void ExecuteLoraImport(string fileName)
        {
            LoraImportVisibility = Visibility.Visible;
            LoraImportIsActive = true;
            LoraImport.Open(fileName);
        }

        /// <summary>
        /// Shows and activates the Excel panel before asking it to open the file, so the panel is
        /// already visible when Open runs.
        /// </summary>
        public void ExecuteExcelImport(string fileName)
        {
            ExcelImportVisibility = Visibility.Visible;
            ExcelImportIsActive = true;
            ExcelImport.Open(fileName);
        }

        /// <summary>
        /// Dispatches a ribbon command. Discovery commands need a connected controller; they then
        /// open the expander, activate the matching discovery tab and pass the discovery call
        /// through the dispatcher. Add commands check part-number limits before adding a subnet or
        /// module, and show a localized warning when the add is refused. Commands not listed in the
        /// switch do nothing.
        /// </summary>
        public void RibbonCommand(RibbonCmdEnum cmd)
        {
            // Counted once per call and used only by the six subnet cases below. For example, with
            // six counted submasters the check 6 < 7 passes and a seventh can be added; with
            // seven, the SubnetLimit warning is shown instead.
            var subnetcolls=ProjectItems.ModuleList.Count(o=>o.IsSubmaster && o.Module.GetPartNumber()!="RS485COM1MASTER" && o.Module.GetPartNumber() != "RS485COM2MASTER" && o.Module.GetPartNumber() != "TCPIPMASTERDCT");//filter smartuni masters

            switch (cmd) 
            {
                case RibbonCmdEnum.DiscoveryFull:
                    if (CheckConnection())
                    {
                        ToggleExpander = true;
                        DiscoveryHsbusIsActive = true;
                        // The discovery call goes through InvokeIfNotNullAndRequired on
                        // Application.Current at Normal priority, after the tab has been
                        // activated.
                        Application.Current.InvokeIfNotNullAndRequired(()=>DiscoveryHsbus.QuickDiscoveryCmd(full:true) ,DispatcherPriority.Normal);
                    }
                    break;
                case RibbonCmdEnum.DiscoveryQuick:
                    if (CheckConnection())
                    {
                        ToggleExpander = true;
                        DiscoveryHsbusIsActive = true;
                        Application.Current.InvokeIfNotNullAndRequired(()=>DiscoveryHsbus.QuickDiscoveryCmd(full:false),DispatcherPriority.Normal);
                    }
                    break;
                case RibbonCmdEnum.DiscoveryGwDali2:
                    // Gateway discovery is refused while COM1 is taken, either by an
                    // RS485COM1MASTER module or by Modbus RTU settings that use port 1. The
                    // connection is only checked after both of these tests pass.
                    if (ProjectItems.ModuleList.FirstOrDefault(o => o.IsModule && o.Module.GetPartNumber() == "RS485COM1MASTER") != null)
                    {
                        WorkSpace.Dialog.ShowDialogWarning(Warnings.Dali2ComConflictRtu.Localize());
                        break;
                    }
                    if (WorkSpace.GetModbusSettings().RtuPort == 1)
                    {
                        WorkSpace.Dialog.ShowDialogWarning(Warnings.Dali2ComConflictModbus.Localize());
                        break;
                    }
                    if (CheckConnection())
                    {
                        ToggleExpander = true;
                        DiscoveryDali2IsActive = true;
                        Application.Current.InvokeIfNotNullAndRequired(()=>DiscoveryDali2.GwDali2DiscoveryCmd(), DispatcherPriority.Normal);
                    }
                    break;
                case RibbonCmdEnum.AddGatewayDali2:
                    // COM1 cannot host an RS485COM1MASTER subnet and DALI2 gateways at the same
                    // time. At most 20 DLIMCG024 gateways are allowed: with 19 present, 19 < 20
                    // adds the twentieth; with 20, the warning is shown.
                    var master = ProjectItems.ModuleList.FirstOrDefault(o => o.IsModule && o.Module.GetPartNumber() == "RS485COM1MASTER");
                    var howManyDalies = ProjectItems.ModuleList.Count(o => o.IsModule && o.Module.GetPartNumber() == "DLIMCG024");
                    if (master != null)
                    {
                        WorkSpace.Dialog.ShowDialogWarning(Warnings.Com1AlreadyUsed.Localize());
                        break;
                    }
                    if (howManyDalies < 20)
                    {
                        // Every subnet case here follows AddSubnet with AddNewItemsToView(false).
                        ProjectItems.AddSubnet("DLIMCG024", true);
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.Dali2TooManyGateways.Localize());
                    break;
                case RibbonCmdEnum.AddSubnetRTURS485A:
                    // Mirror of the gateway rule: any DLIMCG024 blocks the COM1 master, and only
                    // one RS485COM1MASTER is allowed.
                    var master1 = ProjectItems.ModuleList.FirstOrDefault(o => o.IsModule && o.Module.GetPartNumber() == "RS485COM1MASTER");
                    if (ProjectItems.ModuleList.Count(o => o.IsModule && o.Module.GetPartNumber() == "DLIMCG024") > 0)
                    {
                        WorkSpace.Dialog.ShowDialogWarning(Warnings.Com1UsedByDali.Localize());
                        break;
                    }
                    if (master1 == null)
                    {
                        ProjectItems.AddSubnet("RS485COM1MASTER");
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.Com1AlreadyUsed.Localize());
                    break;
                case RibbonCmdEnum.AddSubnetRTURS485B:
                    // Only one RS485COM2MASTER is allowed; COM2 has no DALI2 check.
                    var master2 = ProjectItems.ModuleList.FirstOrDefault(o => o.IsModule && o.Module.GetPartNumber() == "RS485COM2MASTER");
                    if (master2 == null)
                    {
                        ProjectItems.AddSubnet("RS485COM2MASTER");
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.Com2AlreadyUsed.Localize());
                    break;
                case RibbonCmdEnum.AddSubnetSH2MCG24:
                    if (subnetcolls<7)
                    {
                        ProjectItems.AddSubnet("SH2MCG24");
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.SubnetLimit.Localize());
                    break;
                case RibbonCmdEnum.AddSubnetSBP2MCG324:
                    if (subnetcolls < 7)
                    {
                        ProjectItems.AddSubnet("SBP2MCG324");
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.SubnetLimit.Localize());
                    break;
                case RibbonCmdEnum.AddSubnetSH2DUG24:
                    if (subnetcolls < 7)
                    {
                        ProjectItems.AddSubnet("SH2DUG24");
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.SubnetLimit.Localize());
                    break;
                case RibbonCmdEnum.AddSubnetSH2WBU230N:
                    if (subnetcolls < 7)
                    {
                        ProjectItems.AddSubnet("SH2WBU230N");
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.SubnetLimit.Localize());
                    break;
                case RibbonCmdEnum.AddSubnetUwpmL1:
                    if (subnetcolls<7)
                    {
                        ProjectItems.AddSubnet("UWPMM1UL1X");
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.SubnetLimit.Localize());
                    break;
                case RibbonCmdEnum.AddSubnetUwpmL2:
                    if (subnetcolls < 7)
                    {
                        ProjectItems.AddSubnet("UWPMM1UL2X");
                        ProjectItems.AddNewItemsToView(false);
                    }
                    else WorkSpace.Dialog.ShowDialogWarning(Warnings.SubnetLimit.Localize());
                    break;
                // Converters are added from a template with no limit check and with no
                // AddNewItemsToView call afterwards.
                case RibbonCmdEnum.AddModbusConverterTcp:
                    ProjectItems.AddModuleFromTemplate("DCTCONVERTERTCP", 1, false);
                    break;
                case RibbonCmdEnum.AddModbusConverterOverTcp:
                    ProjectItems.AddModuleFromTemplate("DCTCONVERTEROVERTCP", 1, false);
                    break;
            }

        }

        /// <summary>
        /// When the installation is not connected, shows the not-connected warning and returns
        /// false, and the discovery callers then skip their command.
        /// </summary>
        private bool CheckConnection()
        {
            if (!CtrlManager.GetInstallationStateConnected())
            {
                WorkSpace.Dialog.ShowDialogWarning(Showdlg.WarnControllerIsNotConnectd.Localize());
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Leaves the module manager. With autoSave, edits are saved without asking; otherwise the
        /// user's yes/no decides. Flyouts are closed, and each DALI view is saved only if its tab
        /// is active but hidden either way. The template and discovery views are closed through the
        /// dispatcher. The rest runs on a thread-pool task: the DaliT8 close, then either saving or
        /// undoing, then ProjectItems.Close, the panel change back and the main panel notification.
        /// Close returns before that task ends.
        /// </summary>
        public void Close(bool autoSave)
        {
            var save = autoSave;
            if (!autoSave)
            {
                var answer = WorkSpace.Dialog.ShowDialogInfo((string)FENTATIA.Localization.Keys.Application.Message.Info.Save, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo);
                // Any answer other than an explicit yes leaves save false, so the edits are
                // undone.
                if (answer == true)
                {
                    save = true;
                }
            }
            FlyOutCloseAll();
            if (DaliT8UcIsActive)
            {
                DaliT8?.Save(save);
            }

            // Hidden whether or not its tab was active, so the DALI views do not stay visible
            // after the manager closes.
            DaliT8.DaliT8UcVisibility = Visibility.Collapsed;
            if (Dali2UcIsActive)
            {
                Dali2?.Save(false,save);
            }
            Dali2.Dali2UcVisibility = Visibility.Collapsed;
            // The panel beside the tree writes its edits only when another row is selected.
            if (save) Application.Current.InvokeIfNotNullAndRequired(() => ProjectItems.CurrentItem?.Editor?.GetViewModel().Save());
            Application.Current.InvokeIfNotNullAndRequired(() => ModuleTemplate.Close(), DispatcherPriority.Normal);
            Application.Current.InvokeIfNotNullAndRequired(() => DiscoveryHsbus.Close(), DispatcherPriority.Normal);
            Application.Current.InvokeIfNotNullAndRequired(() => DiscoveryDali2.Close(), DispatcherPriority.Normal);
            // From here the screen is busy: the waiting indicator is on, notifications are
            // disabled on ModuleList while it is saved or undone, and the progress bar is reset.
            IsWorking = true;
            ProjectItems.ModuleList.IsNotificationEnabled = false;
            ProjectItems.SetProgressBarTotal("",0,0);
            var task = new Task(() =>
            {
                // DaliT8.Close runs first, through the dispatcher, with the same save decision.
                Application.Current.InvokeIfNotNullAndRequired(() => DaliT8.Close(save), DispatcherPriority.Normal);
                if (save)
                {
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        // The driver editor is saved through the dispatcher only when it has
                        // unsaved data, and SetDataSaved then clears that flag.
                        if (DriverEditor.DataNotSaved)
                        {
                            DriverEditor.PanelCmdExecute("Save");
                            DriverEditor.SetDataSaved();
                        }
                    }, DispatcherPriority.Normal);
                    // Locations are saved before modules, and the DALI2 groups and gears are
                    // updated only after both have been saved.
                    ProjectItems.SaveLocations();
                    ProjectItems.SaveModules();
                    ProjectItems.RegenerateDali2Groups();
                    ProjectItems.UpdateDali2GearsInFxSmartLight();
                }
                else
                {
                    // Without save, locations and modules are rolled back instead, and no DALI2
                    // data is regenerated.
                    ProjectItems.UndoLocations();
                    ProjectItems.UndoModules();
                }
                // After saving or undoing, ProjectItems is closed, the main view returns to the
                // previous panel and the main panel is notified, all still on the task thread.
                ProjectItems.Close();
                _mwvm.ChangePanel(PanelTypeEnum.P08_ReturnBack);
                _mpvm.ModuleManagerNotification();
            });
            task.Start();
        }

        #region Events handling
        /// <summary>
        /// Handler for each controller data event, subscribed in the constructor. It reads the main
        /// view's ModuleManagerRibbon and discards the value, so its only effect is whatever
        /// evaluating that getter does.
        /// </summary>
        private void OnCtrlDataEvent(IEventArgs ea)
        {
            _ = _mwvm.ModuleManagerRibbon;
        }
        #endregion

        #region Log
        /// <summary>
        /// Makes the log visible before writing to it: shows the details group, expands the log and
        /// activates its panel. Error and Warning both go to AddError, and every other level goes
        /// to AddInfo. The tag is passed as a one-element array.
        /// </summary>
        public void AddToLog(LogEnum level, string log, string tag)
        {
            GroupDetailsVisibility = Visibility.Visible;
            ToggleExpanderLog = true;
            PanelLogMonitorIsActive = true;
            switch (level)
            {
                case LogEnum.Error:
                    Logger.AddError(log, new[] { tag });
                    break;
                case LogEnum.Warning:
                    Logger.AddError(log, new[] { tag });
                    break;
                default:
                    Logger.AddInfo(log, new[] { tag });
                    break;
            }
        }
        #endregion

        #region Resources
        /// <summary>
        /// These resolve on each access, so they read the current singleton rather than one cached
        /// at construction; the Project accessor serves the empty-project check in the constructor.
        /// </summary>
        private static WorkSpace WorkSpace => WorkSpace.Instance;
        /// <summary>
        /// Fetched from the factory on every access; the constructor uses it once to subscribe to
        /// controller data events.
        /// </summary>
        protected static IEventService EvtService => FactoryEventService.GetEventService();
        private Project Project => Project.GetInstance();
        private static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
        /// <summary>
        /// Flyouts registered through FlyOutAddToList; FlyOutChanged and FlyOutCloseAll close them.
        /// </summary>
        private readonly IList<FlyOutBaseViewModel> _flyOutList;
        /// <summary>
        /// Text passed to SetWaiting when IsWorking turns true.
        /// </summary>
        private const string _waiting = "";

        #endregion //Resources
    }
}
