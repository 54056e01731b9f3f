/*
 * Main application window. The constructor wires this window up as the dialog invoker, creates a
 * fresh configuration, registers the four main view models with the reactive collector and starts
 * an update check in the background; it skips all of this in the XAML designer. The Loaded handler
 * then applies the command-line options, which may open a configuration file or import a file.
 * Installation property changes are marshalled to the UI thread. Closing asks whether to save
 * unsaved changes, may cancel the close, and otherwise tears down the controller session and
 * removes the temporary folder.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Ribbon;
using NLog;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers.CheckUpdate;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.Reactive;
using FENTATIA.Remote;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.MainViewsV2.ViewFunctions;
using FENTATIA.UI.MainViewsV2.ViewLocations;
using FENTATIA.UI.MainViewsV2.ViewLogsControl;
using FENTATIA.UI.MainViewsV2.ViewModules;
using FENTATIA.UI.MainViewsV2.ViewSignals;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;
using FENTATIA.IO;
using System.Windows.Threading;
using DevExpress.Xpf.LayoutControl;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.UI.Extensions;

namespace SxTOOL
{
    /// <summary>
    /// Lógica de interacción para MainWindow.xaml
    /// </summary>
    public partial class MainWindow : IDialogInvoker
    {
        private static readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static and assigned in the constructor, so each new MainWindow instance overwrites the
        /// value set by an earlier one.
        /// </summary>
        private static IEventService EvtService = null;
        private static IReactiveCollector reactiveCollector = null;

        public MainWindow()
        {
            // The application ends when this window closes, even if other windows are still open.
            System.Windows.Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
            InitializeComponent();
            // In the designer none of the runtime wiring runs, so the XAML can render without the
            // installation and configuration singletons.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                // Sets the dialog helper to point at this window before the new configuration is
                // created below.
                BindViews();
                Installation.PropertyChanged += Installation_PropertyChanged;

                var rootLocation = Installation.RootLocation;

                Loaded += MainWindow_Loaded;
                ConfigurationModel.Instance.CreateNewConfiguration();
                Installation.Document.ToolVersion = Installation.CurrentToolVersion.GetCopy();
                TasksFactory.OwnerWindow = this;

                // Each of the four docked views' view models is subscribed to the shared
                // collector.
                reactiveCollector = ReactiveCollector.Instance;
                reactiveCollector.Subscribe(viewFunctions2.ViewModel);
                reactiveCollector.Subscribe(viewModules2.ViewModel);
                reactiveCollector.Subscribe(viewSignals2.ViewModel);
                reactiveCollector.Subscribe(viewLocations2.ViewModel);

                EvtService = FactoryEventService.GetEventService();

                // Runs on a thread-pool thread and is not awaited, so the constructor returns
                // without waiting for the remote server.
                Task.Run(() =>
                {
                    CheckUpdateHelper.Instance.CheckFromRemoteServer(false);
                });
            }
        }

        /// <summary>
        /// This is null when DataContext is not a MainViewViewModel; the Loaded and Closing
        /// handlers dereference it without a check.
        /// </summary>
        public MainViewViewModel ViewModel => DataContext as MainViewViewModel;

        private static Installation Installation => Installation.GetInstance();

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.MainWindowLoaded.Execute(layoutManager);
            Installation.IsDebugMode = App.CmdLineOptions.DebugMode;
            Installation.IsTestMode = App.CmdLineOptions.TestMode;
            // Always set to true here, whatever the command-line options say.
            Installation.IsParkHelp = true;
            if (!string.IsNullOrEmpty(App.CmdLineOptions.ControllerIpAddress))
            {
                ViewModel.ControllerIpAddress = App.CmdLineOptions.ControllerIpAddress;
            }
            CommunicationManager.IsLogWriterFileEnabled = App.CmdLineOptions.LogWriterFileEnabled;

            if (App.CmdLineOptions.OpenFile != null)
            {
                // A failed load is logged under the "Load" tag and not rethrown, so the rest of
                // the Loaded handler still runs.
                try
                {
                    TasksFactory.GetTaskConfigurationLoadWithFile(App.CmdLineOptions.OpenFile).ShowDialog();
                }
                catch (Exception ex)
                {
                    _logger.AddError(LogsLabels.LoadConfigurationError.Localize(), new[] { "Load" }, ex);
                }
            }

            // Depends on IsDebugMode, which is copied from the command line above, so this line
            // must stay after that assignment.
            bDebugCommandWindow.IsVisible = Installation.IsDebugMode;
            // Raised after any file load so that bindings pick up the document's current values
            // before the title is rebuilt.
            Installation.Document.NotifyAllPropertyChanged();
            ViewModel.UpdateMainTitleAndRecent();

            if (!string.IsNullOrEmpty(App.CmdLineOptions.ImportSxWebFile))
            {
                ViewModel.ImportSxWebFileCommand.Command.Execute(App.CmdLineOptions.ImportSxWebFile);
            }
        }

        private void Installation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The event may be raised off the UI thread; both branches touch UI-bound state, so
            // they run through the dispatcher. Any other property name is ignored.
            Dispatcher.InvokeIfRequired(() =>
            {
                if (e.PropertyName == nameof(Installation.IsLiveDataEnabled))
                {
                    ParameterManager.GetInstance().AllowUserToEditParameters = Installation.IsLiveDataEnabled;
                }
                else if (e.PropertyName == nameof(Installation.IsGetInfoReceived))
                {
                    // Makes WPF re-query CanExecute on commands, so commands that depend on the
                    // received info refresh their enabled state.
                    CommandManager.InvalidateRequerySuggested();
                }
            }, DispatcherPriority.Normal);
        }


        public void BindViews()
        {
            ConfigurationModel.DialogHelper = new DialogActivator { DialogInvoker = this };
            FactoryMain.Activties = new ActivityHelper();
        }

        /// <summary>
        /// These explicit interface members forward to the Window's own IsActive, Activated, Closed
        /// and Deactivated members.
        /// </summary>
        bool IDialogInvoker.IsActive => base.IsActive;

        event EventHandler IDialogInvoker.Activated { add { Activated += value; } remove { Activated -= value; } }

        event EventHandler IDialogInvoker.Closed { add { Closed += value; } remove { Closed -= value; } }

        event EventHandler IDialogInvoker.Deactivated { add { Deactivated += value; } remove { Deactivated -= value; } }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MainWindowComplete_Closing(object sender, CancelEventArgs e)
        {

            // Raised at the start of closing; every path that cancels the close resets it to
            // false.
            Installation.MainIsClosing = true;
            if (ConfigurationModel.Instance.NeedToBeSaved())
            {
                var result = ConfigurationModel.Instance.Dialog
                    .ShowDialogInfo(Keys.Configuration.UserMessages.Questions.SaveProjectChanges, DialogChoices.YesNoCancel);

                // A null result means the user chose Cancel, so the window stays open.
                if (result == null)
                {
                    Installation.MainIsClosing = false;
                    e.Cancel = true;
                }
                else if ((bool)result)
                {
                    // If saving fails, the close is aborted before any teardown takes place.
                    if (!MainViewHelper.SaveConfiguration())
                    {
                        Installation.MainIsClosing = false;
                        e.Cancel = true;
                        return;
                    }

                    TaskModulesDiscoveryControllerHelper.DiscoveryController?.StopTask();
                    if (Installation.IsLiveDataEnabled)
                        MainViewHelper.DisableLiveData();
                    if (Installation.CommunicationManager.IsConnected)
                    {
                        // Waits 100 ms before disconnecting from the controller.
                        Thread.Sleep(100);
                        Installation.CommunicationManager.DisconnectFromController();
                    }
                }
            }
            else
            {
                // When nothing needs saving, the same teardown runs without asking. When the user
                // answers No above, neither teardown block runs.
                TaskModulesDiscoveryControllerHelper.DiscoveryController?.StopTask();
                if (Installation.IsLiveDataEnabled) MainViewHelper.DisableLiveData();
                if (Installation.CommunicationManager.IsConnected)
                {
                    Thread.Sleep(100);
                    Installation.CommunicationManager.DisconnectFromController();
                }
            }

            // Runs only if no path above cancelled the close; for example, answering No still
            // reaches the view model's closing command and the temp-folder removal.
            if (!e.Cancel)
                ViewModel.MainWindowClosing.Execute(null);
            if (!e.Cancel)
                ConfigurationModel.Instance.RemoveTempFolder();
        }
    }
}
