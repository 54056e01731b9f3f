/*
 * Estimates database space for logged signals and shows the results in a flyout. OnOpenPanel
 * collects the project signals with non-zero LogSettings, has the owning MainPanelViewModel
 * compute the space, and copies its punctual, daily, monthly and event-log results into the bound
 * properties here. With no logged signal it shows the panel command instead. That command reaches
 * OpeInfo through OnPanelCmdExecute, which reloads the main panel details on a background task
 * between SetWaiting and ResetWaiting.
 */
using System.Threading.Tasks;
using Keys = FENTATIA.Localization.Keys;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.Project;

namespace FENTATIA.UI.MainPanel.FlyOut.SignalsDbInfo {
    public class FlyOutSignalsDbInfoViewModel : FlyOutBaseViewModel {
        #region -= Properties =-
        /// <summary>
        /// Does the space calculation and holds its results; this class only copies them.
        /// </summary>
        private MainPanelViewModel _vm;
        private string _calcSpacePunctual_DD;
        private string _calcSpaceDaily_DD;
        private string _calcSpaceMonthly_MM;
        private bool _isEventLogPresent;
        private Visibility _calcSpaceEvents;
        private IDictionary<int, string> _timeList;

        public string CalcSpacePunctual_DD {
            get => _calcSpacePunctual_DD;
            set {
                // Ordinal comparison skips the notification for unchanged text, so repeated
                // results do not refresh bindings.
                if (string.Equals(_calcSpacePunctual_DD, value, System.StringComparison.Ordinal)) return;
                _calcSpacePunctual_DD = value;
                OnPropertyChanged(nameof(CalcSpacePunctual_DD));
            }
        }

        public string CalcSpaceDaily_DD {
            get => _calcSpaceDaily_DD;
            set {
                if (string.Equals(_calcSpaceDaily_DD, value, System.StringComparison.Ordinal)) return;
                _calcSpaceDaily_DD = value;
                OnPropertyChanged(nameof(CalcSpaceDaily_DD));
            }
        }

        public string CalcSpaceMonthly_MM {
            get => _calcSpaceMonthly_MM;
            set {
                if (string.Equals(_calcSpaceMonthly_MM, value, System.StringComparison.Ordinal)) return;
                _calcSpaceMonthly_MM = value;
                OnPropertyChanged(nameof(CalcSpaceMonthly_MM));
            }
        }

        public bool IsEventLogPresent {
            get => _isEventLogPresent;
            set {
                if (_isEventLogPresent == value) return;
                _isEventLogPresent = value;
                OnPropertyChanged(nameof(IsEventLogPresent));
            }
        }

        /// <summary>
        /// Set from IsEventLogPresent in OnOpenPanel: Visible when an event log is present,
        /// Collapsed otherwise.
        /// </summary>
        public Visibility CalcSpaceEvents {
            get => _calcSpaceEvents;
            set {
                if (_calcSpaceEvents == value) return;
                _calcSpaceEvents = value;
                OnPropertyChanged(nameof(CalcSpaceEvents));
            }
        }

        public IDictionary<int, string> TimeList {
            get => _timeList;
            set {
                // Uses object.Equals, so assigning the same instance raises no change
                // notification.
                if (Equals(_timeList, value)) return;
                _timeList = value;
                OnPropertyChanged(nameof(TimeList));
            }
        }
        #endregion

        #region -= Commands =-
        /// <summary>
        /// Each access fetches the singleton through Project.GetInstance; no reference is cached.
        /// </summary>
        private static Project Project => Project.GetInstance();
        private bool _cmdSignalsDbInfo;
        public bool CmdSignalsDbInfo {
            get => _cmdSignalsDbInfo;
            set {
                if (_cmdSignalsDbInfo == value)
                    return;
                _cmdSignalsDbInfo = value;
                OnPropertyChanged(nameof(CmdSignalsDbInfo));
            }
        }
        #endregion


        public FlyOutSignalsDbInfoViewModel(MainPanelViewModel vm) {
            _vm = vm;
            Type = "SignalsDbInfo";
            Name = Keys.Database.DatabaseInfo.Title;
            PanelCmdText = Keys.ModuleManager.LogSettings.Apply;
            // Must equal nameof(OpeInfo), the only case OnPanelCmdExecute dispatches; renaming
            // OpeInfo without changing this string makes the command do nothing.
            PanelCmdParameter = "OpeInfo";

            TimeList = ObjectTypeManager.Instance.GetLogTimeList();

            // These placeholders stay until OnOpenPanel finds a logged signal and copies real
            // results.
            CalcSpacePunctual_DD = "---";
            CalcSpaceDaily_DD = "---";
            CalcSpaceMonthly_MM = "---";
            IsEventLogPresent = false;
            CalcSpaceEvents = Visibility.Collapsed;
        }

        protected override void OnOpenPanel() {
            var result = Project.GetAllSignals().Where(o => o.LogSettings != 0).ToList();
            if(result.Count>0) {
               // Must run before the copies below, which read the results it leaves on the main
               // panel view model.
               _vm.CalcoloSpazioDB(result);
                CalcSpacePunctual_DD = _vm.CalcSpacePunctual_DD;
                CalcSpaceDaily_DD = _vm.CalcSpaceDaily_DD;
                CalcSpaceMonthly_MM = _vm.CalcSpaceMonthly_MM;
                IsEventLogPresent = _vm.IsEventLogPresent;
                if (IsEventLogPresent)
                    CalcSpaceEvents = Visibility.Visible;
                else
                    CalcSpaceEvents = Visibility.Collapsed;
            }
            else {
                // With no logged signal the values already shown stay unchanged.
                PanelCmdVisibility = Visibility.Visible;
            }
        }

        protected override void OnPanelCmdExecute(string cmd) {
            // Null or empty command text is ignored, and so is any text other than the OpeInfo
            // name.
            if (string.IsNullOrEmpty(cmd)) return;
            switch (cmd) {
                case nameof(OpeInfo): OpeInfo(); break;
            }
        }

        public void OpeInfo() {
            _vm.MainViewViewModel.SetWaiting("Calcolo in corso");
            // The work runs on a thread-pool task, so OpeInfo returns at once; ResetWaiting comes
            // only after ReloadPanelDetails finishes.
            var task = new Task(() => {
                var itemsChecked = _vm.ItemList.Where(o => o.GetCheckedNotFalse() && o.IsSignal).ToList();
                _vm.ReloadPanelDetails();
                _vm.MainViewViewModel.ResetWaiting();
            });
            task.Start();
        }
    }
}
