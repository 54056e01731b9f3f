/*
 * Backs the profile editor window. The constructor fills Profiles in one of two ways: from the
 * tool settings' profile list in single-project mode, or with one row per enabled project in
 * multi-project mode. It then creates the discovery model, which feeds controllers back through
 * AddToProfile and ReplaceWithDiscovered. The view sends string commands to PanelCmdExecute, which
 * routes them to row editing, import, export and save. Save writes the rows back and sets IsDone.
 * BeforeExit unhooks discovery events and persists tool settings. UpdateCommandEnable recomputes
 * the enable flags from discovery state and the selected row.
 */
using DevExpress.Xpf.Grid;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data.Objects.Profile;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows.ProfileEditor.Discovery;

namespace FENTATIA.UI.Windows.ProfileEditor
{
    public class ProfileEditorViewModel : BaseViewModel
    {
        #region Private fileds

        private DiscoveryViewModel _DiscoveryViewModel;
        private bool _EnableDeleteProfile;
        private Visibility _CommandVisibility;
        private bool _MultiProjectMode;
        private bool _SingleProjectMode;
        private string _Title;
        private AsyncObservableCollection<RowProfileEditorViewModel> _Profiles;
        private RowProfileEditorViewModel _CurrentProfile;
        /// <summary>
        /// Starts at HotKey; the ToggleSearchPanelModuleAdded command flips it between HotKey and
        /// Never.
        /// </summary>
        private ShowSearchPanelMode _SearchPanelModeModule = ShowSearchPanelMode.HotKey;
        private bool _SingleProjectEnable;
        private bool _SaveEnable;
        private bool _ReplaceWithDiscoveredEnable;
        /// <summary>
        /// Becomes true on Save or on the Close command; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool _IsDone;
        private ExitCommand _ExitCmd;
        private PanelCommand _PanelCmd;

        #endregion

        #region ViewModel

        /// <summary>
        /// Stays null in design mode, because the constructor returns before creating it, which is
        /// why UpdateCommandEnable checks it for null first.
        /// </summary>
        public DiscoveryViewModel DiscoveryViewModel
        {
            get { return _DiscoveryViewModel; }
            set
            {
                if (Equals(_DiscoveryViewModel, value))
                {
                    return;
                }
                _DiscoveryViewModel = value;
                OnPropertyChanged("DiscoveryViewModel");
            }
        }

        #endregion

        #region Open add to profile method

        /// <summary>
        /// Appends a row built from a discovered controller's IP address, MAC and name. It does
        /// nothing for null input, and nothing in multi-project mode, where the rows are fixed to
        /// the enabled projects.
        /// </summary>
        public void AddToProfile(CntrlViewModel cntrl)
        {
            if (cntrl == null)
            {
                return;
            }

            if (WorkSpace.IsMutiProjects())
            {
                return;
            }

            // The parameterless constructor supplies the default ports and an empty note; address,
            // MAC and name are then overwritten. ProjectNum stays 0.
            RowProfileEditorViewModel row = new RowProfileEditorViewModel();
            row.Address = cntrl.IpAddress;
            row.Mac = cntrl.MacAddress;
            row.Name = cntrl.Name;
            Profiles.Add(row);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Turned off whenever the selected row is a default profile. It is written by the
        /// constructor, UpdateCommandEnable, the DeleteRow command and the grid's mouse handler in
        /// ProfileUc.
        /// </summary>
        public bool EnableDeleteProfile
        {
            get { return _EnableDeleteProfile; }
            set
            {
                if (_EnableDeleteProfile == value)
                {
                    return;
                }
                _EnableDeleteProfile = value;
                OnPropertyChanged("EnableDeleteProfile");
            }
        }

        /// <summary>
        /// Visible in single-project mode and Collapsed in multi-project mode, as set once by the
        /// constructor.
        /// </summary>
        public Visibility CommandVisibility
        {
            get { return _CommandVisibility; }
            set
            {
                if (_CommandVisibility == value)
                {
                    return;
                }
                _CommandVisibility = value;
                OnPropertyChanged("CommandVisibility");
            }
        }

        /// <summary>
        /// The constructor always sets this and SingleProjectMode to opposite values.
        /// </summary>
        public bool MultiProjectMode
        {
            get { return _MultiProjectMode; }
            set
            {
                if (_MultiProjectMode == value)
                {
                    return;
                }
                _MultiProjectMode = value;
                OnPropertyChanged("MultiProjectMode");
            }
        }

        public bool SingleProjectMode
        {
            get { return _SingleProjectMode; }
            set
            {
                if (_SingleProjectMode == value)
                {
                    return;
                }
                _SingleProjectMode = value;
                OnPropertyChanged("SingleProjectMode");
            }
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                if (string.Equals(_Title, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Title = value;
                OnPropertyChanged("Title");
            }
        }

        public AsyncObservableCollection<RowProfileEditorViewModel> Profiles
        {
            get { return _Profiles; }
            set
            {
                if (Equals(_Profiles, value))
                {
                    return;
                }
                _Profiles = value;
                OnPropertyChanged("Profiles");
            }
        }

        /// <summary>
        /// Chosen by the constructor as the first active row, falling back to the first row;
        /// Export, Save and DeleteRow may also reassign it.
        /// </summary>
        public RowProfileEditorViewModel CurrentProfile
        {
            get { return _CurrentProfile; }
            set
            {
                if (Equals(_CurrentProfile, value))
                {
                    return;
                }
                _CurrentProfile = value;
                OnPropertyChanged("CurrentProfile");
            }
        }

        #endregion

        #region Open Panel Commands

        /// <summary>
        /// Dispatches on exact, case-sensitive command strings; a null, empty or unrecognised
        /// string does nothing.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }

            switch (cmd)
            {
                case "AddRow":
                    // The new row has the localized "New" name, Number -1, empty address, MAC and
                    // note, and the default ports.
                    Profiles.Add(new RowProfileEditorViewModel());
                    break;

                case "UndoRow":
                    // Undo returns the selected row to the values it had when constructed, not to
                    // the last saved values; with no selection it does nothing.
                    CurrentProfile?.Restore();
                    break;

                case "DeleteRow":
                    // A default row is never removed, but the selection still moves afterwards.
                    if (CurrentProfile != null && !CurrentProfile.IsDefault)
                    {
                        Profiles.Remove(CurrentProfile);
                    }

                    // The selection jumps to the last row. For example, deleting B from A, B, C
                    // leaves C selected; an empty list leaves null. If that last row is a default
                    // profile, delete is disabled.
                    CurrentProfile = Profiles.LastOrDefault();
                    if (CurrentProfile != null && CurrentProfile.IsDefault)
                    {
                        EnableDeleteProfile = false;
                    }
                    break;

                case "ReplaceWithDiscovered":
                    ReplaceWithDiscovered();
                    break;

                case "Import":
                    ImportProfiles();
                    break;

                case "Export":
                    ExportProfiles();
                    break;

                case "Save":
                    Save();
                    break;

                case "ToggleSearchPanelModuleAdded":
                    // Never switches to HotKey; any other value switches to Never.
                    SearchPanelModeModule = SearchPanelModeModule != ShowSearchPanelMode.Never
                                                ? ShowSearchPanelMode.Never
                                                : ShowSearchPanelMode.HotKey;
                    break;

                case "Close":
                    // Close only sets IsDone, so edits are not written to settings.
                    IsDone = true;
                    break;
            }
        }

        #endregion

        #region ShowSearchPanelMode

        public ShowSearchPanelMode SearchPanelModeModule
        {
            get { return _SearchPanelModeModule; }
            set
            {
                if (_SearchPanelModeModule == value)
                {
                    return;
                }
                _SearchPanelModeModule = value;
                OnPropertyChanged("SearchPanelModeModule");
            }
        }

        #endregion

        #region cmd enable properties

        public bool SingleProjectEnable
        {
            get { return _SingleProjectEnable; }
            set
            {
                if (_SingleProjectEnable == value)
                {
                    return;
                }
                _SingleProjectEnable = value;
                OnPropertyChanged("SingleProjectEnable");
            }
        }

        public bool SaveEnable
        {
            get { return _SaveEnable; }
            set
            {
                if (_SaveEnable == value)
                {
                    return;
                }
                _SaveEnable = value;
                OnPropertyChanged("SaveEnable");
            }
        }

        public bool ReplaceWithDiscoveredEnable
        {
            get { return _ReplaceWithDiscoveredEnable; }
            set
            {
                if (_ReplaceWithDiscoveredEnable == value)
                {
                    return;
                }
                _ReplaceWithDiscoveredEnable = value;
                OnPropertyChanged("ReplaceWithDiscoveredEnable");
            }
        }

        /// <summary>
        /// Checks run in order and the first failing one ends the method. With no discovery model,
        /// all three flags are cleared and EnableDeleteProfile is untouched. Otherwise Replace is
        /// enabled only when a profile row is selected, a discovered controller is selected, and
        /// that controller's GroupType is 0.
        /// </summary>
        public void UpdateCommandEnable()
        {
            if (DiscoveryViewModel == null)
            {
                SaveEnable = false;
                SingleProjectEnable = false;
                ReplaceWithDiscoveredEnable = false;
                return;
            }

            // Single-project commands need single-project mode and an idle discovery; Save needs
            // only an idle discovery.
            SingleProjectEnable = !WorkSpace.IsMutiProjects() && !DiscoveryViewModel.IsWorking;
            SaveEnable = !DiscoveryViewModel.IsWorking;

            // Delete first follows SingleProjectEnable, then a selected default row overrides it
            // to false.
            EnableDeleteProfile = SingleProjectEnable;

            if (CurrentProfile != null && CurrentProfile.IsDefault)
            {
                EnableDeleteProfile = false;
            }

            if (CurrentProfile == null)
            {
                ReplaceWithDiscoveredEnable = false;
                return;
            }

            if (DiscoveryViewModel.CurrentCntrl == null)
            {
                ReplaceWithDiscoveredEnable = false;
                return;
            }

            if (DiscoveryViewModel.CurrentCntrl.GroupType != 0)
            {
                ReplaceWithDiscoveredEnable = false;
                return;
            }

            ReplaceWithDiscoveredEnable = true;
        }

        #endregion

        #region ReplaceWithDiscovered

        /// <summary>
        /// Repeats the guards from UpdateCommandEnable, so running it without a valid selection
        /// changes nothing. Only address and MAC are copied; name, ports and note keep their
        /// values.
        /// </summary>
        private void ReplaceWithDiscovered()
        {
            if (CurrentProfile == null)
            {
                return;
            }

            if (DiscoveryViewModel.CurrentCntrl == null)
            {
                return;
            }

            if (DiscoveryViewModel.CurrentCntrl.GroupType != 0)
            {
                return;
            }

            CurrentProfile.Address = DiscoveryViewModel.CurrentCntrl.IpAddress;
            CurrentProfile.Mac = DiscoveryViewModel.CurrentCntrl.MacAddress;
        }

        #endregion

        #region Export method

        // Export
        private void ExportProfiles()
        {
            // Clearing every flag and then setting one leaves exactly one active row in the
            // export, or none when the list is empty. These flag changes stay on the rows even if
            // the dialog is later cancelled.
            foreach (RowProfileEditorViewModel row in Profiles)
            {
                row.IsActive = false;
            }

            if (CurrentProfile == null)
            {
                CurrentProfile = Profiles.FirstOrDefault();
            }

            if (CurrentProfile != null)
            {
                CurrentProfile.IsActive = true;
            }

            List<ProfileElement> elements = new List<ProfileElement>();

            // Numbers follow the current grid order from 0, so rows A, B, C are written as 0, 1,
            // 2, whatever their previous Number was.
            int num = 0;
            foreach (var p in Profiles)
            {
                ProfileElement element = new ProfileElement();
                element.IsActive = p.IsActive;
                element.Number = num++;
                element.Name = p.Name;
                element.Address = p.Address;
                element.SshPort = p.SshPort;
                element.ControllerPort = p.ControllerPort;
                element.ControllerSecurePort = p.ControllerSecurePort;
                element.Note = p.Note;
                element.IsDefault = p.IsDefault;

                elements.Add(element);
            }

            // A Windows Forms dialog is used from WPF. Cancelling, or an empty file name, ends the
            // method without writing a file.
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "profiles (*.pro)|*.pro";
            saveFileDialog.DefaultExt = "pro";

            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            if (string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                return;
            }

            // The root element name "Profiles" must match the one ImportProfiles deserializes
            // with, or the file will not load.
            XmlSerializer serializer = new XmlSerializer(typeof(List<ProfileElement>),
                                                         new XmlRootAttribute("Profiles"));
            TextWriter textWriter = new StreamWriter(saveFileDialog.FileName);

            serializer.Serialize(textWriter, elements);
            textWriter.Close();
        }

        #endregion

        #region Import method

        // Import
        private void ImportProfiles()
        {
            // Imported rows are appended after the existing rows; nothing is replaced or removed.
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.InitialDirectory = "c:\\";
            openFileDialog.Filter = "profiles (*.pro)|*.pro";
            openFileDialog.DefaultExt = "pro";

            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            if (string.IsNullOrEmpty(openFileDialog.FileName))
            {
                return;
            }

            // Filled only after the file is fully deserialized. If opening or parsing throws, the
            // catch leaves this list empty and no rows are added.
            List<ProfileElement> elements = new List<ProfileElement>();

            try
            {
                // use only as template
                new ProfileElement();
                XmlSerializer serializer = new XmlSerializer(typeof(List<ProfileElement>),
                                                             new XmlRootAttribute("Profiles"));

                using (var fs = File.OpenRead(openFileDialog.FileName))
                {
                    List<ProfileElement> list = (List<ProfileElement>)serializer.Deserialize(fs);

                    // A null result returns from inside the using block, so the file is closed and
                    // no rows are added.
                    if (list == null)
                    {
                        return;
                    }

                    if (list.Count > 0)
                    {
                        foreach (var p in list)
                        {
                            // Only name, address, ports and note are taken from the file;
                            // IsActive, Number, IsDefault and Mac are not read from it.
                            ProfileElement e = new ProfileElement
                            {
                                Name = p.Name,
                                Address = p.Address,
                                SshPort = p.SshPort,
                                ControllerPort = p.ControllerPort,
                                ControllerSecurePort = p.ControllerSecurePort,
                                Note = p.Note
                            };
                            elements.Add(e);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            foreach (var element in elements)
            {
                // The one-argument constructor replaces non-positive ports. For example, a file
                // entry with SshPort 0 becomes a row with SshPort 52326.
                Profiles.Add(new RowProfileEditorViewModel(element));
            }
        }

        #endregion

        #region Save method

        /// <summary>
        /// Looks up the workspace profile by the row's ProjectNum and assigns the row's values onto
        /// the returned object. A null row or an unknown project does nothing.
        /// </summary>
        private void SaveProjectProfile(RowProfileEditorViewModel row)
        {
            if (row == null)
            {
                return;
            }

            ProfileElement p = WorkSpace.GetProjectProfile(row.ProjectNum);

            if (p == null)
            {
                return;
            }

            p.Name = row.Name;
            p.Address = row.Address;
            p.Mac = row.Mac;
            p.SshPort = row.SshPort;
            p.ControllerPort = row.ControllerPort;
            p.ControllerSecurePort = row.ControllerSecurePort;
            p.Note = row.Note;
            p.IsDefault = row.IsDefault;
        }

        /// <summary>
        /// In multi-project mode each row goes back to its own project profile. Otherwise the tool
        /// settings list is rebuilt from the grid. Both branches then set IsDone.
        /// </summary>
        private void Save()
        {
            if (WorkSpace.IsMutiProjects())
            {
                foreach (RowProfileEditorViewModel row in Profiles)
                {
                    SaveProjectProfile(row);
                }
            }
            else
            {
                foreach (RowProfileEditorViewModel row in Profiles)
                {
                    row.IsActive = false;
                }

                if (CurrentProfile == null)
                {
                    CurrentProfile = Profiles.FirstOrDefault();
                }

                if (CurrentProfile != null)
                {
                    CurrentProfile.IsActive = true;
                }

                // Clearing before re-adding makes the stored list mirror the grid exactly: deleted
                // rows disappear, order follows the grid, and Number is renumbered from 0.
                WorkSpace.GetToolSettings().Profiles.Profiles.Clear();

                int num = 0;
                foreach (RowProfileEditorViewModel row in Profiles)
                {
                    WorkSpace.GetToolSettings().Profiles.Profiles.Add(new ProfileElement
                    {
                        IsActive = row.IsActive,
                        Number = num++,
                        Name = row.Name,
                        Address = row.Address,
                        Mac = row.Mac,
                        SshPort = row.SshPort,
                        ControllerPort = row.ControllerPort,
                        ControllerSecurePort = row.ControllerSecurePort,
                        Note = row.Note,
                        IsDefault = row.IsDefault
                    });
                }
            }

            IsDone = true;
        }

        #endregion

        #region UnscribeEvents

        /// <summary>
        /// Saves tool settings whether or not Save ran. In single-project mode, grid edits reach
        /// the stored list only through Save, so Save must come before this for them to persist.
        /// </summary>
        public void BeforeExit()
        {
            if (DiscoveryViewModel != null)
            {
                DiscoveryViewModel.UnscribeEvents();
            }

            WorkSpace.SaveToolSettingsToDb();
        }

        #endregion

        # region ClosingMode

        public bool IsDone
        {
            get { return _IsDone; }
            set
            {
                if (_IsDone != value)
                {
                    _IsDone = value;
                    OnPropertyChanged("IsDone");
                }
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// The title, commands and an empty Profiles collection are set before the design-mode
        /// check, so bindings have objects to use in the designer even though WorkSpace is never
        /// touched there.
        /// </summary>
        public ProfileEditorViewModel()
        {
            Title = FENTATIA.Localization.Keys.ProfileEditor.Title.Localize();
            ExitCmd = new ExitCommand(this);
            PanelCmd = new PanelCommand(this);
            Profiles = new AsyncObservableCollection<RowProfileEditorViewModel>();

            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }

            if (!WorkSpace.IsMutiProjects())
            {
                foreach (ProfileElement element in WorkSpace.GetToolSettings().Profiles.Profiles)
                {
                    Profiles.Add(new RowProfileEditorViewModel(element));
                }

                // Picks the first active profile, then the first row, and stays null when there
                // are no profiles.
                CurrentProfile = Profiles.FirstOrDefault(o => o.IsActive);
                if (CurrentProfile == null)
                {
                    CurrentProfile = Profiles.FirstOrDefault();
                }

                CommandVisibility = Visibility.Visible;
                MultiProjectMode = false;
                SingleProjectMode = true;
            }
            else
            {
                // Project 1 is always added. Projects 2 to 10 are each added only when their flag
                // is set in ProjectBits. For example, bits P02 and P05 give rows for projects 1, 2
                // and 5, in that order. Each row carries its project number for
                // SaveProjectProfile.
                var bits = WorkSpace.GetGlobalSettings().ProjectBits;

                Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(1), 1));

                if (bits.HasFlag(DataEnum.PrjEnBit.P02))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(2), 2));
                }

                if (bits.HasFlag(DataEnum.PrjEnBit.P03))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(3), 3));
                }

                if (bits.HasFlag(DataEnum.PrjEnBit.P04))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(4), 4));
                }

                if (bits.HasFlag(DataEnum.PrjEnBit.P05))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(5), 5));
                }

                if (bits.HasFlag(DataEnum.PrjEnBit.P06))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(6), 6));
                }

                if (bits.HasFlag(DataEnum.PrjEnBit.P07))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(7), 7));
                }

                if (bits.HasFlag(DataEnum.PrjEnBit.P08))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(8), 8));
                }

                if (bits.HasFlag(DataEnum.PrjEnBit.P09))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(9), 9));
                }

                if (bits.HasFlag(DataEnum.PrjEnBit.P10))
                {
                    Profiles.Add(new RowProfileEditorViewModel(WorkSpace.GetProjectProfile(10), 10));
                }

                CommandVisibility = Visibility.Collapsed;
                MultiProjectMode = true;
                SingleProjectMode = false;
            }

            // Created last, after Profiles and CurrentProfile are in place; it receives this
            // editor and updates its network list, discovery list and command state in that order.
            DiscoveryViewModel = new DiscoveryViewModel(this);
            DiscoveryViewModel.UpdateNetworkList();
            DiscoveryViewModel.LoadDiscovryList();
            DiscoveryViewModel.UpdateCommandEnable();

            // Delete is allowed unless the selected row is a default profile; a null selection
            // leaves it enabled.
            if (CurrentProfile != null && CurrentProfile.IsDefault)
            {
                EnableDeleteProfile = false;
            }
            else
            {
                EnableDeleteProfile = true;
            }
        }

        public ExitCommand ExitCmd
        {
            get { return _ExitCmd; }
            set
            {
                if (Equals(_ExitCmd, value))
                {
                    return;
                }
                _ExitCmd = value;
                OnPropertyChanged("ExitCmd");
            }
        }

        public PanelCommand PanelCmd
        {
            get { return _PanelCmd; }
            set
            {
                if (Equals(_PanelCmd, value))
                {
                    return;
                }
                _PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Static shorthand for the WorkSpace singleton, used by every workspace call in this
        /// class.
        /// </summary>
        static private WorkSpace WorkSpace { get { return WorkSpace.Instance; } }

        #endregion
    }
}
