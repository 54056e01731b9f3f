/*
 * Flyout that collects the name and protocol type for copying a driver, working on local copies of
 * values held by the module templates view model. Each time the panel opens, OnOpenPanel reads the
 * current name, protocol list and selection from that view model. When the panel command runs, the
 * edited name and selection are written back and the parent's PanelCmd is executed with the
 * command string. The parent sees the edits only at that point.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.ModuleTemplates.Flyout.CopyDriver
{
    public class FlayoutCopyDriverViewModel : FlyOutBaseViewModel
    {
        #region private variables

        private readonly ModuleTemplatesViewModel _vm;
        private string copyDriverName;
        private AsyncObservableCollection<KeyValuePair<int, string>> driverProtocolTypeSource;
        private KeyValuePair<int, string> driverProtocolTypeSelectedItem;

        #endregion

        #region contructors and destructors

        public FlayoutCopyDriverViewModel(ModuleTemplatesViewModel vm)
        {
            _vm = vm;
            Type = "ModuleTemplateCopyDriverSettings";
            Name = Keys.DriverEditor.Actions.CopyDriver;
            PanelCmdText = "Apply";
            PanelCmdParameter = "DriverCopy";
        }

        #endregion

        #region Methods

        protected override void OnOpenPanel()
        {
            PanelCmdVisibility = Visibility.Visible;

            CopyDriverName = _vm.CopyDriverName;
            // The protocol list is shared with the parent by reference, not copied. The selection
            // is a KeyValuePair struct, so it is copied by value.
            DriverProtocolTypeSource = _vm.DriverProtocolTypeSource;
            DriverProtocolTypeSelectedItem = _vm.DriverProtocolTypeSelectedItem;
        }

        #endregion

        #region public properties

        public string CopyDriverName
        {
            get { return copyDriverName; }
            set
            {
                if (string.Equals(copyDriverName, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                copyDriverName = value;
                // ButtonCopyDriverIsEnabled is derived from the name, so it is notified here too;
                // a null, empty or whitespace-only name disables the copy button.
                OnPropertyChanged(nameof(ButtonCopyDriverIsEnabled));
                OnPropertyChanged(nameof(CopyDriverName));
            }
        }

        public bool ButtonCopyDriverIsEnabled => !string.IsNullOrWhiteSpace(CopyDriverName);

        public AsyncObservableCollection<KeyValuePair<int, string>> DriverProtocolTypeSource
        {
            get { return driverProtocolTypeSource; }
            set
            {
                if (Equals(driverProtocolTypeSource, value))
                {
                    return;
                }

                driverProtocolTypeSource = value;
                OnPropertyChanged(nameof(DriverProtocolTypeSource));
            }
        }

        public KeyValuePair<int, string> DriverProtocolTypeSelectedItem
        {
            get { return driverProtocolTypeSelectedItem; }
            set
            {
                // Uses the default comparer for the pair, so a pair with the same key and text
                // counts as unchanged and raises nothing.
                if (EqualityComparer<KeyValuePair<int, string>>.Default.Equals(driverProtocolTypeSelectedItem, value))
                {
                    return;
                }

                driverProtocolTypeSelectedItem = value;
                OnPropertyChanged(nameof(DriverProtocolTypeSelectedItem));
            }
        }

        #endregion

        #region Events methods

        protected override void OnPanelCmdParameterExecuted(string cmd)
        {
            // Without a parent view model the command does nothing. The name and selection are
            // written back before PanelCmd executes, so the parent's command reads the edited
            // values.
            if (_vm != null)
            {
                _vm.CopyDriverName = CopyDriverName;
                _vm.DriverProtocolTypeSelectedItem = DriverProtocolTypeSelectedItem;
                _vm.PanelCmd.Execute(cmd);
            }
        }

        #endregion
    }
}
