/*
 * Holds the state of the clock panel and turns it into date/time get and set commands. The
 * constructor fills the sorted IANA zone list, the three set-mode labels and the starting values.
 * The SetMode, SetUtc and SetTimeZone setters then decide which editor section and whether the
 * send button are visible. OnCommandSet reads those choices to build one SetDateTime message.
 * OnStatusEvent consumes the get and set request states of incoming CtrlData to lock or unlock the
 * settings, and renders the NTP status line. The small TimeZoneConverter class at the end pulls
 * the chosen item out of an auto-suggest selection event.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Extensions;
using System.Collections.ObjectModel;
using FENTATIA.UI.Common;
using TimeZoneConverter;
using System.Windows;
using FENTATIA.Localization;
using System.Windows.Input;
using ResourceLoader;
using FENTATIA.Model.Compile;
using FENTATIA.Localization.Keys;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Extensions;
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Clock
{
    /// <summary>
    /// 時間視圖模型
    /// </summary>
    public class ClockViewModel : CtrlPanelViewModel
    {
        #region Fields

        /// <summary>
        /// 更新時區
        /// </summary>
        private ICommand _UpdateValueCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// The shared CtrlViewModel goes to the base class first, so Ctrl-based members such as
        /// Title can be assigned below.
        /// </summary>
        public ClockViewModel(CtrlViewModel vm) : base(vm)
        {
            // Both sections start expanded; ClockUc's header click handlers toggle these two
            // flags.
            CurrentTimeDateSettingIsCollapsed = false;
            TimeDateSettingIsCollapsed = false;

            // The panel as a whole starts collapsed, unlike its two inner sections.
            IsCollapsed = true;

            Title = Ctrl.Clock.Title;
            CmdText = Ctrl.Clock.CmdSend;
            CmdParameter = "SetClock";

            // global:: is required because the TimeZoneConverter class declared in this namespace
            // would otherwise hide the library namespace of the same name. OrderBy sorts the names
            // alphabetically, and ClockUc's filter keeps that order.
            TimeZones = new AsyncObservableCollection<string>(global::TimeZoneConverter.TZConvert.KnownIanaTimeZoneNames.OrderBy(x => x));

            // Null or empty zone names sent to this command are ignored by UpdateSelectedTimeZone.
            UpdateValueCommand = new DelegateCommand<string>(UpdateSelectedTimeZone);

            // Seeds the manual editor with the local time at construction. In manual mode,
            // OnCommandSet converts this value with ToEpochUtc.
            TimeManual = DateTime.Now;
            CurrentMaskCulture = ResourceLoader.Culture.Instance.CurrentCulture.ToString();
            // The keys 0, 1 and 2 must match the cases in the SetMode setter and in OnCommandSet,
            // so a new mode has to be added in all three places.
            SetModeList = new Dictionary<int, string>();
            SetModeList.Add(0, Ctrl.Clock.Manual);
            SetModeList.Add(1, Ctrl.Clock.Pc);
            SetModeList.Add(2, Ctrl.Clock.Ntp);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 更新時區
        /// </summary>
        public ICommand UpdateValueCommand
        {
            get { return _UpdateValueCommand; }
            set
            {
                // Assigning the same command instance again raises no notification.
                if (Equals(_UpdateValueCommand, value))
                    return;

                _UpdateValueCommand = value;
                OnPropertyChanged(() => UpdateValueCommand);
            }
        }

        /// <summary>
        /// 時區UTC 可視化
        /// </summary>
        private Visibility _SetUtcVisibility = Visibility.Collapsed;

        /// <summary>
        /// 手動設定 可視化
        /// </summary>
        private Visibility _SetModeManualVisibility = Visibility.Visible;

        /// <summary>
        /// 與PC的時間同步 可視化
        /// </summary>
        private Visibility _SetModePcVisibility = Visibility.Collapsed;

        /// <summary>
        /// 透過NTP伺服器 可視化
        /// </summary>
        private Visibility _SetModeNtpVisibility = Visibility.Collapsed;


        /// <summary>
        /// 設定模式清單
        /// </summary>
        private IDictionary<int, string> _SetModeList;

        /// <summary>
        /// 勾選UTC
        /// </summary>
        private bool _setUtc;

        /// <summary>
        /// 設定模式
        /// </summary>
        private int _setMode;

        /// <summary>
        /// 目前狀態設定 折疊設定
        /// </summary>
        private bool _CurrentTimeDateSettingIsCollapsed;

        /// <summary>
        /// 新狀態設定 折疊設定
        /// </summary>
        private bool _TimeDateSettingIsCollapsed;

        /// <summary>
        /// UWP時區
        /// </summary>
        private string _UwpTimeZone;

        /// <summary>
        /// UWP時間UTC
        /// </summary>
        private string _UwpTimeUtc;

        /// <summary>
        /// UWP時間當地時區
        /// </summary>
        private string _UwpTimeLocal;

        /// <summary>
        /// UWP NTP 伺服器
        /// </summary>
        private string _UwpNtp;

        /// <summary>
        /// UWP字串
        /// </summary>
        private string _UwpTxt = Ctrl.Clock.Uwp;

        /// <summary>
        /// 時區字串
        /// </summary>
        private string _ZoneTxt = Ctrl.Clock.Zone;

        /// <summary>
        /// UTC字串
        /// </summary>
        private string _UtcTxt = Ctrl.Clock.Utc;

        /// <summary>
        /// 本機時間字串
        /// </summary>
        private string _LocalTxt = Ctrl.Clock.Local;

        /// <summary>
        /// NTP服務字串
        /// </summary>
        private string _NtpServiceTxt = Ctrl.Clock.NtpService;

        /// <summary>
        /// NTP服務啟用字串
        /// </summary>
        private string _NtpServiceOnTxt = Ctrl.Clock.NtpServiceOn;

        /// <summary>
        /// NTP服務關閉字串
        /// </summary>
        private string _NtpServiceOffTxt = Ctrl.Clock.NtpServiceOff;

        /// <summary>
        /// 變更字串
        /// </summary>
        private string _ChangeTxt = Ctrl.Clock.Change;

        /// <summary>
        /// 調整字串
        /// </summary>
        private string _AdjustTxt = Ctrl.Clock.Adjust;

        /// <summary>
        /// 調整後時間字串
        /// </summary>
        private string _TimeNewTxt = Ctrl.Clock.TimeNew;

        /// <summary>
        /// 新時區字串
        /// </summary>
        private string _ZoneNewTxt = Ctrl.Clock.ZoneNew;


        /// <summary>
        /// NTP1
        /// </summary>
        private string _Ntp1Txt = Ctrl.Clock.Ntp1;

        /// <summary>
        /// NTP2
        /// </summary>
        private string _Ntp2Txt = Ctrl.Clock.Ntp2;

        /// <summary>
        /// 時區為空
        /// </summary>
        private string _ZoneNullTxt = Ctrl.Clock.ZoneNullTxt;

        /// <summary>
        /// UTC設定字串
        /// </summary>
        private string _MsgSetUtc = Ctrl.Clock.MsgSetUtc;

        /// <summary>
        /// 時區設定字串
        /// </summary>
        private string _MsgSetZone = Ctrl.Clock.MsgSetZone;

        /// <summary>
        /// 選取的時區
        /// </summary>
        private string _SelectedTimeZone;

        /// <summary>
        /// 手動修改時間
        /// </summary>
        private DateTime _TimeManual;


        /// <summary>
        /// event Time editing valid
        /// </summary>
        private string _CurrentMaskCulture;

        /// <summary>
        /// 勾選時區
        /// </summary>
        private bool _setTimeZone;

        /// <summary>
        /// PC時間當地時區 PC的時間，帶出去給與PC時間同步時用
        /// </summary>
        private string _PcTimeLocal;

        /// <summary>
        /// 伺服器1
        /// </summary>
        private string _ServerNtp1 = "0.pool.ntp.org";

        /// <summary>
        /// 伺服器2
        /// </summary>
        private string _ServerNtp2 = "1.pool.ntp.org";

        /// <summary>
        /// 時區UTC 可視化
        /// </summary>
        public Visibility SetUtcVisibility
        {
            get => _SetUtcVisibility;
            set
            {
                // As with the other setters here, an unchanged value returns early so bindings
                // receive no redundant PropertyChanged; otherwise the value is stored and then
                // announced.
                if (_SetUtcVisibility == value)
                    return;

                _SetUtcVisibility = value;
                OnPropertyChanged(() => SetUtcVisibility);
            }
        }

        /// <summary>
        /// 手動設定 可視化
        /// </summary>
        public Visibility SetModeManualVisibility
        {
            get => _SetModeManualVisibility;
            set
            {
                if (_SetModeManualVisibility == value)
                    return;

                _SetModeManualVisibility = value;
                OnPropertyChanged(() => SetModeManualVisibility);
            }
        }

        /// <summary>
        /// 與PC的時間同步 可視化
        /// </summary>
        public Visibility SetModePcVisibility
        {
            get => _SetModePcVisibility;
            set
            {
                if (_SetModePcVisibility == value)
                    return;

                _SetModePcVisibility = value;
                OnPropertyChanged(() => SetModePcVisibility);
            }
        }

        /// <summary>
        /// 透過NTP伺服器 可視化
        /// </summary>
        public Visibility SetModeNtpVisibility
        {
            get => _SetModeNtpVisibility;
            set
            {
                if (_SetModeNtpVisibility == value)
                    return;

                _SetModeNtpVisibility = value;
                OnPropertyChanged(() => SetModeNtpVisibility);
            }
        }


        /// <summary>
        /// 設定模式清單
        /// </summary>
        public IDictionary<int, string> SetModeList
        {
            get => _SetModeList;
            set
            {
                // Dictionary does not override Equals, so this is a reference check. Calling Add
                // on the existing dictionary raises no notification; only assigning a new instance
                // does.
                if (Equals(_SetModeList, value))
                    return;

                _SetModeList = value;
                OnPropertyChanged(() => SetModeList);
            }
        }

        /// <summary>
        /// 勾選UTC
        /// </summary>
        public bool SetUtc
        {
            get => _setUtc;
            set
            {
                // Every change, ticking or unticking, updates the UTC section's visibility and
                // re-evaluates the send button, because SetUtc is one of the button's two
                // conditions.
                if (_setUtc != value)
                {
                    _setUtc = value;
                    OnPropertyChanged(() => SetUtc);

                    // Read back through the property after the field is stored, so the new value
                    // decides the visibility.
                    SetUtcVisibility = SetUtc ? Visibility.Visible : Visibility.Collapsed;
                    UpdateCmdVisibility();
                }
            }
        }

        /// <summary>
        /// 設定模式
        /// </summary>
        public int SetMode
        {
            get => _setMode;
            set
            {
                if (_setMode != value)
                {
                    _setMode = value;
                    OnPropertyChanged(() => SetMode);

                    // Each mode shows exactly one editor section; for example, SetMode = 2 shows
                    // only the NTP section. Any value outside 0–2 falls back to the manual layout,
                    // matching OnCommandSet's default branch, which also uses TimeManual.
                    switch (SetMode)
                    {
                        case 0:
                            // 0-手動設定
                            SetModeManualVisibility = Visibility.Visible;
                            SetModePcVisibility = Visibility.Collapsed;
                            SetModeNtpVisibility = Visibility.Collapsed;
                            break;
                        case 1:
                            // 1-與PC的時間同步
                            SetModeManualVisibility = Visibility.Collapsed;
                            SetModePcVisibility = Visibility.Visible;
                            SetModeNtpVisibility = Visibility.Collapsed;
                            break;
                        case 2:
                            // 2-透過NTP伺服器
                            SetModeManualVisibility = Visibility.Collapsed;
                            SetModePcVisibility = Visibility.Collapsed;
                            SetModeNtpVisibility = Visibility.Visible;
                            break;
                        // Reached for any key missing from SetModeList, such as 3 or -1.
                        default:
                            // 3-UNKNOWN
                            SetModeManualVisibility = Visibility.Visible;
                            SetModePcVisibility = Visibility.Collapsed;
                            SetModeNtpVisibility = Visibility.Collapsed;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 目前狀態設定 折疊設定
        /// </summary>
        public bool CurrentTimeDateSettingIsCollapsed
        {
            get => _CurrentTimeDateSettingIsCollapsed;
            set
            {
                // ClockUc flips this on header clicks, and the guard keeps a repeated identical
                // value from notifying.
                if (_CurrentTimeDateSettingIsCollapsed == value)
                    return;

                _CurrentTimeDateSettingIsCollapsed = value;
                OnPropertyChanged(() => CurrentTimeDateSettingIsCollapsed);
            }
        }

        /// <summary>
        /// 新狀態設定 折疊設定
        /// </summary>
        public bool TimeDateSettingIsCollapsed
        {
            get => _TimeDateSettingIsCollapsed;
            set
            {
                if (_TimeDateSettingIsCollapsed == value)
                    return;

                _TimeDateSettingIsCollapsed = value;
                OnPropertyChanged(() => TimeDateSettingIsCollapsed);
            }
        }

        /// <summary>
        /// UWP時區
        /// </summary>
        public string UwpTimeZone
        {
            get => _UwpTimeZone;
            set
            {
                // The comparison is ordinal, so strings that differ only in letter case still
                // count as a change and are re-announced.
                if (string.Equals(_UwpTimeZone, value, StringComparison.Ordinal))
                    return;

                _UwpTimeZone = value;
                OnPropertyChanged(() => UwpTimeZone);
            }
        }

        /// <summary>
        /// UWP時間UTC
        /// </summary>
        public string UwpTimeUtc
        {
            get => _UwpTimeUtc;
            set
            {
                if (string.Equals(_UwpTimeUtc, value, StringComparison.Ordinal))
                    return;

                _UwpTimeUtc = value;
                OnPropertyChanged(() => UwpTimeUtc);
            }
        }

        /// <summary>
        /// UWP時間當地時區
        /// </summary>
        public string UwpTimeLocal
        {
            get => _UwpTimeLocal;
            set
            {
                if (string.Equals(_UwpTimeLocal, value, StringComparison.Ordinal))
                    return;

                _UwpTimeLocal = value;
                OnPropertyChanged(() => UwpTimeLocal);
            }
        }

        /// <summary>
        /// UWP NTP 伺服器
        /// </summary>
        public string UwpNtp
        {
            get => _UwpNtp;
            set
            {
                if (string.Equals(_UwpNtp, value, StringComparison.Ordinal))
                    return;

                _UwpNtp = value;
                OnPropertyChanged(() => UwpNtp);
            }
        }

        /// <summary>
        /// UWP字串
        /// </summary>
        public string UwpTxt
        {
            get => _UwpTxt;
            set
            {
                if (string.Equals(_UwpTxt, value, StringComparison.Ordinal))
                    return;

                _UwpTxt = value;
                OnPropertyChanged(() => UwpTxt);
            }
        }

        /// <summary>
        /// 時區字串
        /// </summary>
        public string ZoneTxt
        {
            get => _ZoneTxt;
            set
            {
                if (string.Equals(_ZoneTxt, value, StringComparison.Ordinal))
                    return;

                _ZoneTxt = value;
                OnPropertyChanged(() => ZoneTxt);
            }
        }

        /// <summary>
        /// UTC字串
        /// </summary>
        public string UtcTxt
        {
            get => _UtcTxt;
            set
            {
                if (string.Equals(_UtcTxt, value, StringComparison.Ordinal))
                    return;

                _UtcTxt = value;
                OnPropertyChanged(() => UtcTxt);
            }
        }

        /// <summary>
        /// 本機時間字串
        /// </summary>
        public string LocalTxt
        {
            get => _LocalTxt;
            set
            {
                if (string.Equals(_LocalTxt, value, StringComparison.Ordinal))
                    return;

                _LocalTxt = value;
                OnPropertyChanged(() => LocalTxt);
            }
        }

        /// <summary>
        /// NTP服務字串
        /// </summary>
        public string NtpServiceTxt
        {
            get => _NtpServiceTxt;
            set
            {
                if (string.Equals(_NtpServiceTxt, value, StringComparison.Ordinal))
                    return;

                _NtpServiceTxt = value;
                OnPropertyChanged(() => NtpServiceTxt);
            }
        }

        /// <summary>
        /// NTP服務啟用字串
        /// </summary>
        public string NtpServiceOnTxt
        {
            get => _NtpServiceOnTxt;
            set
            {
                if (string.Equals(_NtpServiceOnTxt, value, StringComparison.Ordinal))
                    return;

                _NtpServiceOnTxt = value;
                OnPropertyChanged(() => NtpServiceOnTxt);
            }
        }

        /// <summary>
        /// NTP服務關閉字串
        /// </summary>
        public string NtpServiceOffTxt
        {
            get => _NtpServiceOffTxt;
            set
            {
                if (string.Equals(_NtpServiceOffTxt, value, StringComparison.Ordinal))
                    return;

                _NtpServiceOffTxt = value;
                OnPropertyChanged(() => NtpServiceOffTxt);
            }
        }

        /// <summary>
        /// 變更字串
        /// </summary>
        public string ChangeTxt
        {
            get => _ChangeTxt;
            set
            {
                if (string.Equals(_ChangeTxt, value, StringComparison.Ordinal))
                    return;

                _ChangeTxt = value;
                OnPropertyChanged(() => ChangeTxt);
            }
        }

        /// <summary>
        /// 調整字串
        /// </summary>
        public string AdjustTxt
        {
            get => _AdjustTxt;
            set
            {
                if (string.Equals(_AdjustTxt, value, StringComparison.Ordinal))
                    return;

                _AdjustTxt = value;
                OnPropertyChanged(() => AdjustTxt);
            }
        }

        /// <summary>
        /// 調整後時間字串
        /// </summary>
        public string TimeNewTxt
        {
            get => _TimeNewTxt;
            set
            {
                if (string.Equals(_TimeNewTxt, value, StringComparison.Ordinal))
                    return;

                _TimeNewTxt = value;
                OnPropertyChanged(() => TimeNewTxt);
            }
        }

        /// <summary>
        /// 新時區字串
        /// </summary>
        public string ZoneNewTxt
        {
            get => _ZoneNewTxt;
            set
            {
                if (string.Equals(_ZoneNewTxt, value, StringComparison.Ordinal))
                    return;

                _ZoneNewTxt = value;
                OnPropertyChanged(() => ZoneNewTxt);
            }
        }

        /// <summary>
        /// NTP1
        /// </summary>
        public string Ntp1Txt
        {
            get => _Ntp1Txt;
            set
            {
                if (string.Equals(_Ntp1Txt, value, StringComparison.Ordinal))
                    return;

                _Ntp1Txt = value;
                OnPropertyChanged(() => Ntp1Txt);
            }
        }

        /// <summary>
        /// NTP2
        /// </summary>
        public string Ntp2Txt
        {
            get => _Ntp2Txt;
            set
            {
                if (string.Equals(_Ntp2Txt, value, StringComparison.Ordinal))
                    return;

                _Ntp2Txt = value;
                OnPropertyChanged(() => Ntp2Txt);
            }
        }

        /// <summary>
        /// 時區為空
        /// </summary>
        public string ZoneNullTxt
        {
            get => _ZoneNullTxt;
            set
            {
                if (string.Equals(_ZoneNullTxt, value, StringComparison.Ordinal))
                    return;

                _ZoneNullTxt = value;
                OnPropertyChanged(() => ZoneNullTxt);
            }
        }

        /// <summary>
        /// 時區UTC設定字串
        /// </summary>
        public string MsgSetUtc
        {
            get => _MsgSetUtc;
            set
            {
                if (string.Equals(_MsgSetUtc, value, StringComparison.Ordinal))
                    return;

                _MsgSetUtc = value;
                OnPropertyChanged(() => MsgSetUtc);
            }
        }

        /// <summary>
        /// 時區設定字串
        /// </summary>
        public string MsgSetZone
        {
            get => _MsgSetZone;
            set
            {
                if (string.Equals(_MsgSetZone, value, StringComparison.Ordinal))
                    return;

                _MsgSetZone = value;
                OnPropertyChanged(() => MsgSetZone);
            }
        }

        /// <summary>
        /// 時區清單
        /// </summary>
        public ObservableCollection<string> TimeZones { get; }

        /// <summary>
        /// 選取的時區
        /// </summary>
        public string SelectedTimeZone
        {
            get { return _SelectedTimeZone; }
            set
            {
                // Set by UpdateSelectedTimeZone, which never passes null or empty, but the binding
                // may also write here directly.
                if (string.Equals(_SelectedTimeZone, value, StringComparison.Ordinal))
                    return;

                _SelectedTimeZone = value;
                OnPropertyChanged(() => SelectedTimeZone);
            }
        }

        /// <summary>
        /// 手動修改時間
        /// </summary>
        public DateTime TimeManual
        {
            get => _TimeManual;
            set
            {
                // DateTime equality compares ticks only, so a value with the same ticks but a
                // different Kind counts as unchanged and is not stored.
                if (DateTime.Equals(_TimeManual, value))
                    return;

                _TimeManual = value;
                OnPropertyChanged(() => TimeManual);
            }
        }

        /// <summary>
        /// event Time editing valid
        /// </summary>
        public string CurrentMaskCulture
        {
            get => _CurrentMaskCulture;
            set
            {
                if (string.Equals(_CurrentMaskCulture, value, StringComparison.Ordinal))
                    return;

                _CurrentMaskCulture = value;
                OnPropertyChanged(() => CurrentMaskCulture);
            }
        }

        /// <summary>
        /// 勾選時區
        /// </summary>
        public bool SetTimeZone
        {
            get => _setTimeZone;
            set
            {
                // Like SetUtc, any change re-evaluates the send button through
                // UpdateCmdVisibility.
                if (_setTimeZone != value)
                {
                    _setTimeZone = value;
                    OnPropertyChanged(() => SetTimeZone);

                    UpdateCmdVisibility();
                }
            }
        }

        /// <summary>
        /// PC時間當地時區 PC的時間，帶出去給與PC時間同步時用
        /// </summary>
        public string PcTimeLocal
        {
            get => _PcTimeLocal;
            set
            {
                if (string.Equals(_PcTimeLocal, value, StringComparison.Ordinal))
                    return;

                _PcTimeLocal = value;
                OnPropertyChanged(() => PcTimeLocal);
            }
        }

        /// <summary>
        /// 伺服器1
        /// </summary>
        public string ServerNtp1
        {
            get => _ServerNtp1;
            set
            {
                // An empty server name can be stored here; OnCommandSet replaces it with the
                // default pool server at send time.
                if (string.Equals(_ServerNtp1, value, StringComparison.Ordinal))
                    return;

                _ServerNtp1 = value;
                OnPropertyChanged(() => ServerNtp1);
            }
        }

        /// <summary>
        /// 伺服器2
        /// </summary>
        public string ServerNtp2
        {
            get => _ServerNtp2;
            set
            {
                // Same rule as ServerNtp1: an empty value is replaced with the second default
                // server when sending.
                if (string.Equals(_ServerNtp2, value, StringComparison.Ordinal))
                    return;

                _ServerNtp2 = value;
                OnPropertyChanged(() => ServerNtp2);
            }
        }

        #endregion

        #region Methods

        protected override void OnUpdateCmdVisibility()
        {
            // && binds tighter than ?:, so this reads (CmdEnable && (SetUtc || SetTimeZone)) ?
            // Visible : Collapsed. For example, CmdEnable true, SetUtc false and SetTimeZone true
            // gives Visible. With neither box ticked there is nothing to send, so the button
            // hides.
            CmdVisibility = CmdEnable && (SetUtc || SetTimeZone) ? Visibility.Visible : Visibility.Collapsed;
        }

        protected override void OnCommandGet()
        {
            // Requests the current date and time; the second argument of SendGetDataCmd is passed
            // as true.
            var msg = MsgFactory.GetDateTime();
            SendGetDataCmd(msg, true);
        }

        protected override void OnCommandSet()
        {
            // An unticked time-zone box sends an empty zone string rather than the current
            // selection.
            var timeZoneStr = SetTimeZone ? SelectedTimeZone : string.Empty;
            // epochutc stays 0 unless SetUtc is ticked and the mode supplies a time. NTP mode
            // keeps it at 0 and sends the server list instead.
            var epochutc = 0;
            // This list stays null outside NTP mode. Its null test becomes SetDateTime's third
            // argument, so the NTP flag and the list always agree.
            List<string> ntpServerStr = null;
            if (SetUtc)
            {
                // SetUtc 與 TimeZone set要一起，body才會正確
                switch (SetMode)
                {
                    case 0:
                        // 0-手動設定
                        epochutc = TimeManual.ToEpochUtc();
                        break;
                    case 1:
                        // 1-與PC的時間同步
                        epochutc = DateTime.Now.ToEpochUtc();
                        break;
                    case 2:
                        // 2-透過NTP伺服器
                        string svrNtp1 = "0.pool.ntp.org";
                        string svrNtp2 = "1.pool.ntp.org";

                        if (!string.IsNullOrEmpty(ServerNtp1))
                        {
                            svrNtp1 = ServerNtp1;
                        }
                        if (!string.IsNullOrEmpty(ServerNtp2))
                        {
                            svrNtp2 = ServerNtp2;
                        }

                        // The order is kept: server 1 first, then server 2.
                        ntpServerStr = new List<string>();
                        ntpServerStr.Add(svrNtp1);
                        ntpServerStr.Add(svrNtp2);

                        break;
                    default:
                        // Values outside 0–2 behave like manual mode.
                        epochutc = TimeManual.ToEpochUtc();
                        break;
                }
            }
            // Example: SetUtc off and SetTimeZone on with "Europe/London" sends 0,
            // "Europe/London", false and null. NTP mode with SetTimeZone off sends 0, "", true and
            // the two server names.
            var msg = MsgFactory.SetDateTime(epochutc, timeZoneStr, null != ntpServerStr, ntpServerStr);
            SendSetDataCmd(msg);
        }

        /// <summary>
        /// 大的改變，從 ctrl線程 開始，執行
        /// </summary>
        /// <param name="d"></param>
        protected override void OnStatusEvent(CtrlData d)
        {
            #region 先確認是否有回應

            // Completion states are checked first. An Ok get is consumed by resetting it to None,
            // so the same status is not handled twice, and the settings are unlocked. The method
            // then returns, so the NTP line is not refreshed by this event.
            if (d.Time.StateGet == CtrlRquestEnum.Ok)
            {
                d.Time.StateGet = CtrlRquestEnum.None;

                // 解鎖讀取資料狀態
                EnableSettings(true);

                return;
            }

            // Only one Ok is handled per event. If both get and set are Ok, the get is handled
            // first and the set stays Ok until the next call.
            if (d.Time.StateSet == CtrlRquestEnum.Ok)
            {
                d.Time.StateSet = CtrlRquestEnum.None;

                // 解鎖讀取資料狀態
                EnableSettings(true);

                return;
            }

            #endregion

            {
                // 傳送命令
                var needRefresh = false;

                // Pending requests are also consumed to None. Either one locks the settings, which
                // stay locked until an Ok arrives and unlocks them above.
                if (d.Time.StateGet == CtrlRquestEnum.Request)
                {
                    d.Time.StateGet = CtrlRquestEnum.None;
                    needRefresh = true;
                }
                if (d.Time.StateSet == CtrlRquestEnum.Request)
                {
                    d.Time.StateSet = CtrlRquestEnum.None;
                    needRefresh = true;
                }

                if (needRefresh)
                {
                    // 鎖定設定狀態
                    EnableSettings(false);
                }
            }

            // An enabled service with two or more servers shows "on-text: first / second", and any
            // further servers are not listed. One server shows only that server. An enabled
            // service with no servers is shown as off and logged as a warning.
            if (d.Time.NtpEnable)
            {
                if (d.Time.NtpServers.Count >= 2)
                {
                    UwpNtp = NtpServiceOnTxt + ": " + d.Time.NtpServers.ElementAt(0) + " / " + d.Time.NtpServers.ElementAt(1);
                }
                else if (d.Time.NtpServers.Count == 1)
                {
                    UwpNtp = NtpServiceOnTxt + ": " + d.Time.NtpServers.ElementAt(0);
                }
                else
                {
                    UwpNtp = NtpServiceOffTxt;
                    LogHelper.LogWarning(Logger.Errors.lgrErrNtpEmpty, null); // NTP => Empty servers (found!).
                }
            }
            else
            {
                UwpNtp = NtpServiceOffTxt;
            }
        }

        /// <summary>
        /// 更新選取時區
        /// </summary>
        /// <param name="selectedTimeZone"></param>
        private void UpdateSelectedTimeZone(string selectedTimeZone)
        {
            // Null or empty input is ignored, so an empty submission keeps the previous selection.
            if (!string.IsNullOrEmpty(selectedTimeZone))
            {
                SelectedTimeZone = selectedTimeZone;
            }
        }

        protected override string OnGetClipBoardTxt()
        {
            // Separator comes from the base class and is written before and after the title. Four
            // "label: value" lines follow: zone, UTC time, local time and PC time.
            var str = Separator;
            str += Title + Environment.NewLine;
            str += Separator;
            str += ZoneTxt + ": " + UwpTimeZone + Environment.NewLine;
            str += UtcTxt + ": " + UwpTimeUtc + Environment.NewLine;
            str += LocalTxt + ": " + UwpTimeLocal + Environment.NewLine;
            // The PC label is localized here through Localize() each time the text is built,
            // instead of being read from a stored text field like the other three labels.
            str += Ctrl.Clock.Pc.Localize() + ": " + PcTimeLocal + Environment.NewLine;
            return str;
        }

        #endregion
    }

    /// <summary>
    /// Its name matches the TimeZoneConverter library namespace, which is why the ClockViewModel
    /// constructor writes global::TimeZoneConverter.TZConvert.
    /// </summary>
    public class TimeZoneConverter : IEventArgsConverter
    {
        public object Convert(object sender, object args)
        {
            // This is a direct cast, so any args type other than
            // AutoSuggestEditSuggestionChosenEventArgs throws InvalidCastException. The converter
            // therefore only fits the suggestion-chosen event, and the selected item is returned
            // unchanged as an object.
            var suggestionArgs = (AutoSuggestEditSuggestionChosenEventArgs)args;
            return suggestionArgs.SelectedItem;
        }
    }
}
