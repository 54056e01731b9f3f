/*
 * Backs the template manager. On construction it wires four commands, sets up two observable
 * collections each wrapped in a ListCollectionView, fills the localized labels, and starts a
 * thread that scans the installation singleton for car park sensor, counter and indicator modules.
 * That thread adds one InstallationModuleViewModel per matching module while IsWorking is true,
 * and IsWorking keeps the commands disabled until the scan ends. The template list is changed only
 * through the commands, which read SelectedTemplateObject and TemplateObjectItems and set IsDone.
 */
using System.Linq;
using System.Windows.Data;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.TemplateManager.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.TemplateManager
{
    public class UcTemplateManagerViewModel : BaseViewModel
    {
        #region Local Variables

        Localization _locals;

        #region Commands

        AddNewTemplateCommand _add;
        RemoveTemplateCommand _remove;
        ApplyToSelectedCommand _applyToSelected;
        CloseCommand _close;

        #endregion

        AsyncObservableCollection<InstallationModuleViewModel> _installationModulesItems = null;
        ListCollectionView _installationModulesItemsViewSource;

        AsyncObservableCollection<TemplateObjectViewModel> _templateObjectItems = null;

        ListCollectionView _templateObjectItemsViewSource;

        bool _isWorking = false;
        bool _isDone;

        TemplateObjectViewModel _selectedTemplateObject;

        #endregion

        /// <summary>
        /// For a module, returns the full path of its image file; for null, returns a fixed pack
        /// URI to a resource image.
        /// </summary>
        static string GetImagePath(IModule mod)
        {
            if (mod != null)
                return mod.Informations.ImageFileInfo.FullName;
            else
            {
                return "pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png";
            }
        }

        #region Constructor

        public UcTemplateManagerViewModel()
        {
            // Each command subscribes to PropertyChanged as it is built. This must happen before
            // the thread started at the end of the constructor changes IsWorking.
            Add = new AddNewTemplateCommand(this);
            Remove = new RemoveTemplateCommand(this);
            ApplyToSelected = new ApplyToSelectedCommand(this);
            Close = new CloseCommand(this);

            _installationModulesItems = new AsyncObservableCollection<InstallationModuleViewModel>();
            // The view wraps this exact collection instance, so items the thread adds later appear
            // through it.
            InstallationModulesItemsViewSource = new ListCollectionView(_installationModulesItems);

            _templateObjectItems = new AsyncObservableCollection<TemplateObjectViewModel>();
            TemplateObjectItemsViewSource = new ListCollectionView(_templateObjectItems);

            Locals = new Localization();

            // Labels are filled before the constructor returns. Localization raises no change
            // notification, so values set after a binding has read them would not show.
            LocalizeComponent();

            // Launch the thread that will do the initialization
            var threadNetworks = new System.Threading.Thread(ThreadInitModuleList);
            // Started last, after the collections and labels exist, because the thread writes into
            // InstallationModulesItems straight away. A thread created this way is a foreground
            // thread, so it keeps the process alive until the scan finishes.
            threadNetworks.Start();
        }
        #endregion

        #region Methods



        void ThreadInitModuleList()
        {
            // Set from this worker thread, not the UI thread, and the commands forward the
            // resulting CanExecuteChanged through their dispatcher.
            IsWorking = true;

            // Get Installation Modules from current installation where Part Number <=> Car Park (Sensor / Counter / Indicator)
            foreach (IModule imod in CurrInstallation.AllModules)
            {
                // Each module is fetched again through the installation indexer by its UId. It is
                // kept only if that lookup yields an IModule and skipped otherwise.
                var mod = CurrInstallation[imod.UId] as IModule;
                if (mod != null)
                {
                    // Force network localization
                    mod.GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();

                    // The tests run in this order, so a part number matching more than one is
                    // listed once, under the first match. Modules that match none are not listed,
                    // and the three branches build identical entries.
                    if (mod.PartNumber.IsCarParkSensorModule())
                    {
                        var vmMod = new InstallationModuleViewModel
                        {
                            ImagePath = GetImagePath(mod),
                            LocationName = mod.CurrentLocation.Name,
                            ModuleId = mod.UId,
                            Name = mod.Name,
                            PartNumber = mod.PartNumber.ToUserString(),
                            SinAddress = mod.FormattedSin,
                            Network = mod.GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork()
                        };
                        InstallationModulesItems.Add(vmMod);
                    }

                    else if (mod.PartNumber.IsCarParkCounterModule())
                    {
                        var vmMod = new InstallationModuleViewModel
                        {
                            ImagePath = GetImagePath(mod),
                            LocationName = mod.CurrentLocation.Name,
                            ModuleId = mod.UId,
                            Name = mod.Name,
                            PartNumber = mod.PartNumber.ToUserString(),
                            SinAddress = mod.FormattedSin,
                            Network = mod.GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork()
                        };
                        InstallationModulesItems.Add(vmMod);
                    }

                    else if (mod.PartNumber.IsCarParkIndicatorModule())
                    {
                        var vmMod = new InstallationModuleViewModel
                        {
                            ImagePath = GetImagePath(mod),
                            LocationName = mod.CurrentLocation.Name,
                            ModuleId = mod.UId,
                            Name = mod.Name,
                            PartNumber = mod.PartNumber.ToUserString(),
                            SinAddress = mod.FormattedSin,
                            Network = mod.GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork()
                        };
                        InstallationModulesItems.Add(vmMod);
                    }
                }
            }

            // Reached only when the whole loop completes. It re-enables the commands through the
            // IsWorking notification.
            IsWorking = false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Evaluated on every access, so each use during the scan calls Installation.GetInstance
        /// again.
        /// </summary>
        Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        // Localization
        public Localization Locals
        {
            get { return _locals; }
            set
            {
                if (Equals(_locals, value)) return;
                _locals = value;
                OnPropertyChanged("Locals");
            }
        }

        // Commands
        public AddNewTemplateCommand Add
        {
            get { return _add; }
            set
            {
                if (Equals(_add, value)) return;
                _add = value;
                OnPropertyChanged("Add");
            }
        }
        public RemoveTemplateCommand Remove
        {
            get { return _remove; }
            set
            {
                if (Equals(_remove, value)) return;
                _remove = value;
                OnPropertyChanged("Remove");
            }
        }
        public ApplyToSelectedCommand ApplyToSelected
        {
            get { return _applyToSelected; }
            set
            {
                if (Equals(_applyToSelected, value)) return;
                _applyToSelected = value;
                OnPropertyChanged("ApplyToSelected");
            }
        }
        public CloseCommand Close
        {
            get { return _close; }
            set
            {
                if (Equals(_close, value)) return;
                _close = value;
                OnPropertyChanged("Close");
            }
        }

        // Collections
        public AsyncObservableCollection<InstallationModuleViewModel> InstallationModulesItems
        {
            get { return _installationModulesItems; }
            set
            {
                // Replacing the collection here does not change
                // InstallationModulesItemsViewSource, which still wraps the instance created in
                // the constructor.
                if (Equals(_installationModulesItems, value)) return;
                _installationModulesItems = value;
                OnPropertyChanged("InstallationModulesItems");
            }
        }
        public ListCollectionView InstallationModulesItemsViewSource
        {
            get { return _installationModulesItemsViewSource; }
            set
            {
                if (Equals(_installationModulesItemsViewSource, value)) return;
                _installationModulesItemsViewSource = value;
                OnPropertyChanged("InstallationModulesItemsViewSource");
            }
        }

        // Template Selection (from Template Database)
        public AsyncObservableCollection<TemplateObjectViewModel> TemplateObjectItems
        {
            get { return _templateObjectItems; }
            set
            {
                // As with the module list, TemplateObjectItemsViewSource keeps wrapping the
                // constructor's instance if this is replaced. AddNewTemplateCommand and
                // RemoveTemplateCommand act on whatever this property returns.
                if (Equals(_templateObjectItems, value)) return;
                _templateObjectItems = value;
                OnPropertyChanged("TemplateObjectItems");
            }
        }

        public ListCollectionView TemplateObjectItemsViewSource
        {
            get { return _templateObjectItemsViewSource; }
            set
            {
                if (Equals(_templateObjectItemsViewSource, value)) return;
                _templateObjectItemsViewSource = value;
                OnPropertyChanged("TemplateObjectItemsViewSource");
            }
        }

        // state flags

        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                // Notifies both names on every real change, because IsNotWorking is computed from
                // IsWorking and has no field or setter of its own. The commands listen only for
                // "IsWorking".
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                    OnPropertyChanged("IsNotWorking");
                }
            }
        }

        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                // Set true by CloseCommand and announced through PropertyChanged. Notification is
                // raised only when the value changes, so a second close does not notify again.
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                }
            }
        }

        public bool IsNotWorking
        {
            get { return (!IsWorking); }
        }

        // Selected template
        public TemplateObjectViewModel SelectedTemplateObject
        {
            get { return _selectedTemplateObject; }

            set
            {
                // Read by RemoveTemplateCommand when it runs. Notification is raised only when a
                // different object is assigned.
                if (_selectedTemplateObject != value)
                {
                    _selectedTemplateObject = value;
                    OnPropertyChanged("SelectedTemplateObject");
                }
            }
        }
        #endregion

        #region Nested Types
        /// <summary>
        /// Plain label holder filled by LocalizeComponent; its properties raise no change
        /// notification.
        /// </summary>
        public class Localization
        {
            public string WindowTitle { get; set; }
            public string CmdAddLabel { get; set; }
            public string CmdRemoveLabel { get; set; }
            public string CmdApplyToSelectedLabel { get; set; }
            public string CmdCloseLabel { get; set; }
        }
        #endregion

        #region Unscripted Methods
        void LocalizeComponent()
        {
            Locals.WindowTitle = UILabels.TemplateManager.Localize();

            Locals.CmdAddLabel = UILabels.Add.Localize();
            Locals.CmdRemoveLabel = UILabels.Remove.Localize();
            Locals.CmdApplyToSelectedLabel = UILabels.ApplyToSelected.Localize();
            Locals.CmdCloseLabel = UILabels.Close.Localize();

        }
        #endregion
    }
}
