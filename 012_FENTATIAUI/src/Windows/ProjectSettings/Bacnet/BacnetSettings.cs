/*
 * Provides a settings window for the BACnet data of the loaded project. Its view model creates the
 * exit and panel commands, then builds a PanelBacnetViewModel from the project that the WorkSpace
 * singleton reports as loaded, and reloads that panel. SaveCommand writes the panel's data back
 * and then sets IsDone, which raises a change notification the view can react to. Each property
 * setter returns early when the new value equals the old one, so PropertyChanged fires only on a
 * real change.
 */
using System;
using System.ComponentModel;
using System.Windows;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MultiProject.Panels.Bacnet;
using static FENTATIA.ObjectModel.Settings.DataEnum;

namespace FENTATIA.UI.Windows.ProjectSettings.Bacnet
{
    public partial class BacnetSettings : DevExpress.Xpf.Core.DXWindow
    {
        public BacnetSettings()
        {
            InitializeComponent();
        }

        public BacnetSettingsViewModel ViewModel => DataContext as BacnetSettingsViewModel;
    }

    public class BacnetSettingsViewModel : BaseViewModel
    {
        PanelBacnetViewModel _bacnetViewModel;
        ExitCommand _exitCmd;
        PanelCommand _panelCmd;
        bool _isDone;
        string _title;
        string _commandDescrip;

        public BacnetSettingsViewModel()
        {
            ExitCmd = new ExitCommand(this);
            PanelCmd = new PanelCommand(this);
            Title = "Settings";
            CommandDescription = "Save";

            // The panel is built only at runtime, so the designer never reads the loaded project;
            // in design mode BacnetViewModel stays null.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                BacnetViewModel = new PanelBacnetViewModel(DataType.Bacnet, WorkSpace.GetProjectLoaded(), null);
                // The panel is shown as a plain layout group, and its own command area is
                // collapsed.
                BacnetViewModel.GroupViewMode = DevExpress.Xpf.LayoutControl.LayoutGroupView.Group;
                BacnetViewModel.CommandVisibility = Visibility.Collapsed;
                BacnetViewModel.Reload();
            }
        }

        public PanelBacnetViewModel BacnetViewModel
        {
            get { return _bacnetViewModel; }
            set
            {
                if (Equals(_bacnetViewModel, value)) return;
                _bacnetViewModel = value;
                OnPropertyChanged("BacnetViewModel");
            }
        }

        public void BeforeExit()
        {
        }


        public void SaveCommand()
        {
            // Save runs before IsDone is set, so anything that reacts to IsDone sees data already
            // saved; if Save throws, IsDone stays false.
            BacnetViewModel.Save();
            IsDone = true;
        }

        public ExitCommand ExitCmd
        {
            get { return _exitCmd; }
            set
            {
                if (Equals(_exitCmd, value)) return;
                _exitCmd = value;
                OnPropertyChanged("ExitCmd");
            }
        }

        public PanelCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                // Setting true twice raises only one notification, because the second call returns
                // here.
                if (_isDone == value) return;
                _isDone = value;
                OnPropertyChanged("IsDone");
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public string CommandDescription
        {
            get { return _commandDescrip; }
            set
            {
                if (string.Equals(_commandDescrip, value, StringComparison.Ordinal)) return;
                _commandDescrip = value;
                OnPropertyChanged("CommandDescription");
            }
        }

        /// <summary>
        /// Expression-bodied, so each access reads the current shared instance.
        /// </summary>
        private static Model.WorkSpace.WorkSpace WorkSpace => Model.WorkSpace.WorkSpace.Instance;
    }
}
