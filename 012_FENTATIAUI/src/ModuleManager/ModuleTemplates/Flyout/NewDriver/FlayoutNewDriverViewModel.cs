/*
 * Holds the form state of a flyout for creating a driver, working on copies of fields from a
 * shared ModuleTemplatesViewModel. When the panel opens, the type and protocol lists and their
 * current selections are pulled from the shared model. The user then edits the name and the
 * selections here. When the base class hands over the panel command, the name and both selections
 * are written back and the shared model's PanelCmd runs with the command string. So the shared
 * model sees the flyout's values only at that moment, and the lists stay null until OnOpenPanel
 * has run.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.ModuleTemplates.Flyout.NewDriver
{
    public class FlayoutNewDriverViewModel : FlyOutBaseViewModel
    {
        /// <summary>
        /// Shared model that lists are read from on open and values are written to on command; if
        /// it is null, the command does nothing.
        /// </summary>
        private readonly ModuleTemplatesViewModel _vm;
        
        private string _newDriverName;
        private AsyncObservableCollection<KeyValuePair<int, string>> _driverTypeSource;
        private KeyValuePair<int, string> _driverTypeSelectedItem;
        private AsyncObservableCollection<KeyValuePair<int, string>> _driverProtocolTypeSource;
        private KeyValuePair<int, string> _driverProtocolTypeSelectedItem;

        public FlayoutNewDriverViewModel(ModuleTemplatesViewModel vm)
        {
            _vm = vm;

            Type = "ModuleTemplateNewDriverSettings";

            Name = Keys.DriverEditor.NewDriver;

            PanelCmdText = "Apply";
            PanelCmdParameter = "DriverNew";
        }
       
        protected override void OnOpenPanel()
        {
            PanelCmdVisibility = Visibility.Visible;

            // The source collections are assigned by reference, so the flyout shows the same
            // collection instances as the shared model, while the selected pairs are structs and
            // are copied.
            DriverTypeSource = _vm.DriverTypeSource;
            DriverTypeSelectedItem = _vm.DriverTypeSelectedItem;

            DriverProtocolTypeSource = _vm.DriverProtocolTypeSource;
            DriverProtocolTypeSelectedItem = _vm.DriverProtocolTypeSelectedItem;
        }

        public string NewDriverName
        {
            get { return _newDriverName; }
            set
            {
                if (string.Equals(_newDriverName, value)) return;
                _newDriverName = value;

                // The enable flag has no backing field, so its change must be announced here
                // whenever the name changes, or a bound button would keep a stale state.
                OnPropertyChanged(nameof(ButtonCreateNewDriverIsEnabled));
                OnPropertyChanged(nameof(NewDriverName));
            }
        }

        /// <summary>
        /// True only for a non-null name with at least one non-whitespace character, e.g. null, ""
        /// and "   " give false, while " A " gives true.
        /// </summary>
        public bool ButtonCreateNewDriverIsEnabled => !string.IsNullOrWhiteSpace(NewDriverName);


        /// <summary>
        /// Driver-Typ zur Erstellung für einen neuen Treiber
        /// </summary>
        public AsyncObservableCollection<KeyValuePair<int, string>> DriverTypeSource
        {
            get { return _driverTypeSource; }
            set
            {
                if (Equals(_driverTypeSource, value)) return;
                _driverTypeSource = value;
                OnPropertyChanged(nameof(DriverTypeSource));
            }
        }

        public KeyValuePair<int, string> DriverTypeSelectedItem
        {
            get { return _driverTypeSelectedItem; }
            set
            {
                // The default comparer compares both Key and Value, and an unset selection is
                // default, Key 0 with Value null, until OnOpenPanel copies one in.
                if (EqualityComparer<KeyValuePair<int, string>>.Default.Equals(_driverTypeSelectedItem, value)) return;
                _driverTypeSelectedItem = value;
                OnPropertyChanged(nameof(DriverTypeSelectedItem));
            }
        }

        /// <summary>
        /// Driver-ProtocolType zur Erstellung für einen neuen Treiber
        /// </summary>
        public AsyncObservableCollection<KeyValuePair<int, string>> DriverProtocolTypeSource
        {
            get { return _driverProtocolTypeSource; }
            set
            {
                if (Equals(_driverProtocolTypeSource, value)) return;
                _driverProtocolTypeSource = value;
                OnPropertyChanged(nameof(DriverProtocolTypeSource));
            }
        }
        public KeyValuePair<int, string> DriverProtocolTypeSelectedItem
        {
            get { return _driverProtocolTypeSelectedItem; }
            set
            {
                if (EqualityComparer<KeyValuePair<int, string>>.Default.Equals(_driverProtocolTypeSelectedItem, value)) return;
                _driverProtocolTypeSelectedItem = value;
                OnPropertyChanged(nameof(DriverProtocolTypeSelectedItem));
            }
        }

        /// <summary>
        /// Copies the name and both selections onto the shared model before executing its PanelCmd,
        /// so the shared model holds the flyout's values when that command runs.
        /// </summary>
        protected override void OnPanelCmdParameterExecuted(string cmd)
        {
            if (_vm != null)
            {
                _vm.NewDriverName = NewDriverName;
                _vm.DriverTypeSelectedItem = DriverTypeSelectedItem;
                _vm.DriverProtocolTypeSelectedItem = DriverProtocolTypeSelectedItem;

                _vm.PanelCmd.Execute(cmd);
            }
        }
    }

}
