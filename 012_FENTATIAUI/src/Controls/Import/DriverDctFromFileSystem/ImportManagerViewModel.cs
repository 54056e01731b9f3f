/*
 * Holds the state of the DCT driver import dialog: the chosen XML file path, the busy flag, and
 * the DialogResult and IsDone flags that commands set to end it with or without success. Every
 * setter raises PropertyChanged only when the value really changes. The commands attach to that
 * event, so assigning FileName or IsWorking is what refreshes their enabled state. The constructor
 * fills the localized labels first and creates the commands last, so notifications raised during
 * construction reach no command.
 */
using NLog;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Import.DriverDctFromFileSystem.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.DriverDctFromFileSystem
{
    public class ImportManagerViewModel : BaseViewModel
    {
        #region Classes

        /// <summary>
        /// Labels bound by the view. They are plain auto-properties without change notification, so
        /// the view only sees new text when Locals itself is announced.
        /// </summary>
        public class Localization
        {
            #region Properties

            public string CmdImport          { get; set; }
            public string CmdCancel          { get; set; }
            public string WindowTitle        { get; set; }
            public string LblFileName        { get; set; }

            #endregion
        }

        #endregion

        #region Fields

        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        private          Localization                         _locals;

        #endregion

        #region Properties

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public Localization Locals
        {
            get                    { return _locals; }
            set
            {
                // Static object.Equals on a class that defines no Equals override compares
                // references, so assigning the same instance again raises nothing.
                if(Equals(_locals, value))
                {
                    return;
                }
                _locals = value;
                OnPropertyChanged("Locals");
            }
        }

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// The three command properties are assigned once in the constructor, and each setter
        /// notifies only when a different instance is given.
        /// </summary>
        public ImportCommand Import
        {
            get { return _import; }
            set
            {
                if(Equals(_import, value))
                {
                    return;
                }
                _import = value;
                OnPropertyChanged("Import");
            }
        }

        public ChooseFileCommand ChooseFile
        {
            get { return _chooseFile; }
            set
            {
                if(Equals(_chooseFile, value))
                {
                    return;
                }
                _chooseFile = value;
                OnPropertyChanged("ChooseFile");
            }
        }

        public CancelCommand Cancel
        {
            get { return _cancel; }
            set
            {
                if(Equals(_cancel, value))
                {
                    return;
                }
                _cancel = value;
                OnPropertyChanged("Cancel");
            }
        }

        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                // IsNotWorking is computed from the same field, so both names are announced. The
                // commands compare against the literal name "IsWorking", so renaming this property
                // means changing their string checks.
                if(_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                    OnPropertyChanged("IsNotWorking");
                }
            }
        }

        public bool IsNotWorking
        {
            get { return !_isWorking; }
        }

        public bool DialogResult
        {
            get { return _dialogResult; }
            set
            {
                if(_dialogResult != value)
                {
                    _dialogResult = value;
                    OnPropertyChanged("DialogResult");
                }
            }
        }

        /// <summary>
        /// CancelCommand sets this to true only after DialogResult, so the outcome is already
        /// stored when IsDone is announced.
        /// </summary>
        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if(_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                }
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                // Ordinal string comparison in which null and empty text count as different, so
                // switching between them still notifies.
                if(_fileName != value)
                {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        #endregion

        #region Methods

        #region Initialization

        /// <summary>
        /// Ends with IsWorking false after announcing true and then false to whatever is subscribed
        /// at that moment. The commands are not among them, because they are created afterwards.
        /// </summary>
        private void RuntimeSetupData()
        {
            IsWorking = true;

            IsWorking = false;
        }

        /// <summary>
        /// In the designer only Locals is re-announced, so the design surface reads the labels
        /// filled by InitLocalization.
        /// </summary>
        private void DesignTimeSetupData()
        {
            OnPropertyChanged("Locals");
        }

        private static void InitLocalization(Localization locals)
        {
            locals.WindowTitle     = UILabels.ImportManager.Localize();
            // Unlike the other labels, the cancel caption is assigned from the key constant
            // without a Localize call.
            locals.CmdCancel       = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            locals.CmdImport       = UILabels.Import.Localize();
            locals.LblFileName     = UILabels.XMLFile.Localize();
        }

        #endregion

        #endregion

        #region Constructors

        public ImportManagerViewModel()
        {
            // Falls back to the constructing thread's dispatcher when no WPF Application exists.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            Locals    = new Localization();
            IsDone    = false;
            // Both fields already default to false, so these assignments change nothing and raise
            // no notification.
            IsWorking = false;

            // Fills the instance just stored in Locals. Its properties do not notify, so the
            // values must be in place before the view binds.
            InitLocalization(Locals);

            // Creating a throwaway DependencyObject is the usual way to ask WPF whether the code
            // runs inside a visual designer.
            if(System.ComponentModel.DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()))
            {
                DesignTimeSetupData();
            }
            else
            {
                RuntimeSetupData();
            }

            // Each command subscribes to PropertyChanged in its own constructor, so none of the
            // notifications raised above reach them.
            Import     = new ImportCommand(this);
            ChooseFile = new ChooseFileCommand(this);
            Cancel     = new CancelCommand(this);
        }

        #endregion

        #region Fields

        private ImportCommand     _import;
        private ChooseFileCommand _chooseFile;
        private CancelCommand     _cancel;
        private bool              _isWorking;
        private bool              _dialogResult;
        private bool              _isDone;
        private string            _fileName;

        #endregion
    }
}
