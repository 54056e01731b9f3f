/*
 * Displays the CtrlPn, CtrlSn, CtrlMac and CtrlFw values of a controller, each beside a localized
 * label. The constructor collapses the panel, sets its title and calls InitData, and OnInitData
 * puts the InitTxt placeholder into the four values. OnStatusEvent copies the four values from a
 * CtrlData whose system group reports DataReceived and toggles EnableSettings by that flag.
 * OnGetClipBoardTxt joins the labels and the current values into one text block.
 */
using System;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Localization;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.Project;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.About {
    public class AboutViewModel : CtrlPanelViewModel {
        private string _ctrlPn;
        private string _ctrlSn;
        private string _ctrlMac;
        private string _ctrlFw;
        /// <summary>
        /// Label fields start from localization keys and, like the values, raise PropertyChanged
        /// when reassigned.
        /// </summary>
        private string _ctrlNameTxt = Keys.Ctrl.About.CtrlName;
        private string _ctrlPnTxt = Keys.Ctrl.About.CtrlPn;
        private string _ctrlSnTxt = Keys.Ctrl.About.CtrlSn;
        private string _ctrlMacTxt = Keys.Ctrl.About.CtrlMac;
        private string _ctrlFwTxt = Keys.Ctrl.About.CtrlFw;
        private string _upgradeTxt = Keys.Ctrl.About.Upgrade;

        public AboutViewModel(CtrlViewModel vm) : base(vm) {
            IsCollapsed = true;
            Title = Keys.Ctrl.About.Title;
            InitData();
        }

        #region -= Binding =-
        public string CtrlPn {
            get => _ctrlPn;
            set {
                // Ordinal comparison skips the notification when the same text arrives again, so
                // repeated status events with unchanged data do not refresh the bindings.
                if (String.Equals(_ctrlPn,value,StringComparison.Ordinal))
                    return;
                _ctrlPn = value;
                OnPropertyChanged(nameof(CtrlPn));
            }
        }

        public string CtrlSn {
            get => _ctrlSn;
            set {
                if (String.Equals(_ctrlSn,value,StringComparison.Ordinal))
                    return;
                _ctrlSn = value;
                OnPropertyChanged(nameof(CtrlSn));
            }
        }

        public string CtrlMac {
            get => _ctrlMac;
            set {
                if (String.Equals(_ctrlMac,value,StringComparison.Ordinal))
                    return;
                _ctrlMac = value;
                OnPropertyChanged(nameof(CtrlMac));
            }
        }

        public string CtrlFw {
            get => _ctrlFw;
            set {
                if (String.Equals(_ctrlFw,value,StringComparison.Ordinal))
                    return;
                _ctrlFw = value;
                OnPropertyChanged(nameof(CtrlFw));
            }
        }

        public string CtrlNameTxt {
            get => _ctrlNameTxt;
            set {
                if (String.Equals(_ctrlNameTxt,value,StringComparison.Ordinal))
                    return;
                _ctrlNameTxt = value;
                OnPropertyChanged(nameof(CtrlNameTxt));
            }
        }

        public string CtrlPnTxt {
            get => _ctrlPnTxt;
            set {
                if (String.Equals(_ctrlPnTxt,value,StringComparison.Ordinal))
                    return;
                _ctrlPnTxt = value;
                OnPropertyChanged(nameof(CtrlPnTxt));
            }
        }

        public string CtrlSnTxt {
            get => _ctrlSnTxt;
            set {
                if (String.Equals(_ctrlSnTxt,value,StringComparison.Ordinal))
                    return;
                _ctrlSnTxt = value;
                OnPropertyChanged(nameof(CtrlSnTxt));
            }
        }

        public string CtrlMacTxt {
            get => _ctrlMacTxt;
            set {
                if (String.Equals(_ctrlMacTxt,value,StringComparison.Ordinal))
                    return;
                _ctrlMacTxt = value;
                OnPropertyChanged(nameof(CtrlMacTxt));
            }
        }

        public string CtrlFwTxt {
            get => _ctrlFwTxt;
            set {
                if (String.Equals(_ctrlFwTxt,value,StringComparison.Ordinal))
                    return;
                _ctrlFwTxt = value;
                OnPropertyChanged(nameof(CtrlFwTxt));
            }
        }

        public string UpgradeTxt {
            get => _upgradeTxt;
            set {
                if (String.Equals(_upgradeTxt,value,StringComparison.Ordinal))
                    return;
                _upgradeTxt = value;
                OnPropertyChanged(nameof(UpgradeTxt));
            }
        }
        #endregion

        /// <summary>
        /// Resets only the four controller values; the label texts keep whatever they hold.
        /// </summary>
        protected override void OnInitData() {
            CtrlPn = InitTxt;
            CtrlSn = InitTxt;
            CtrlMac = InitTxt;
            CtrlFw = InitTxt;
        }

        /// <summary>
        /// Values are copied only once the system group reports DataReceived; otherwise the
        /// previous values stay, and the error text shows until data is received.
        /// </summary>
        protected override void OnStatusEvent(CtrlData d) {
            // d.System is read without a null check, so both d and d.System must be non-null.
            if (d.System.DataReceived) {
                CtrlPn = d.System.CtrlPn;
                CtrlSn = d.System.CtrlSn;
                CtrlMac = d.System.CtrlMac;
                CtrlFw = d.System.CtrlFw;
            }
            // This sits outside the if, so it runs on every event and the settings follow the
            // latest DataReceived. A later event without data re-enables them while the earlier
            // values stay.
            EnableSettings(!d.System.DataReceived);
        }

        protected override string OnGetClipBoardTxt() {
            // The block is Separator, then the title and a newline, then Separator again, then one
            // "label: value" line per controller value. For example, a CtrlFwTxt of "FW" and a
            // CtrlFw of "abc" give "FW: abc" followed by Environment.NewLine. A null value is
            // concatenated as an empty string.
            var txt = Separator;
            txt += Title+ Environment.NewLine;
            txt += Separator;
            txt += CtrlPnTxt + ": " + CtrlPn + Environment.NewLine;
            txt += CtrlSnTxt + ": " + CtrlSn + Environment.NewLine;
            txt += CtrlMacTxt + ": " + CtrlMac + Environment.NewLine;
            txt += CtrlFwTxt + ": " + CtrlFw + Environment.NewLine;
            return txt;
        }
    }
}
