/*
 * Builds an editable view of the controller's Modbus slave map and writes the user's edits back
 * when the window is confirmed. At load it compiles the map and walks the input registers, then
 * the holding registers. Each register becomes a signal row, and each owning element gets one
 * header row marked by ProviderId -1; all rows sit in one flat collection that the tree control
 * shows. Editor and checkbox handlers copy virtual mode, IDs and publish flags from the selected
 * header onto its signal rows, and a filter panel rebuilds the grid criteria on every change.
 * Confirming sends all published rows for validation and closes only when no errors come back; the
 * closing handler then sends one update token per changed row, while cancelling restores the
 * original Modbus ID and only drops the rows' links to the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Core;
using System.ComponentModel;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using FENTATIA.Localization;
using System.Globalization;
using FENTATIA.Model.Interfaces;
using FENTATIA.Extensions;
using FENTATIA.UI.Extensions;


using System.Windows.Threading;
using FENTATIA.UI.Helpers;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Management.Modbus.Slave;
using FENTATIA.Model.Management.Modbus.Slave.Tokens.Requests;
using FENTATIA.Model.Management.Modbus.Slave.Tokens;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Windows.ModbusManagement
{
    /// <summary>
    /// Questa classe mi permette l'estrazione della mappa Modbus
    /// </summary>
    public partial class ModbusManagement : DXWindow
    {
        /// <summary>
        /// Flat list that mixes header rows (ProviderId -1) and signal rows (ProviderId equal to
        /// the owner element's UId); it is the tree's ItemsSource and the input to validation and
        /// write-back.
        /// </summary>
        private ObservableCollection<ModbusManagementViewModel> _ocMmvm;
        /// <summary>
        /// Owner element UIds whose header row has already been added during the current build, so
        /// each owner gets at most one header; cleared at the start of each build.
        /// </summary>
        private List<int> _addedProviderId;

        /// <summary>
        /// Class logger, used here to record duplicate UIds found while building rows.
        /// </summary>
        protected static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Largest value that fits a 16-bit Modbus register address; a published row whose address
        /// or virtual address is above it is flagged in error when the rows are built.
        /// </summary>
        private const int MAXREGISTERVALUE = 65535;
        /// <summary>
        /// Installation Modbus ID captured when the window opens; the cancel button writes it back
        /// into the document.
        /// </summary>
        private int OriginalControllerID { get; set; }
        /// <summary>
        /// Backing model for the filter panel; each of its property changes rebuilds the grid
        /// filter.
        /// </summary>
        private FilterModbusManagementViewModel FilterViewModel { get; set; }
        /// <summary>
        /// UIds already placed in the collection, checked for header and signal rows alike, so a
        /// second row with the same UId is dropped, unpublished and logged instead of being shown
        /// twice.
        /// </summary>
        List<int> lsCheckIdDoppi;
        /// <summary>
        /// Set while the window closes so the edit and checkbox handlers ignore value changes
        /// caused by unbinding the grid; reset to false at the end of each build.
        /// </summary>
        private bool isClosingWindow;
        /// <summary>
        /// Progress counter shared by the three progress-bar loops; each loop resets it before use.
        /// </summary>
        private int indx;
        /// <summary>
        /// Timer started after a check or a failed confirm; its tick hides the result label after
        /// 10 seconds and stops itself, so it acts once per start.
        /// </summary>
        readonly DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// Builds all rows before binding, so the grid receives a complete collection. In the
        /// designer the build still runs, but binding, filter hookup and timer setup are skipped.
        /// The first row is selected so the propagation handlers have a CurrentSelectedRow before
        /// the user clicks anything.
        /// </summary>
        public ModbusManagement()
        {
            _logger = NLog.LogManager.GetCurrentClassLogger();
            lsCheckIdDoppi = new List<int>();
            OriginalControllerID = Installation.GetInstance().Document.ModbusId;
            _ocMmvm = new ObservableCollection<ModbusManagementViewModel>();
            FilterViewModel = new FilterModbusManagementViewModel();
            _addedProviderId = new List<int>();
            InitializeComponent();
            LocalizeComponent();
            InitTreeView();
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }
            this.treeViewModbus.ItemsSource = this._ocMmvm;
            this.gridFilterOptions.DataContext = this.FilterViewModel;
            this.FilterViewModel.PropertyChanged += FilterViewModel_PropertyChanged;
            if (_ocMmvm.Count > 0)
            {
                this.treeViewModbus.SelectedItem = _ocMmvm[0];
                CurrentSelectedRow = _ocMmvm[0];
            }
            // Automatic widths are turned off so BestFitColumns sizes each column to its content
            // once.
            this.treeViewModbus.View.PrintAutoWidth = false;
            this.treeViewModbus.View.AutoWidth = false;
            this.treeViewModbus.View.BestFitColumns();
            timer.Tick += OnTimedEvent;
            timer.Interval = new TimeSpan(0, 0, 10);
            // Clears any application-wide cursor override so the normal cursor shows once the
            // window is ready.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Sets button, column and label texts from localized resources; the hex address column
        /// reuses the address label with a fixed suffix.
        /// </summary>
        private void LocalizeComponent()
        {
            btnCancel.Content = Keys.Application.CommonEntries.Button.Cancel;
            btnClose.Content = Keys.Application.CommonEntries.Button.Ok;
            this.Title = UI.Common.UILabels.ModbusManagement.Localize();
            this.ckIsInError.Content = UI.Common.UILabels.IsInError.Localize();
            this.ckIsIsPublished.Content = UI.Common.UILabels.IsPublished.Localize();
            this.textExpander.Header = UI.Common.UILabels.FilterOptions.Localize();
            this.colName.Header = Keys.Application.CommonEntries.Name;
            this.colPartNumber.Header = Keys.Application.CommonEntries.PartNumber;
            this.colIsInVirtualMode.Header = UI.Common.UILabels.IsInVirtualMode.Localize();
            this.colCurrentLocation.Header = Keys.Application.CommonEntries.Location;
            this.colNetwork.Header = UI.Common.UILabels.Network.Localize();
            this.colRegType.Header = UI.Common.UILabels.Type.Localize();
            this.colRegister.Header = UI.Common.UILabels.Address.Localize();
            this.colRegisterHex.Header = UI.Common.UILabels.Address.Localize() + " (Hex)";
            this.colRegLenght.Header = UI.Common.UILabels.LenghtWord.Localize();
            this.colMult.Header = UI.Common.UILabels.Mult.Localize();
            this.colSystemName.Header = UI.Common.UILabels.SystemName.Localize();
            this.colMeasureUnit.Header = UI.Common.UILabels.UnitOfMeasure.Localize();
            this.btnRegenerateModbusMap.Content = UI.Common.UILabels.RegenerateModbusMap.Localize();
            this.btnCollapseAll.Content = UI.Common.UILabels.CollapseAll.Localize();
            this.btnExpandAll.Content = UI.Common.UILabels.ExpandAll.Localize();
            this.lblShowHideFunctions.Content = UI.Common.UILabels.ShowHideAllFunctions.Localize();
            this.lblShowHideModules.Content = UI.Common.UILabels.ShowHideAllModules.Localize();
            this.btnCheckConfiguration.Content = UI.Common.UILabels.CheckData.Localize() ;
        }

        /// <summary>
        /// Compiles the slave map, then creates rows for every register while a feedback window
        /// shows progress; DoEvents lets that window repaint because the work runs on the UI
        /// thread. This method only adds rows, so a rebuild needs _ocMmvm cleared first, as
        /// btnRegenerateModbusMap_Click does.
        /// </summary>
        void InitTreeView()
        {
            lsCheckIdDoppi.Clear();
            ModbusSlaveManager.Instance.ProcessCompile();

            #region ESTRAZIONE COMPLETA DELLA MAPPA
            ModbusManagementFeedbackWindow ffw = new ModbusManagementFeedbackWindow(true);
            ffw.Show();
            ffw.progressBar.Maximum = 100;
            ffw.progressBar.Value = 0;
            ffw.progressBar.Content = "0 %";
            indx = 0;
            System.Windows.Forms.Application.DoEvents();
            // Each register advances the bar by an equal share of 100 %: with 150 input and 50
            // holding registers the step is 0.5, so the register at indx 36 shows 18 %.
            double progress = 100d/(ModbusManager.InputRegister.Count + ModbusManager.HoldingRegister.Count );
            _addedProviderId.Clear();
            // Input registers are read before holding registers; the row order this produces is
            // also the order in which ValidateDataForConfirm numbers its entries.
            foreach (var mapItem in ModbusManager.GetInputRegister())
            {
                ffw.progressBar.Value = (int)(indx * progress);
                ffw.progressBar.Content = ((int)(indx * progress)).ToString() + " %";
                System.Windows.Forms.Application.DoEvents();
                indx++;
                PopulateViewModel(mapItem );
            }
            foreach (var mapItem in ModbusManager.GetHoldingRegister())
            {
                ffw.progressBar.Value = (int)(indx * progress);
                ffw.progressBar.Content = ((int)(indx * progress)).ToString() + " %";
                System.Windows.Forms.Application.DoEvents();
                indx++;
                PopulateViewModel(mapItem );
            }
            // Links each header row to its signal rows: every row whose ProviderId equals the
            // header's UId is appended to the header's Register list and points back through
            // Provider. It runs after both passes so signal rows of either register type are
            // found.
            foreach (var provider in _ocMmvm.Where(x => x.ProviderId == -1))
            {
                    var rows = _ocMmvm.Where(r => r.ProviderId == provider.UId).ToList();
                    foreach (var row in rows)
                    {
                        provider.Register.Add(row);
                        row.Provider = provider;
                    }
            }
            // Forces the bar to 100 % before closing, since the loop's last step stops one step
            // short of it.
            ffw.progressBar.Value = 100;
            ffw.progressBar.Content = 100.ToString() + " %";
            ffw.Close();
            System.Windows.Forms.Application.DoEvents();
            #endregion
            // Re-enables the edit handlers, which the closing handler blocks.
            isClosingWindow = false;

        }
        /// <summary>
        /// Turns one map register into a signal row and, the first time its owner element is seen,
        /// into a header row as well. Registers whose content is marked IsSafe are skipped
        /// entirely, and rows are added to the collection only when the content IsAvailable.
        /// </summary>
        private void PopulateViewModel(ModbusRegister  mapItem)
        {

            if (mapItem.MappedContent.IsSafe)
            {
                return;
            }
            // Owner element looked up in the installation by the map's primary UId; whether it is
            // a function or a module decides which columns the rows fill.
            var provider = CurInstallation[mapItem.OwnerMap.InstallationMappedElement.PrimaryUId];

            var mappedOutput = mapItem.MappedContent as ContentData;
            // The owner is recorded only when its header is actually added, so if the owner's
            // first register is not available the header is built again for its next register.
            if (!_addedProviderId.Contains(mapItem.OwnerMap.InstallationMappedElement.PrimaryUId))
            {
                #region ACQUISIZIONE MODULO TITOLO
                var viewModelProvider = new ModbusManagementViewModel();
                viewModelProvider.IsInError = false;
                viewModelProvider.UId = provider.UId;
                // ProviderId -1 marks a header row; every handler, the validation and the
                // write-back use it to tell headers from signals.
                viewModelProvider.ProviderId = -1;
                viewModelProvider.ObjName = provider.Name;
                viewModelProvider.IsPublished = true;
                viewModelProvider.CurrentMappedItem = mapItem;
                // Only headers show the virtual-mode editor; the propagation handlers pick targets
                // by IsVirtualModeVisible false, so headers never receive copied values.
                viewModelProvider.IsVirtualModeVisible = true;

                // Function owners show their localized family in the part-number column; module
                // owners show part number, SIN and network address instead.
                if (provider is IFunction)
                {
                    viewModelProvider.IsFunction = true;
                    viewModelProvider.ProviderPartNumber = (provider as IFunction).Family.Localize();
                    viewModelProvider.ImagePath = ImageLoaderHelper.GetImageFileInfo(provider);
                    var covProvider = (provider as IFunction);
                    viewModelProvider.ObjectLocation = covProvider.CurrentLocation.Name;


                }
                else if (provider is IModule)
                {
                    var covProvider = (provider as IModule);
                    viewModelProvider.IsFunction = false;
                    viewModelProvider.ProviderPartNumber = covProvider.PartNumber.ToUserString();
                    viewModelProvider.ImagePath = covProvider.Informations.ImageFileInfo.FullName;
                    viewModelProvider.ObjectLocation = covProvider.CurrentLocation.Name;
                    viewModelProvider.OwnerSin = covProvider.FormattedSin;
                    viewModelProvider.OwnerNetwork = covProvider.AddressAsLocalizedText();
                }
                viewModelProvider.ModbusRegisterType = string.Empty;
                viewModelProvider.ModbusRegisterLenght = string.Empty;
                // Virtual mode starts on when the owner map has a device virtual address; the
                // shown virtual ID is that address, or the default value when there is none.
                viewModelProvider.IsInVirtualMode = mapItem.OwnerMap.DeviceVirtualAddress != null;
                viewModelProvider.VirtualIdValue = mapItem.OwnerMap.DeviceVirtualAddress.GetValueOrDefault().ToString(CultureInfo.InvariantCulture);
                viewModelProvider.ModbusIdValue = CurInstallation.Document.ModbusId.ToString(CultureInfo.InvariantCulture);

                viewModelProvider.IsPublishedVisible = false;
                viewModelProvider.ModbusRegisterValue = string.Empty;
                viewModelProvider.IsRowChanged = false;
                // Only header rows are subscribed, so the handler reacts to a header's
                // virtual-mode checkbox.
                viewModelProvider.PropertyChanged += ommvm_PropertyChanged;
                #endregion
                // A header whose UId is already present is not shown: the register's content is
                // unpublished and the duplicate is logged with name, part number and location.
                if (mapItem.MappedContent.IsAvailable )
                {
                    _addedProviderId.Add(mapItem.OwnerMap.InstallationMappedElement.PrimaryUId);
                    if (!lsCheckIdDoppi.Contains(viewModelProvider.UId))
                    {
                        _ocMmvm.Add(viewModelProvider);
                        lsCheckIdDoppi.Add(viewModelProvider.UId);
                    }
                    else
                    {
                        mapItem.MappedContent.IsPublished = false;
                        _logger.AddError(string.Format(LogsLabels.Duplicate_Uid.Localize(), viewModelProvider.UId, viewModelProvider.ObjName, viewModelProvider.ProviderPartNumber, viewModelProvider.ObjectLocation), new[] { "Developer", "ModbusManagement", "Duplicate", "Tool" }, null);
                    }

                }
            }

            #region ACQUISIZIONE SINGOLO SEGNALE
            var viewModel = new ModbusManagementViewModel();
            viewModel.IsInError = false;
            viewModel.ObjName = mappedOutput.Name;
            viewModel.IsVirtualModeVisible = false;
            viewModel.IsPublished = mapItem.MappedContent.IsPublished;
            viewModel.IsPublishedVisible = true;
            // The signal row's UId is the installation element mapped by this register, and its
            // ProviderId is the owner's UId, which is how it attaches to its header.
            viewModel.UId = mapItem.MappedContent.GetMappedInstallationUid();
            viewModel.ProviderId = mapItem.OwnerMap.InstallationMappedElement.PrimaryUId;

            viewModel.ModbusRegisterType = mapItem.MappedContent.FunctionCode.Localize();
            // Length text joins the data type with the word count, so a two-word value reads as
            // its data type followed by ( 2 Word ).
            viewModel.ModbusRegisterLenght = mappedOutput.DataType + " ( " + mapItem.MappedContent.NumOfWords.ToString(CultureInfo.InvariantCulture) + " Word )";

            // The virtual address is the owner map's register for the same mapped UId, looked up
            // in the input-register table for read-input content and in the holding-register table
            // otherwise.
            if (mapItem.MappedContent.FunctionCode == Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister)
            {
                ModbusRegister mappedInput =
                    mapItem.OwnerMap.GetMappedItemInputRegister(mapItem.MappedContent.GetMappedInstallationUid());
                viewModel.ModbusRegisterValueVirtual = mappedInput.Address.ToString(CultureInfo.InvariantCulture);

            }
            else
            {
                ModbusRegister  mappedInput =
                    mapItem.OwnerMap.GetMappedItemHoldingRegister(mapItem.MappedContent.GetMappedInstallationUid());
                viewModel.ModbusRegisterValueVirtual = mappedInput.Address.ToString(CultureInfo.InvariantCulture);

            }
            // Set from the owner's family first, then replaced by the part number when the owner
            // is a module.
            viewModel.ProviderPartNumber = provider.Family.Localize();
            viewModel.IsInVirtualMode = mapItem.OwnerMap.DeviceVirtualAddress != null;
            viewModel.VirtualIdValue = mapItem.OwnerMap.DeviceVirtualAddress.GetValueOrDefault().ToString(CultureInfo.InvariantCulture);
            viewModel.ModbusIdValue = CurInstallation.Document.ModbusId.ToString(CultureInfo.InvariantCulture);
            if (provider is IFunction)
            {
                viewModel.IsFunction = true;
                var covProvider = (provider as IFunction);
                viewModel.ProviderPartNumber = provider.Family.Localize();
                viewModel.ObjectLocation = covProvider.CurrentLocation.Name;
            }
            else if (provider is IModule)
            {
                viewModel.IsFunction = false;
                var covProvider = (provider as IModule);
                viewModel.ProviderPartNumber = covProvider.PartNumber.ToUserString();
                viewModel.OwnerSin = covProvider.FormattedSin;
                viewModel.ObjectLocation = covProvider.CurrentLocation.Name;
                viewModel.OwnerNetwork = covProvider.AddressAsLocalizedText();
            }
            // Signals take their image from their own element and re-derive IsFunction from the
            // signal's provider, overriding the owner-based value set above; any other mapped
            // element gets a fixed packaged icon.
            var originalSignal = CurInstallation[mapItem.MappedContent.GetMappedInstallationUid()];
            if (originalSignal is ISignal)
            {
                var covSignal = (originalSignal as ISignal);
                viewModel.IsFunction = covSignal.Provider is IFunction;
                viewModel.ImagePath = ImageLoaderHelper.GetImageFileInfo(covSignal);
            }
            else
            {
                viewModel.ImagePath = "pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png";
            }
            viewModel.CurrentMappedItem = mapItem;
            viewModel.SystemName = mappedOutput.SystemName;
            viewModel.MeasureUnit = mappedOutput.MeasureUnit;
            viewModel.Multiplier = mappedOutput.Multiplier;
            // Addresses are kept as text; validation and write-back parse them back with
            // Convert.ToInt32.
            viewModel.ModbusRegisterValue = mapItem.Address.ToString();
            // Only published rows are range-checked: address 70000 starts the row in error, while
            // address 400 with virtual address 65535 does not. A value that does not parse leaves
            // the row not in error.
            try
            {
                if (mapItem .MappedContent.IsPublished )
                {
                    viewModel.IsInError = ((Convert.ToInt32(viewModel.ModbusRegisterValue) > MAXREGISTERVALUE) || (Convert.ToInt32(viewModel.ModbusRegisterValueVirtual) > MAXREGISTERVALUE));
                }
            }
            catch { }

            viewModel.IsRowChanged = false;

            #endregion
            // Same duplicate rule as for headers; because the UId set is shared, a signal whose
            // UId matches an already added header is also dropped.
            if (mapItem.MappedContent.IsAvailable)
            {
                if (!lsCheckIdDoppi.Contains(viewModel.UId))
                {
                    _ocMmvm.Add(viewModel);
                    lsCheckIdDoppi.Add(viewModel.UId);
                }
                else
                {
                    mapItem.MappedContent.IsPublished = false;
                    _logger.AddError(string.Format(LogsLabels.Duplicate_Uid.Localize(), viewModel.UId, viewModel.ObjName, viewModel.ProviderPartNumber, viewModel.ObjectLocation), new[] { "Developer", "ModbusManagement", "Duplicate", "Tool" }, null);
                }
            }
        }

        /// <summary>
        /// qundo cambia il flag InVirtualMode, 
        /// lo riporto sui segnali dello stesso provider
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ommvm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The value copied comes from the selected row, re-read from the grid selection first,
            // not from the header that raised the event, so the copy reaches the sender's signals
            // only while that header is selected.
            if (e.PropertyName == "IsInVirtualMode")
            {
                if (treeViewModbus.SelectedItems != null && treeViewModbus.SelectedItems.Count > 0)
                {
                    CurrentSelectedRow = (treeViewModbus.SelectedItems[0] as ModbusManagementViewModel);
                }
                if (CurrentSelectedRow != null)
                {
                    // Targets are the signal rows under the selected row; ToList takes the
                    // matching rows before any of them is changed.
                    foreach (var rowOfObs in _ocMmvm.Where(a => a.ProviderId == CurrentSelectedRow.UId && a.IsVirtualModeVisible == false).ToList())  //UID_PAGINA
                    {
                        rowOfObs.IsInVirtualMode = CurrentSelectedRow.IsInVirtualMode;
                    }
                }
            }

        }

        /// <summary>
        /// Shortcuts to the singletons used throughout: the slave manager, the current installation
        /// and the configuration model that provides dialogs.
        /// </summary>
        private static ModbusSlaveManager ModbusManager
        {
            get { return ModbusSlaveManager.Instance; }
        }
        private static Installation CurInstallation
        {
            get { return Installation.GetInstance(); }
        }
        private static ConfigurationModel ConfigurationModel
        {
            get { return ConfigurationModel.Instance; }
        }
        /// <summary>
        /// Row whose values the propagation handlers copy; refreshed from the grid selection by
        /// those handlers and by treeViewModbus_CurrentItemChanged.
        /// </summary>
        private ModbusManagementViewModel CurrentSelectedRow { get; set; }
        #region Internal methods

        /// <summary>
        /// Asks for confirmation and, on yes, discards all rows, resets the slave map and rebuilds
        /// it, so edits not yet written back are lost. All four buttons are disabled meanwhile and
        /// re-enabled whatever the answer.
        /// </summary>
        private void btnRegenerateModbusMap_Click(object sender, RoutedEventArgs e)
        {
            btnCancel.IsEnabled = false;
            btnClose.IsEnabled = false;
            btnCheckConfiguration.IsEnabled = false;
            btnRegenerateModbusMap.IsEnabled = false;
            bool? result = ConfigurationModel.Dialog.ShowDialogInfo(Keys.Modbus.UserMessages.Questions.ResetModbusMap, DialogChoices.YesNo);
            if (result != null && result == true)
            {
                // The grid is unbound while the rows are cleared and rebuilt, and bound again to
                // the same collection afterwards.
                this.treeViewModbus.ItemsSource = null;
                this._ocMmvm.Clear();
                ModbusSlaveManager.Instance.ProcessReset();
                InitTreeView();
                this.treeViewModbus.ItemsSource = this._ocMmvm;
                if (_ocMmvm.Count > 0)
                {
                    this.treeViewModbus.SelectedItem = _ocMmvm[0];
                    CurrentSelectedRow = _ocMmvm[0];
                }
            }
            btnCancel.IsEnabled = true;
            btnClose.IsEnabled = true;
            btnCheckConfiguration.IsEnabled = true;
            btnRegenerateModbusMap.IsEnabled = true;
        }

        /// <summary>
        /// Confirm closes only when validation passes; DialogResult true makes the closing handler
        /// write the edits back. Unlike the check button, earlier error flags are not cleared
        /// first, and on failure the error label shows for 10 seconds.
        /// </summary>
        private void ButtonClose_Click(Object sender, RoutedEventArgs e)
        {
            if (ValidateDataForConfirm())
            {
                btnCancel.IsEnabled = false;
                btnClose.IsEnabled = false;
                btnCheckConfiguration.IsEnabled = false;
                btnRegenerateModbusMap.IsEnabled = false;
                this.DialogResult = true;
                base.Close();
            }
            else
            {
                this.treeViewModbus.ItemsSource = _ocMmvm;
                lblCheckErorrs.Content = UI.Common.UILabels.Error.Localize();
                lblCheckErorrs.Foreground = System.Windows.Media.Brushes.Red;
                this.lblCheckErorrs.Visibility = System.Windows.Visibility.Visible;
                timer.Start();
            }
        }

        /// <summary>
        /// Restores the Modbus ID captured at construction; DialogResult false makes the closing
        /// handler only drop the row links, so no map change is sent.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            btnCancel.IsEnabled = false;
            btnClose.IsEnabled = false;
            btnCheckConfiguration.IsEnabled = false;
            btnRegenerateModbusMap.IsEnabled = false;
            Installation.GetInstance().Document.ModbusId = OriginalControllerID;
            this.DialogResult = false;
            base.Close();
        }

        /// <summary>
        /// Runs validation without closing: all error flags are cleared first so only rows failing
        /// this run end up marked, then Ok or Error shows for 10 seconds.
        /// </summary>
        private void btnCheckConfiguration_Click(object sender, RoutedEventArgs e)
        {
            btnCancel.IsEnabled = false;
            btnClose.IsEnabled = false;
            btnCheckConfiguration.IsEnabled = false;
            btnRegenerateModbusMap.IsEnabled = false;
            foreach (var rowOfObs in _ocMmvm)
            {
                rowOfObs.IsInError = false;
            }
            if (ValidateDataForConfirm())
            {
                lblCheckErorrs.Content = UI.Common.UILabels.Ok.Localize();
                lblCheckErorrs.Foreground = System.Windows.Media.Brushes.Green;
                this.lblCheckErorrs.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                lblCheckErorrs.Content = UI.Common.UILabels.Error.Localize();
                lblCheckErorrs.Foreground = System.Windows.Media.Brushes.Red;
                this.lblCheckErorrs.Visibility = System.Windows.Visibility.Visible;
            }
            btnCancel.IsEnabled = true;
            btnClose.IsEnabled = true;
            btnCheckConfiguration.IsEnabled = true;
            btnRegenerateModbusMap.IsEnabled = true;
            timer.Start();
        }

        #endregion //Internal Method
        /// <summary>
        /// Hides the result label and stops the timer, so each start shows the label for one
        /// interval; failures while hiding are ignored.
        /// </summary>
        private void OnTimedEvent(object source, EventArgs e)
        {
            try
            {
                this.lblCheckErorrs.Visibility = System.Windows.Visibility.Collapsed;
            }
            catch { }
            timer.Stop();
        }

        #region Private Method
        /// <summary>
        /// Builds one ModbusValidate entry per published signal row that still has a mapped
        /// register, sends them to the slave manager and marks the failing rows. Returns true only
        /// when a validation request comes back with no entry flagged Error; a missing request also
        /// yields false.
        /// </summary>
        private bool ValidateDataForConfirm()
        {
            var ret = false;
            List<ModbusValidate > lsModbusValidate = new List<ModbusValidate >();
            int idx = 0;
            foreach (var modbusManagementViewModel in _ocMmvm)
            {
                {
                    // Headers, unpublished rows and rows without a mapped register are skipped;
                    // the marking loop below selects rows with the same three conditions, which
                    // keeps idx and szRow aligned.
                    if (modbusManagementViewModel.IsPublished && modbusManagementViewModel.CurrentMappedItem != null && modbusManagementViewModel.ProviderId != -1)
                    {
                        // Virtual mode is read from the owner's header row; a row without a header
                        // is checked with its real ID and address.
                        List<bool> isUsingVirtualMap =
                            (from x in _ocMmvm
                             where x.ProviderId == -1 && x.UId == modbusManagementViewModel.ProviderId
                             select x.IsInVirtualMode).ToList();
                        bool isMappingInVirtualMode = isUsingVirtualMap.Count > 0 ? isUsingVirtualMap[0] : false;
                        // In virtual mode the entry uses the virtual ID and virtual address,
                        // otherwise the Modbus ID and register address; idx is the row's position
                        // among the selected rows.
                        lsModbusValidate.Add(new ModbusValidate(isMappingInVirtualMode ? Convert.ToInt32(modbusManagementViewModel.VirtualIdValue) : Convert.ToInt32(modbusManagementViewModel.ModbusIdValue),
                                                                    isMappingInVirtualMode ? Convert.ToInt32(modbusManagementViewModel.ModbusRegisterValueVirtual) : Convert.ToInt32(modbusManagementViewModel.ModbusRegisterValue),
                                                                    modbusManagementViewModel.CurrentMappedItem.MappedContent.NumOfWords,
                                                                    idx++,
                                                                    modbusManagementViewModel.CurrentMappedItem.Register, ModbusValidate.FlagErr.Idle, 
                                                                    modbusManagementViewModel.ObjName ));
                    }
                }
            }
            // The request returned by the token carries the entries back with ErrFlag set; only
            // the Idx of entries flagged Error is kept.
            ValidateModbusSlaveRequest req = (ModbusManager.ProcessToken(TokenFactory.ValidateMapTemplates(lsModbusValidate)).Request as ValidateModbusSlaveRequest);
            if (req != null)
            {
                var errors = (from i in req.ListToValidate
                              where i.ErrFlag == ModbusValidate.FlagErr.Error
                              select i.Idx).ToList();
                if (errors.Count > 0)
                {
                    // szRow counts the selected rows in the same order as idx. Example: rows H, A
                    // (published), B (unpublished), C (published) give A index 0 and C index 1; if
                    // index 1 fails, C and its header H are marked in error.
                    int szRow = 0;
                    foreach (var rowOfObs in _ocMmvm)
                    {
                        if (rowOfObs.IsPublished && rowOfObs.CurrentMappedItem != null && rowOfObs.ProviderId != -1)
                        {
                            if (errors.Contains(szRow))
                            {
                                rowOfObs.IsInError = true;
                                // The owner's header is marked as well, so the error is visible on
                                // the parent row and through the IsInError filter.
                                foreach (var item in _ocMmvm.Where(p => p.UId == rowOfObs.ProviderId).ToList())
                                {
                                    item.IsInError = true;
                                }
                            }
                            szRow++;
                        }
                    }
                }
                else
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion Private Method

        #region Event Handlers

        /// <summary>
        /// Runs for every way of closing. isClosingWindow blocks the edit handlers, and the timer
        /// is stopped and the grid unbound before rows are touched. Only DialogResult true writes
        /// the edits back; cancel or any other close only clears the rows' map links.
        /// </summary>
        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            isClosingWindow = true;
            timer.IsEnabled = false;
            this.treeViewModbus.ItemsSource = null;
            this.Cursor = Cursors.Wait;
            if (this.DialogResult != null && (bool)this.DialogResult)
            {
                UpdateModbusInfoOnClosing();
            }
            else
            {
                DestroyObservableLink();
            }
        }

        /// <summary>
        /// Restores the cursor set to wait while closing.
        /// </summary>
        private void DXWindow_Closed(object sender, EventArgs e)
        {
            this.Cursor = null;
        }


        /// <summary>
        /// Replaces the grid's filter with the criteria built from the filter model; a null
        /// criteria leaves every row visible.
        /// </summary>
        private static void UpdateFilterCriteria(DevExpress.Xpf.Grid.TreeListControl grid, FilterModbusManagementViewModel vmodel)
        {
            grid.FilterCriteria = GetFilter(vmodel);
        }

        /// <summary>
        /// Any filter property change re-applies the filter; FilterOn then follows whether filter
        /// text is present.
        /// </summary>
        private void FilterViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFilterCriteria(this.treeViewModbus, sender as FilterModbusManagementViewModel);
            FilterModbusManagementViewModel model = sender as FilterModbusManagementViewModel;
            if (!string.IsNullOrEmpty(model.FilterText))
                model.FilterOn = true;
            else
                model.FilterOn = false;
        }
        /// <summary>
        /// Builds the grid filter from three independent options: published rows only, rows in
        /// error only, and a text that must appear in one of the listed columns.
        /// </summary>
        private static DevExpress.Data.Filtering.CriteriaOperator GetFilter(FilterModbusManagementViewModel vmodel)
        {
            // opFilDayOfWeek holds the IsPublished condition and filterDw records that it is set;
            // filterName does the same for the text condition.
            DevExpress.Data.Filtering.BinaryOperator opFilDayOfWeek = null;
            var filterDw = false;
            var filterInErr = false;
            DevExpress.Data.Filtering.CriteriaOperator opFilText = null;
            DevExpress.Data.Filtering.CriteriaOperator opFilInError = null;
            bool filterName = false;

            if (vmodel.IsPublished)
            {
                opFilDayOfWeek = new DevExpress.Data.Filtering.BinaryOperator("IsPublished", true, DevExpress.Data.Filtering.BinaryOperatorType.Equal);
                filterDw = true;
            }
            if (vmodel.IsInError)
            {
                opFilInError = new DevExpress.Data.Filtering.BinaryOperator("IsInError", true, DevExpress.Data.Filtering.BinaryOperatorType.Equal);
                filterInErr = true;
            }
            if (!string.IsNullOrEmpty(vmodel.FilterText))
            {
                // The | operator joins the Contains tests with OR, so a row matches when the text
                // appears in any of the 13 columns, including the hex address and the owner SIN.
                opFilText =
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[]  { new DevExpress.Data.Filtering.OperandProperty("ObjName"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |                                //ObjName
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[] {
                            new DevExpress.Data.Filtering.OperandProperty("ProviderPartNumber"),
                            new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText)  })  |                                //ProviderPartNumber
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[] { new DevExpress.Data.Filtering.OperandProperty("ObjectLocation"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |                                //ObjectLocation
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[]  { new DevExpress.Data.Filtering.OperandProperty("IsInVirtualMode"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |                               //IsInVirtualMode
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[]   { new DevExpress.Data.Filtering.OperandProperty("ModbusRegisterType"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |    //ModbusRegisterType
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[]  { new DevExpress.Data.Filtering.OperandProperty("ModbusRegisterValue"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |       //ModbusRegisterValue
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[] { new DevExpress.Data.Filtering.OperandProperty("ModbusRegisterValueHex"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |    //ModbusRegisterValueHex
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[] { new DevExpress.Data.Filtering.OperandProperty("ModbusRegisterLenght"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |    //ModbusRegisterLenght
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[] { new DevExpress.Data.Filtering.OperandProperty("OwnerNetwork"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |        //OwnerNetwork
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[] {new DevExpress.Data.Filtering.OperandProperty("Multiplier"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |           //Multiplier
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[] {new DevExpress.Data.Filtering.OperandProperty("MeasureUnit"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |            //MeasureUnit
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[] { new DevExpress.Data.Filtering.OperandProperty("SystemName"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) })   |           //SystemName
                    new DevExpress.Data.Filtering.FunctionOperator(
                        DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                        new DevExpress.Data.Filtering.CriteriaOperator[]  { new DevExpress.Data.Filtering.OperandProperty("OwnerSin"), new DevExpress.Data.Filtering.OperandValue(vmodel.FilterText) });             //OwnerSin
                filterName = true;
            }
            // The published and text conditions are joined with AND when both are set, and the
            // result stays null when neither is; the error condition is then ANDed onto whatever
            // was built.
            DevExpress.Data.Filtering.CriteriaOperator opFilTotal = null;
            if (!filterName && !filterDw)
            {
                opFilTotal = null;
            }
            else if (!filterName && filterDw)
            {
                opFilTotal = opFilDayOfWeek;
            }
            else if (filterName && !filterDw)
            {
                opFilTotal = opFilText;
            }
            else if (filterName && filterDw)
            {
                opFilTotal = opFilDayOfWeek & opFilText;
            }
            if (filterInErr) opFilTotal = opFilTotal & opFilInError;
            return opFilTotal;
        }

        /// <summary>
        /// Used when the window closes without confirming: clears CurrentMappedItem on every row so
        /// the view models no longer reference map registers, and sends nothing to the slave
        /// manager.
        /// </summary>
        private void DestroyObservableLink()
        {
            ModbusManagementFeedbackWindow ffw = new ModbusManagementFeedbackWindow(true);
            ffw.Show();
            ffw.progressBar.Maximum = 100;
            ffw.progressBar.Value = 0;
            ffw.progressBar.Content = "0 %";
            indx = 0;
            System.Windows.Forms.Application.DoEvents();
            // Same progress step as in InitTreeView, here one step per row.
            double progress = 100d/_ocMmvm.Count;
            foreach (var rowOfObs in _ocMmvm)
            {
                ffw.progressBar.Value = (int)(indx * progress);
                ffw.progressBar.Content = ((int)(indx * progress)).ToString() + " %";
                System.Windows.Forms.Application.DoEvents();
                rowOfObs.CurrentMappedItem = null;
                indx++;
            }
            ffw.progressBar.Value = 100;
            ffw.progressBar.Content = 100.ToString() + " %";
            ffw.Close();
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Writes back each changed signal row that still has a mapped register, then clears every
        /// row's map link and marks the installation for compiling. Header rows and unchanged rows
        /// send nothing.
        /// </summary>
        private void UpdateModbusInfoOnClosing()
        {
            ModbusManagementFeedbackWindow ffw = new ModbusManagementFeedbackWindow(true);
            ffw.Show();
            ffw.progressBar.Maximum = 100;
            ffw.progressBar.Value = 0;
            ffw.progressBar.Content = "0 %";
            indx = 0;
            System.Windows.Forms.Application.DoEvents();
            double progress = 100d / _ocMmvm.Count;
            foreach (var rowOfObs in _ocMmvm)
            {
                ffw.progressBar.Value = (int)(indx * progress);
                ffw.progressBar.Content = ((int)(indx * progress)).ToString() + " %";
                if (rowOfObs.IsRowChanged && rowOfObs.CurrentMappedItem != null && rowOfObs.ProviderId != -1)
                {
                    // Virtual mode comes from the owner's header, as in validation; the virtual
                    // gateway ID is passed only in that mode and is null otherwise.
                    List<bool> isUsingVirtualMap = (from x in _ocMmvm
                                                    where x.ProviderId == -1 && x.UId == rowOfObs.ProviderId
                                                    select x.IsInVirtualMode).ToList();
                    bool isUsingVirtualModeAddress = isUsingVirtualMap.Count > 0 ? isUsingVirtualMap[0] : false;

                    int? virtualGatewayId = null;
                    if (isUsingVirtualModeAddress)
                    {
                        virtualGatewayId = Convert.ToInt32(rowOfObs.VirtualIdValue);
                    }

                    // One UpdateModbus token per row carries the publish state, the document's
                    // Modbus ID (not the row's ModbusIdValue), the optional gateway ID, both
                    // addresses, the virtual-mode flag and the UIds of the owner map and mapped
                    // content that identify the register.
                    ModbusManager.ProcessToken(TokenFactory.UpdateModbus(rowOfObs.IsPublished,
                        Installation.GetInstance().Document.ModbusId,
                        virtualGatewayId ,
                        Convert.ToInt32(rowOfObs.ModbusRegisterValue),
                        Convert.ToInt32(rowOfObs.ModbusRegisterValueVirtual),
                        isUsingVirtualModeAddress,
                        null,
                        rowOfObs.CurrentMappedItem.OwnerMap.UId,
                        rowOfObs.CurrentMappedItem.MappedContent.UId
                        ));

                    // The mapped element, when still present in the installation, is passed to
                    // UsedTimesHelper.UpdateCurrentObject after its update is sent.
                    Model.Interfaces.IElement element = CurInstallation[rowOfObs.UId];
                    if (element != null)
                    {
                        UsedTimesHelper.GetInstance().UpdateCurrentObject(element);
                    }
                }
                System.Windows.Forms.Application.DoEvents();
                // Links are cleared for every row, changed or not, after any update for that row
                // has been sent.
                rowOfObs.CurrentMappedItem = null;
                indx++;
            }
            ffw.progressBar.Value = 100;
            ffw.progressBar.Content = 100.ToString() + " %";
            // Marks the installation for compiling only after all updates have been sent.
            Installation.GetInstance().IsNecessaryCompiling = true;
            ffw.Close();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Copies the selected header's Modbus ID onto its signal rows and refreshes the grid;
        /// ignored while the window is closing.
        /// </summary>
        private void txtModbusIdValue_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!isClosingWindow)
            {
                if (treeViewModbus.SelectedItems != null && treeViewModbus.SelectedItems.Count > 0)
                {
                    CurrentSelectedRow = (treeViewModbus.SelectedItems[0] as ModbusManagementViewModel);
                }
                if (CurrentSelectedRow != null)
                {
                    foreach (var rowOfObs in _ocMmvm.Where(a => a.ProviderId == CurrentSelectedRow.UId && a.IsVirtualModeVisible == false).ToList())  //UID_PAGINA
                    {
                        rowOfObs.ModbusIdValue = CurrentSelectedRow.ModbusIdValue;
                    }
                }
                this.treeViewModbus.RefreshData();
            }
        }

        /// <summary>
        /// Same copy for the virtual ID, without refreshing the grid.
        /// </summary>
        private void txtVirtualIdValue_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!isClosingWindow)
            {
                if (treeViewModbus.SelectedItems != null && treeViewModbus.SelectedItems.Count > 0)
                {
                    CurrentSelectedRow = (treeViewModbus.SelectedItems[0] as ModbusManagementViewModel);
                }
                if (CurrentSelectedRow != null)
                {
                    foreach (var rowOfObs in _ocMmvm.Where(a => a.ProviderId == CurrentSelectedRow.UId && a.IsVirtualModeVisible == false).ToList())   //UID_PAGINA
                    {
                        rowOfObs.VirtualIdValue = CurrentSelectedRow.VirtualIdValue;
                    }
                }
            }
        }

        /// <summary>
        /// Checking the publish-all box calls RefreshIsPublished on the selected row, then
        /// publishes every unpublished row under it; ignored while closing.
        /// </summary>
        private void ckAllSignal_Checked(object sender, RoutedEventArgs e)
        {
            if (!isClosingWindow)
            {
                if (treeViewModbus.SelectedItems != null && treeViewModbus.SelectedItems.Count > 0)
                {
                    CurrentSelectedRow = (treeViewModbus.SelectedItems[0] as ModbusManagementViewModel);
                }
                if (CurrentSelectedRow != null)
                {
                    CurrentSelectedRow.RefreshIsPublished();
                    foreach (var rowOfObs in _ocMmvm.Where(a => a.ProviderId == CurrentSelectedRow.UId && a.IsPublished == false).ToList())    //UID_PAGINA
                    {
                        rowOfObs.IsPublished = true;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of ckAllSignal_Checked: unpublishes every published row under the selected row.
        /// </summary>
        private void ckAllSignal_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!isClosingWindow)
            {
                if (treeViewModbus.SelectedItems != null && treeViewModbus.SelectedItems.Count > 0)
                {
                    CurrentSelectedRow = (treeViewModbus.SelectedItems[0] as ModbusManagementViewModel);
                }
                if (CurrentSelectedRow != null)
                {
                    CurrentSelectedRow.RefreshIsPublished();
                    foreach (var rowOfObs in _ocMmvm.Where(a => a.ProviderId == CurrentSelectedRow.UId && a.IsPublished == true).ToList())   //UID_PAGINA
                    {
                        rowOfObs.IsPublished = false;
                    }
                }
            }
        }

        private void btnCollapseAll_Click(object sender, RoutedEventArgs e)
        {
            this.treeListView.CollapseAllNodes();
        }

        private void btnExpandAll_Click(object sender, RoutedEventArgs e)
        {
            this.treeListView.ExpandAllNodes();
        }

        /// <summary>
        /// These four buttons publish or unpublish signal rows by owner kind across the whole
        /// collection, ignoring the active filter: IsFunction false selects module signals, true
        /// selects function signals.
        /// </summary>
        private void btnShowHideModulesDisable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in _ocMmvm.Where(p => p.ProviderId != -1 && p.IsPublished == true && p.IsFunction == false).ToList())
            {
                item.IsPublished = false;
            }
        }

        private void btnShowHideModulesEnable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in _ocMmvm.Where(p => p.ProviderId != -1 && p.IsPublished == false && p.IsFunction == false).ToList())
            {
                item.IsPublished = true;
            }
        }

        private void btnShowHideFunctionsDisable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in _ocMmvm.Where(p => p.ProviderId != -1 && p.IsPublished == true && p.IsFunction == true).ToList())
            {
                item.IsPublished = false;
            }
        }

        private void btnShowHideFunctionsEnable_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in _ocMmvm.Where(p => p.ProviderId != -1 && p.IsPublished == false && p.IsFunction == true).ToList())
            {
                item.IsPublished = true;
            }
        }

        /// <summary>
        /// Publishes only the rows the grid currently shows after filtering, mapping each visible
        /// index to its row handle; header rows among them are set too.
        /// </summary>
        private void btnPublishAllFiltered_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < this.treeViewModbus.VisibleRowCount; i++)
            {
                int rowHandle = this.treeViewModbus.GetRowHandleByVisibleIndex(i);
                ModbusManagementViewModel obj = this.treeViewModbus.GetRow(rowHandle) as ModbusManagementViewModel;
                if (obj != null)
                {
                    obj.IsPublished = true;
                }
            }
        }

        /// <summary>
        /// Unpublishes the same visible rows, leaving filtered-out rows unchanged.
        /// </summary>
        private void btnUnPublishAllFiltered_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < this.treeViewModbus.VisibleRowCount; i++)
            {
                int rowHandle = this.treeViewModbus.GetRowHandleByVisibleIndex(i);
                ModbusManagementViewModel obj = this.treeViewModbus.GetRow(rowHandle) as ModbusManagementViewModel;
                if (obj != null)
                {
                    obj.IsPublished = false;
                }
            }
        }

        /// <summary>
        /// Keeps CurrentSelectedRow on the first selected row whenever the current item changes;
        /// with no selection the previous value stays.
        /// </summary>
        private void treeViewModbus_CurrentItemChanged(object sender, DevExpress.Xpf.Grid.CurrentItemChangedEventArgs e)
        {
            if (treeViewModbus.SelectedItems != null && treeViewModbus.SelectedItems.Count > 0)
            {
                CurrentSelectedRow = (treeViewModbus.SelectedItems[0] as ModbusManagementViewModel);
            }
        }
        #endregion Event Handlers
    }
}
