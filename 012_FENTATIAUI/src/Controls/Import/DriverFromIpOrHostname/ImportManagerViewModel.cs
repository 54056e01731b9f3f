/*
 * Backs a dialog for importing a driver from an IP address or host name. It holds the entered
 * address, the localized labels, the import and cancel commands, and flags for working, done and
 * the dialog result; each setter raises a change notification only when its value actually
 * changes. The constructor captures a dispatcher, fills the labels, runs either the design-time or
 * the runtime setup, and creates the two commands last, passing them this instance. IsWorking also
 * notifies IsNotWorking, so bindings to either one stay in step.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using FENTATIA.UI.Controls.Import.DriverFromIpOrHostname.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.DriverFromIpOrHostname
{
    public class ImportManagerViewModel : BaseViewModel
    {
        private Localization _locals;
        /// <summary>
        /// Taken once in the constructor: the application's dispatcher when Application.Current
        /// exists, otherwise the dispatcher of the thread that builds the view model.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        private ImportCommand _import;
        private CancelCommand _cancel;
        private bool _isWorking;
        private bool _dialogResult;
        private bool _isDone;
        private string _ipOrHostname;
        public Localization Locals
        {
            get => _locals;
            set
            {
                // Localization does not override Equals, so object.Equals compares references here
                // and treats two nulls as equal. Assigning the same instance again raises nothing.
                if (object.Equals(_locals, value))
                    return;

                _locals = value;

                OnPropertyChanged(nameof(Locals));
            }
        }

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public ImportCommand Import
        {
            get => _import;
            set
            {
                if (object.Equals(_import, value))
                    return;

                _import = value;

                OnPropertyChanged(nameof(Import));
            }
        }

        public CancelCommand Cancel
        {
            get => _cancel;
            set
            {
                if (object.Equals(_cancel, value))
                    return;

                _cancel = value;

                OnPropertyChanged(nameof(Cancel));
            }
        }

        public bool IsWorking
        {
            get
            {
                return _isWorking;
            }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;

                    OnPropertyChanged(nameof(IsWorking));
                    // IsNotWorking has no backing field and is computed from _isWorking, so its
                    // notification has to be raised here whenever IsWorking changes.
                    OnPropertyChanged(nameof(IsNotWorking));
                }
            }
        }

        public bool IsNotWorking => !_isWorking;

        public bool DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                if (_dialogResult != value)
                {
                    _dialogResult = value;

                    OnPropertyChanged(nameof(DialogResult));
                }
            }
        }

        public bool IsDone
        {
            get
            {
                return _isDone;
            }

            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged(nameof(IsDone));
                }
            }
        }

        public string IpOrHostname
        {
            get
            {
                return _ipOrHostname;
            }
            set
            {
                // String inequality compares by value, so setting the same text again, or setting
                // null while the value is already null, raises no notification.
                if (_ipOrHostname != value)
                {
                    _ipOrHostname = value;

                    OnPropertyChanged(nameof(IpOrHostname));
                }
            }
        }

        /// <summary>
        /// A plain holder of display strings that raises no change notifications of its own. A
        /// later change to one of its properties reaches bindings only when Locals itself is
        /// notified.
        /// </summary>
        public class Localization
        {
            public string CmdImport { get; set; }

            public string CmdCancel { get; set; }

            public string WindowTitle { get; set; }

            public string LblIpOrHostname { get; set; }
        }

        public ImportManagerViewModel()
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            // Assigned before InitLocalization fills it, so this notification reports an instance
            // whose strings are still null. The labels are then set on this same object.
            Locals = new Localization();
            // Both flags already default to false, so these two assignments raise no
            // notifications.
            IsDone = false;
            IsWorking = false;

            InitLocalization(Locals);

            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                DesignTimeSetupData();
            }
            else
            {
                RuntimeSetupData();
            }

            // The commands are created after setup, so each one receives a view model whose labels
            // and flags are already in place.
            Import = new ImportCommand(this);
            Cancel = new CancelCommand(this);
        }

        private void RuntimeSetupData()
        {
            // Each assignment changes the value, so this pair raises IsWorking and IsNotWorking
            // twice and leaves IsWorking false.
            IsWorking = true;

            IsWorking = false;
        }

        private void DesignTimeSetupData()
        {
            // At design time the only setup is a repeated notification for Locals; no other data
            // is filled in.
            OnPropertyChanged(nameof(Locals));
        }

        private static void InitLocalization(Localization locals)
        {
            locals.WindowTitle = Common.UILabels.ImportManager.Localize();
            // The cancel label comes from an explicit string conversion of a key object, not from
            // Localize as the other three labels do.
            locals.CmdCancel = (string)FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            locals.CmdImport = Common.UILabels.Import.Localize();
            locals.LblIpOrHostname = Common.UILabels.IPAddress.Localize();
        }

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
