/*
 * Holds the state of the dialog that imports a driver file for a device reached by host name or
 * IPv4 address. That state is the file path, the host text, the selected device family with the
 * families offered, the busy flag, and the DialogResult and IsDone flags the commands set to end
 * the dialog. Each setter raises PropertyChanged only on a real change. The import, file-choice
 * and cancel commands subscribe to that event, so their enabled state follows IsWorking, FileName
 * and IpOrHostname. Construction fills the labels and the family list before it creates the
 * commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NLog;
using FENTATIA.Model.Management.Common.Device;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Import.DriverFromFileSystem.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.DriverFromFileSystem
{
    public class ImportManagerViewModel : BaseViewModel
    {
        #region Classes

        /// <summary>
        /// Labels bound by the view. These plain auto-properties do not notify, so a change is seen
        /// only when Locals itself is announced.
        /// </summary>
        public class Localization
        {
            #region Properties

            public string CmdImport          { get; set; }
            public string CmdCancel          { get; set; }
            public string WindowTitle        { get; set; }
            public string LblDeviceType      { get; set; }
            public string LblIpOrHostname    { get; set; }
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
                // Static Equals on a class without an Equals override compares references, so
                // assigning the same Localization again raises nothing.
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
        /// Assigned once by the constructor. ImportCommand defines no Equals, so the check compares
        /// instances.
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
                // IsNotWorking is derived from the same field and is announced too. The commands
                // compare against the literal name "IsWorking", so a rename must be mirrored
                // there.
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
        /// CancelCommand and ImportCommand set this to true only after DialogResult, so the outcome
        /// is already stored when IsDone is announced.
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

        /// <summary>
        /// The setter does no validation. ImportCommand re-queries CanExecute on this name and
        /// later classifies the text as a host name or an IPv4 address.
        /// </summary>
        public string IpOrHostname
        {
            get { return _ipOrHostname; }
            set
            {
                if(_ipOrHostname != value)
                {
                    _ipOrHostname = value;
                    OnPropertyChanged("IpOrHostname");
                }
            }
        }

        /// <summary>
        /// Written by ChooseFileCommand after a confirmed dialog. ImportCommand additionally
        /// requires the path to exist on disk.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                if(_fileName != value)
                {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        /// <summary>
        /// Passed unchanged to FactoryInfoDevice by ImportCommand, and holds the enum's default
        /// value until the view sets it. No command watches this name, so changing it alone does
        /// not re-query CanExecute.
        /// </summary>
        public ModelNames SelectedFamily
        {
            get { return _selectedFamily; }
            set
            {
                if(_selectedFamily != value)
                {
                    _selectedFamily = value;
                    OnPropertyChanged("SelectedFamily");
                }
            }
        }

        public Dictionary<ModelNames, string> DicFamily
        {
            get { return _dicFamily; }
            set
            {
                // Compares by reference only: assigning the same dictionary again after changing
                // its contents raises nothing, so refreshing the view needs a new instance.
                if(ReferenceEquals(_dicFamily, value))
                {
                    return;
                }
                _dicFamily = value;
                OnPropertyChanged("DicFamily");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the field directly, so no DicFamily notification is raised. It runs inside the
        /// constructor, before any binding can read the property.
        /// </summary>
        private void FillDicFamily()
        {
            _dicFamily = new Dictionary<ModelNames, string>();

            // One entry per value returned by Enum.GetValues, labelled with the member name.
            // Dictionary.Add throws on a repeated key.
            foreach(ModelNames en in Enum.GetValues(typeof(ModelNames)))
            {
                _dicFamily.Add(en, en.ToString());
            }

            // These two families are taken out of the selection. Remove returns false rather than
            // throwing when a key is absent.
            _dicFamily.Remove(ModelNames.DeviceDCT3352);
            _dicFamily.Remove(ModelNames.ServerApp);
        }

        #region Initialization

        /// <summary>
        /// Ends with IsWorking false after announcing true and then false to current listeners. The
        /// commands are not yet subscribed when this runs.
        /// </summary>
        private void RuntimeSetupData()
        {
            IsWorking = true;

            IsWorking = false;
        }

        /// <summary>
        /// In the designer, Locals is re-announced so the design surface reads the labels filled by
        /// InitLocalization.
        /// </summary>
        private void DesignTimeSetupData()
        {
            OnPropertyChanged("Locals");
        }

        private static void InitLocalization(Localization locals)
        {
            locals.WindowTitle     = UILabels.ImportManager.Localize();
            // The cancel caption is taken from the key constant directly, without Localize, unlike
            // the other labels.
            locals.CmdCancel       = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            locals.CmdImport       = UILabels.Import.Localize();
            locals.LblDeviceType   = UILabels.DeviceType.Localize();
            locals.LblFileName     = UILabels.XMLFile.Localize();
            locals.LblIpOrHostname = UILabels.IPAddress.Localize();
        }

        #endregion

        #endregion

        #region Constructors

        public ImportManagerViewModel()
        {
            // Falls back to the constructing thread's dispatcher when no WPF Application exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            Locals    = new Localization();
            IsDone    = false;
            // Both fields already hold false, so these assignments raise no notification.
            IsWorking = false;

            InitLocalization(Locals);

            // Must run before the view reads DicFamily, because it replaces the field without
            // notifying.
            FillDicFamily();

            // Creating a throwaway DependencyObject is the usual way to ask WPF whether the code
            // runs inside a visual designer.
            if(DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                DesignTimeSetupData();
            }
            else
            {
                RuntimeSetupData();
            }

            // Created last because each command subscribes to PropertyChanged in its constructor,
            // so notifications raised earlier here never reach them.
            Import     = new ImportCommand(this);
            ChooseFile = new ChooseFileCommand(this);
            Cancel     = new CancelCommand(this);
        }

        #endregion

        #region Fields

        private ImportCommand                _import;
        private ChooseFileCommand            _chooseFile;
        private CancelCommand                _cancel;
        private bool                         _isWorking;
        private bool                         _dialogResult;
        private bool                         _isDone;
        private string                       _ipOrHostname;
        private string                       _fileName;
        private ModelNames                   _selectedFamily;
        private Dictionary<ModelNames,string> _dicFamily;

        #endregion
    }
}
