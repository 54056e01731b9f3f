/*
 * Builds the About window content: release text, logo, and controller and network rows read from
 * the controller manager while it is connected. The constructor fills everything once through
 * Refresh, then subscribes to controller data events, and each event runs Refresh again.
 * RemoveObserver ends that subscription. Refresh rebuilds both row collections through the
 * application's dispatcher helper and sets the flags that switch between the connected and
 * not-connected views. AboutWindowCommand routes view actions to ExecuteCommand, whose copy action
 * joins the release text and the rows currently shown into clipboard text.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Windows.About
{
    /// <summary>
    /// Comando minimale usato dalla About per eseguire azioni dalla view.
    /// </summary>
    public class AboutWindowCommand : ICommand
    {
        /// <summary>
        /// View model that receives every Execute call.
        /// </summary>
        private readonly AboutWindowViewModel _vm;

        public event EventHandler CanExecuteChanged;
        public AboutWindowCommand(AboutWindowViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            // Always enabled; ExecuteCommand ignores any command it does not know.
            return true;
        }

        public void Execute(object parameter)
        {
            // A parameter that is not a string becomes null and matches no command.
            _vm.ExecuteCommand(parameter as string);
        }
    }

    /// <summary>
    /// Riga label/valore mostrata nella About.
    /// </summary>
    public class AboutInfoRow
    {
        /// <summary>
        /// Immutable label/value pair; when data change, rows are rebuilt rather than edited.
        /// </summary>
        public AboutInfoRow(string label, string value)
        {
            Label = label;
            Value = value;
        }

        public string Label { get; }
        public string Value { get; }
    }

    /// <summary>
    /// ViewModel della finestra About.
    /// Mostra informazioni prodotto/release e le informazioni rilevanti recuperate dalla controparte.
    /// </summary>
    public class AboutWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Id returned by EvtService.Subscribe, kept so that RemoveObserver can cancel the
        /// subscription.
        /// </summary>
        private readonly int _subscriptionId;
        private string _title;
        private string _toolName = "UWP IDE";
        private string _toolVersionMain;
        private string _toolVersionDate;
        private ImageSource _logoImage;
        private string _ctrlTitle = Keys.Ctrl.About.Title;
        private string _nwkTitle = Keys.Ctrl.Ip.Title;
        private string _notConnectedTxt = Keys.Ctrl.Panel.State.ConnectedNotYet;
        private string _copyTxt = Keys.Application.About.CopyToClipboard;
        private Visibility _connectedVisibility = Visibility.Collapsed;
        /// <summary>
        /// Has no initializer, so it starts as Visible, the enum's zero value, until Refresh sets
        /// it.
        /// </summary>
        private Visibility _notConnectedVisibility;
        private Visibility _nwkVisibility = Visibility.Collapsed;

        public AboutWindowViewModel()
        {
            Title = Keys.Ribbon.Cmd.About;

            ToolVersionMain = WorkSpace.Release.MainTxt;
            ToolVersionDate = WorkSpace.Release.DateTxt;

            LogoImage = ObjManager.LoadImage(@"Generic/LogoElleDor.svg");

            CtrlRows = new ObservableCollection<AboutInfoRow>();
            NwkRows = new ObservableCollection<AboutInfoRow>();

            PanelCmd = new AboutWindowCommand(this);

            // Runs before subscribing, so the rows are filled even if no event ever arrives.
            Refresh();

            // Every event delivered under this subscription calls Refresh again.
            _subscriptionId = EvtService.Subscribe(
                OnStatusEvent,
                CtrlDataEvent.Name,
                BaseEventFilter.FilterRules.Match);
        }

        /// <summary>
        /// Each setter ignores equal values, compared ordinally for strings, so bindings are
        /// notified only on a real change.
        /// </summary>
        public string Title { get => _title; set { if (string.Equals(_title, value, StringComparison.Ordinal)) return; _title = value; OnPropertyChanged(); } }
        public string ToolName { get => _toolName; set { if (string.Equals(_toolName, value, StringComparison.Ordinal)) return; _toolName = value; OnPropertyChanged(); } }
        public string ToolVersionMain { get => _toolVersionMain; set { if (string.Equals(_toolVersionMain, value, StringComparison.Ordinal)) return; _toolVersionMain = value; OnPropertyChanged(); } }
        public string ToolVersionDate { get => _toolVersionDate; set { if (string.Equals(_toolVersionDate, value, StringComparison.Ordinal)) return; _toolVersionDate = value; OnPropertyChanged(); } }
        public ImageSource LogoImage { get => _logoImage; set { if (Equals(_logoImage, value)) return; _logoImage = value; OnPropertyChanged(); } }

        public string CtrlTitle { get => _ctrlTitle; set { if (string.Equals(_ctrlTitle, value, StringComparison.Ordinal)) return; _ctrlTitle = value; OnPropertyChanged(); } }
        public string NwkTitle { get => _nwkTitle; set { if (string.Equals(_nwkTitle, value, StringComparison.Ordinal)) return; _nwkTitle = value; OnPropertyChanged(); } }
        public string NotConnectedTxt { get => _notConnectedTxt; set { if (string.Equals(_notConnectedTxt, value, StringComparison.Ordinal)) return; _notConnectedTxt = value; OnPropertyChanged(); } }
        public string CopyTxt { get => _copyTxt; set { if (string.Equals(_copyTxt, value, StringComparison.Ordinal)) return; _copyTxt = value; OnPropertyChanged(); } }

        public ObservableCollection<AboutInfoRow> CtrlRows { get; }
        public ObservableCollection<AboutInfoRow> NwkRows { get; }

        public Visibility ConnectedVisibility { get => _connectedVisibility; set { if (_connectedVisibility == value) return; _connectedVisibility = value; OnPropertyChanged(); } }
        public Visibility NotConnectedVisibility { get => _notConnectedVisibility; set { if (_notConnectedVisibility == value) return; _notConnectedVisibility = value; OnPropertyChanged(); } }
        public Visibility NwkVisibility { get => _nwkVisibility; set { if (_nwkVisibility == value) return; _nwkVisibility = value; OnPropertyChanged(); } }

        public AboutWindowCommand PanelCmd { get; }

        public void ExecuteCommand(string cmd)
        {
            // Only the exact, case-sensitive text "CopyToClipboard" acts; null and other strings
            // do nothing.
            if (cmd == "CopyToClipboard")
                UwpClipboard.SetText(GetClipboardTxt());
        }

        public void RemoveObserver()
        {
            // Cancels the constructor's subscription; until this is called, later events keep
            // running Refresh on this instance.
            EvtService.UnSubscribe(_subscriptionId);
        }
        private void OnStatusEvent(IEventArgs ea)
        {
            Refresh();
        }

        private void Refresh()
        {
            // Data are read only while connected, and null stands for "not connected": it yields
            // empty row sets and the not-connected visibility below.
            CtrlData d = CtrlManager.IsConnected ? CtrlManager.GetCtrlData() : null;

            // Rows are built on the calling thread, which may be the event thread; only the
            // collection updates go through the dispatcher helper.
            var ctrlRows = d == null ? Array.Empty<AboutInfoRow>() : GetCtrlRows(d);
            var nwkRows = d == null ? Array.Empty<AboutInfoRow>() : GetNwkRows(d);

            // Collections bound to WPF controls are changed through Application.Current's
            // dispatcher helper rather than directly from the calling thread.
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                Replace(CtrlRows, ctrlRows);
                Replace(NwkRows, nwkRows);
            }, DispatcherPriority.Normal);

            var connected = d != null;
            ConnectedVisibility = connected ? Visibility.Visible : Visibility.Collapsed;
            NotConnectedVisibility = connected ? Visibility.Collapsed : Visibility.Visible;
            // Depends on the rows, not on the connection: if connected but every network value is
            // blank, the network section stays hidden.
            NwkVisibility = nwkRows.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        private static AboutInfoRow[] GetCtrlRows(CtrlData d)
        {
            CtrlDataGroupSystem s = d.System;

            // While System.DataReceived is false, every value is null, so Rows drops all four
            // rows.
            return Rows
            (
                (Keys.Ctrl.About.ProjectName, s.DataReceived ? s.ProjectName : null),
                (Keys.Ctrl.About.CtrlPn, s.DataReceived ? s.CtrlPn : null),
                (Keys.Ctrl.About.CtrlSn, s.DataReceived ? s.CtrlSn : null),
                (Keys.Ctrl.About.CtrlFw, s.DataReceived ? s.CtrlFw : null)
            );
        }

        private static AboutInfoRow[] GetNwkRows(CtrlData d)
        {
            CtrlDataGroupNwk n = d.Nwk;
            CtrlDataGroupSystem s = d.System;

            string ipLabel = Keys.Ctrl.Ip.Address;
            // The localized Dhcp text is added in parentheses only when DHCP is on and an address
            // exists; with no address, Rows drops that row anyway.
            if (n.IsDhcp && !string.IsNullOrEmpty(n.IpAddress))
                ipLabel = ipLabel + " (" + Keys.Ctrl.Ip.Dhcp + ")";

            return Rows
            (
                (ipLabel, n.IpAddress),
                (Keys.Ctrl.Ip.ModemIp, s.DataReceived ? s.ModemIp : null),
                (Keys.Ctrl.Ip.Mask, n.SubnetMask),
                (Keys.Ctrl.Ip.Gateway, n.DefaultGateway),
                (Keys.Ctrl.Ip.DnsPreferred, n.DnsPreferred),
                (Keys.Ctrl.Ip.DnsAlternative, n.DnsAlternative),
                (Keys.Ctrl.About.CtrlMac, s.DataReceived ? s.CtrlMac : null)
            );
        }

        private static AboutInfoRow[] Rows(params (string Label, string Value)[] items)
        {
            // Example: items (A, ""), (B, "  "), (C, "x") give the single row C/x, and surviving
            // items keep their order.
            return items
                .Where(i => !string.IsNullOrWhiteSpace(i.Value))
                .Select(i => new AboutInfoRow(i.Label, i.Value))
                .ToArray();
        }

        private static void Replace(ObservableCollection<AboutInfoRow> target, AboutInfoRow[] rows)
        {
            // Clear raises one Reset notification, then each Add raises its own notification.
            target.Clear();
            foreach (AboutInfoRow r in rows)
                target.Add(r);
        }

        private string GetClipboardTxt()
        {
            // Reads the displayed collections, so the copied text matches the window; an empty
            // section adds nothing.
            return WorkSpace.Release.FullTxt + Environment.NewLine
                + Section(CtrlTitle, CtrlRows)
                + Section(NwkTitle, NwkRows);
        }

        private static string Section(string title, ObservableCollection<AboutInfoRow> rows)
        {
            if (rows.Count == 0)
                return string.Empty;

            // Example: title T with one row L/V gives a newline, T, a newline, "L: V" and a final
            // newline.
            string txt = Environment.NewLine + title + Environment.NewLine;

            foreach (AboutInfoRow r in rows)
                txt += $"{r.Label}: {r.Value}{Environment.NewLine}";

            return txt;
        }

        private static WorkSpace WorkSpace
        {
            get { return WorkSpace.Instance; }
        }

        private static ICtrlManager CtrlManager
        {
            // The global:: prefix is needed because this property's own name, CtrlManager, would
            // otherwise hide the class.
            get { return global::FENTATIA.Model.CtrlManager.CtrlManager.Instance; }
        }

        private static IObjectTypeManager ObjManager
        {
            get { return ObjectTypeManager.Instance; }
        }

        private static IEventService EvtService
        {
            // The factory is called again on each access, including by Subscribe and UnSubscribe.
            get { return FactoryEventService.GetEventService(); }
        }
    }
}
