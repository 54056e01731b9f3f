/*
 * Wraps one profile for editing in the grid. Each property raises change notification, and each
 * constructor records the starting values in readonly snapshot fields that Restore copies back. A
 * row is built blank with default ports, from a stored ProfileElement, or from a project profile
 * tagged with its project number. Ports that are zero or negative are replaced by the same
 * defaults before the snapshot is taken.
 */
using System;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.Settings.Data.Objects.Profile;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Windows.ProfileEditor
{
    public class RowProfileEditorViewModel : BaseViewModel
    {
        #region Private fields

        /// <summary>
        /// Stays 0 unless the two-argument constructor sets it; ProfileEditorViewModel passes it to
        /// the workspace to find the matching project profile when saving.
        /// </summary>
        private int projectNum;
        private bool _IsActive;
        private int _Number;
        private string _Name;
        private string _Address;
        private int _SshPort;
        private int _ControllerPort;
        private int _ControllerSecurePort;
        private string _Note;
        private string _Mac;
        private bool _IsDefault;

        #endregion

        #region Actual values

        /// <summary>
        /// Written once during construction and readonly, so Restore always returns to the state at
        /// load time, never to later edits or saves.
        /// </summary>
        readonly bool IsActiveInit;
        readonly int NumberInit;
        readonly string NameInit;
        readonly string AddressInit;
        readonly string MacInit;
        readonly int SshPortInit;
        readonly int ControllerPortInit;
        readonly int ControllerSecurePortInit;
        readonly string NoteInit;
        readonly bool IsDefaultInit;

        #endregion

        /// <summary>
        /// A blank row: Number -1, localized "New" name, empty address, MAC and note, and the
        /// default ports. IsDefault and its snapshot keep the field default, false.
        /// </summary>
        public RowProfileEditorViewModel()
        {
            IsActiveInit = IsActive = false;
            NumberInit = Number = -1;
            NameInit = Name = FENTATIA.Localization.Keys.ProfileEditor.New.Localize();
            AddressInit = Address = string.Empty;
            MacInit = Mac = string.Empty;
            SshPortInit = SshPort = 52326;
            ControllerPortInit = ControllerPort = 10002;
            ControllerSecurePortInit = ControllerSecurePort = 10000;
            NoteInit = Note = "";
        }

        /// <summary>
        /// The argument is dereferenced immediately, so it must not be null. IsActive, Number,
        /// name, address, MAC and note are copied as given.
        /// </summary>
        public RowProfileEditorViewModel(ProfileElement p)
        {
            IsActiveInit = IsActive = p.IsActive;
            NumberInit = Number = p.Number;
            NameInit = Name = p.Name;
            AddressInit = Address = p.Address;
            MacInit = Mac = p.Mac;
            NoteInit = Note = p.Note;
            SshPort = p.SshPort;
            ControllerPort = p.ControllerPort;
            ControllerSecurePort = p.ControllerSecurePort;

            // Any zero or negative port falls back to its default. For example, SshPort 0 becomes
            // 52326, while 8022 is kept unchanged.
            if (SshPort <= 0)
            {
                SshPort = 52326;
            }

            if (ControllerPort <= 0)
            {
                ControllerPort = 10002;
            }

            if (ControllerSecurePort <= 0)
            {
                ControllerSecurePort = 10000;
            }

            // The snapshots are taken after the correction, so Restore brings back the corrected
            // port, not the raw stored value.
            SshPortInit = SshPort;
            ControllerPortInit = ControllerPort;
            ControllerSecurePortInit = ControllerSecurePort;

            IsDefaultInit = IsDefault = p.IsDefault;
        }

        /// <summary>
        /// Same loading and port correction as the one-argument constructor, plus the project
        /// number. ProjectNum has no snapshot, so Restore leaves it unchanged.
        /// </summary>
        public RowProfileEditorViewModel(ProfileElement p, int pNum)
        {
            IsActiveInit = IsActive = p.IsActive;
            NumberInit = Number = p.Number;
            NameInit = Name = p.Name;
            AddressInit = Address = p.Address;
            MacInit = Mac = p.Mac;
            NoteInit = Note = p.Note;
            ProjectNum = pNum;

            SshPort = p.SshPort;
            ControllerPort = p.ControllerPort;
            ControllerSecurePort = p.ControllerSecurePort;

            if (SshPort <= 0)
            {
                SshPort = 52326;
            }

            if (ControllerPort <= 0)
            {
                ControllerPort = 10002;
            }

            if (ControllerSecurePort <= 0)
            {
                ControllerSecurePort = 10000;
            }

            SshPortInit = SshPort;
            ControllerPortInit = ControllerPort;
            ControllerSecurePortInit = ControllerSecurePort;

            IsDefaultInit = IsDefault = p.IsDefault;
        }

        #region Properties

        public int ProjectNum
        {
            get { return projectNum; }
            set
            {
                if (projectNum == value)
                {
                    return;
                }
                projectNum = value;
                OnPropertyChanged("ProjectNum");
            }
        }

        /// <summary>
        /// The editor clears this on every row and sets it on one row before exporting or saving.
        /// </summary>
        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                if (_IsActive == value)
                {
                    return;
                }
                _IsActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        public int Number
        {
            get { return _Number; }
            set
            {
                if (_Number == value)
                {
                    return;
                }
                _Number = value;
                OnPropertyChanged("Number");
            }
        }

        /// <summary>
        /// The ordinal comparison treats a change of case alone as a change and raises notification
        /// for it.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Address
        {
            get { return _Address; }
            set
            {
                if (string.Equals(_Address, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Address = value;
                OnPropertyChanged("Address");
            }
        }

        public int SshPort
        {
            get { return _SshPort; }
            set
            {
                if (_SshPort == value)
                {
                    return;
                }
                _SshPort = value;
                OnPropertyChanged("SshPort");
            }
        }

        public int ControllerPort
        {
            get { return _ControllerPort; }
            set
            {
                if (_ControllerPort == value)
                {
                    return;
                }
                _ControllerPort = value;
                OnPropertyChanged("ControllerPort");
            }
        }

        public int ControllerSecurePort
        {
            get { return _ControllerSecurePort; }
            set
            {
                if (_ControllerSecurePort == value)
                {
                    return;
                }
                _ControllerSecurePort = value;
                OnPropertyChanged("ControllerSecurePort");
            }
        }

        public string Note
        {
            get { return _Note; }
            set
            {
                if (string.Equals(_Note, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Note = value;
                OnPropertyChanged("Note");
            }
        }

        public string Mac
        {
            get { return _Mac; }
            set
            {
                if (string.Equals(_Mac, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Mac = value;
                OnPropertyChanged("Mac");
            }
        }

        public bool IsDefault
        {
            get { return _IsDefault; }
            set
            {
                if (_IsDefault == value)
                {
                    return;
                }
                _IsDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }

        #endregion

        #region Restore method

        /// <summary>
        /// Each setter compares before assigning, so only fields that actually differ raise
        /// notifications. For example, after only Name was edited, Restore raises a single Name
        /// change.
        /// </summary>
        public void Restore()
        {
            IsActive = IsActiveInit;
            Number = NumberInit;
            Name = NameInit;
            Address = AddressInit;
            Mac = MacInit;
            SshPort = SshPortInit;
            ControllerPort = ControllerPortInit;
            ControllerSecurePort = ControllerSecurePortInit;
            Note = NoteInit;
            IsDefault = IsDefaultInit;
        }

        #endregion
    }
}
