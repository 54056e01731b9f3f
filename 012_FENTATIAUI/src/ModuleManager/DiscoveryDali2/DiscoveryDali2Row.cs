/*
 * Turns one discovered gateway into a row the discovery view can bind to. The constructor copies
 * the gateway's SIN, firmware and connection flag into properties that raise change notifications.
 * The State setter keeps the localized status text in StateLoc matched to the current state. Each
 * property setter raises OnPropertyChanged only when the new value differs from the stored one, so
 * bindings refresh only on real changes. SetReadyForAdd reads Connected when it is called to
 * choose the next state, so Connected must be up to date before the call.
 */
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.Remote.Tasks.Dali2ScanGws;
using FENTATIA.UI.Controls;
using System;
using System.Windows;
using System.Windows.Media;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.DiscoveryDali2
{
    public class DiscoveryDali2Row : BaseViewModel
    {
        #region declaration
        private DiscoveryDali2ViewModel _ViewModel;
        #endregion

        /// <summary>
        /// Every row starts in the Discovered state. gw must be non-null, because its Sin, Fw and
        /// Connected values are read directly.
        /// </summary>
        public DiscoveryDali2Row(GatewayItem gw, DiscoveryDali2ViewModel viewModel)
        {
            _ViewModel = viewModel;
            State = DiscoveryDali2Enum.DD7_Discovered;
            // The State setter updates StateLoc only when the state actually changes. StateLoc is
            // also set here so the text is present even if State already held DD7_Discovered.
            StateLoc = Keys.Dali2.Discovery.Discovered.Localize();

            SinObj = new SinObject(gw.Sin);
            Sin = gw.Sin;
            // The gateway is its own parent. For rows built here, ParentSin equals Sin and
            // ParentSinString equals SinString.
            ParentSin = gw.Sin;
            SinString = SinObj.SinTxt;
            ParentSinString = SinObj.SinTxt;
            // A fixed string that is the same for every row and is not taken from gw.
            PartNumber = "DLIMCG024";
            FwRev = gw.Fw;
            // IsExpanded is a string, not a bool, and holds the text "true".
            IsExpanded = "true";
            Connected = gw.Connected;
        }

        /// <summary>
        /// A connected gateway is set to DD4 (ready for add), a disconnected one
        /// to DD8.
        /// </summary>
        public void SetReadyForAdd()
        {
            // Connected is read at call time. For example, a row created with Connected false,
            // then switched to true, moves to DD4_ReadyForAdd.
            if (Connected)
            {
                State = DiscoveryDali2Enum.DD4_ReadyForAdd;
            }
            else
            {
                State = DiscoveryDali2Enum.DD8_Disconnected;
            }
        }

        private bool _connected;
        public bool Connected
        {
            get { return _connected; }
            // Returning early on an equal value keeps bindings from receiving redundant
            // notifications.
            set { if (_connected == value) { return; } _connected = value; OnPropertyChanged("Connected"); }
        }

        private SinObject _sinObj;
        public SinObject SinObj
        {
            get { return _sinObj; }
            // object.Equals treats two nulls as equal and otherwise uses the stored object's
            // Equals. Replacing null with null therefore raises nothing.
            set { if (Equals(_sinObj, value)) { return; } _sinObj = value; OnPropertyChanged("SinObj"); }
        }

        private int _sin;
        public int Sin
        {
            get { return _sin; }
            set { if (_sin == value) { return; } _sin = value; OnPropertyChanged("Sin"); }
        }

        private int _parentSin;
        public int ParentSin
        {
            get { return _parentSin; }
            set { if (_parentSin == value) { return; } _parentSin = value; OnPropertyChanged("ParentSin"); }
        }

        private string _sinString;
        public string SinString
        {
            get { return _sinString; }
            // The comparison is ordinal and case-sensitive. Changing "a" to "A" counts as a change
            // and raises the notification.
            set { if (String.Equals(_sinString, value, StringComparison.Ordinal)) { return; } _sinString = value; OnPropertyChanged("SinString"); }
        }

        private string _parentSinString;
        public string ParentSinString
        {
            get { return _parentSinString; }
            set { if (String.Equals(_parentSinString, value, StringComparison.Ordinal)) { return; } _parentSinString = value; OnPropertyChanged("ParentSinString"); }
        }

        private string _partNumber;
        public string PartNumber
        {
            get { return _partNumber; }
            set { if (String.Equals(_partNumber, value, StringComparison.Ordinal)) { return; } _partNumber = value; OnPropertyChanged("PartNumber"); }
        }

        private string _fwRev;
        public string FwRev
        {
            get { return _fwRev; }
            set { if (String.Equals(_fwRev, value, StringComparison.Ordinal)) { return; } _fwRev = value; OnPropertyChanged("FwRev"); }
        }

        private ImageSource _imagePath;
        public ImageSource ImagePath
        {
            get { return _imagePath; }
            set { if (Equals(_imagePath, value)) { return; } _imagePath = value; OnPropertyChanged("ImagePath"); }
        }

        /// <summary>
        /// Both visibility flags start as Collapsed. Nothing in this class changes them, so they
        /// stay hidden until set from outside.
        /// </summary>
        private Visibility _visibilityImage = Visibility.Collapsed;
        public Visibility VisibilityImage
        {
            get { return _visibilityImage; }
            set { if (_visibilityImage == value) { return; } _visibilityImage = value; OnPropertyChanged("VisibilityImage"); }
        }

        private Visibility _visibilityAdd = Visibility.Collapsed;
        public Visibility VisibilityAdd
        {
            get { return _visibilityAdd; }
            set { if (_visibilityAdd == value) { return; } _visibilityAdd = value; OnPropertyChanged("VisibilityAdd"); }
        }

        private string _isExpanded;
        public string IsExpanded
        {
            get { return _isExpanded; }
            set { if (String.Equals(_isExpanded, value, StringComparison.Ordinal)) { return; } _isExpanded = value; OnPropertyChanged("IsExpanded"); }
        }

        private DiscoveryDali2Enum _state;
        public DiscoveryDali2Enum State
        {
            get
            {
                return _state;
            }

            set
            {
                // Assigning the current state does nothing, so StateLoc is not recomputed.
                if (_state != value)
                {
                    _state = value;
                    // "State" is raised before StateLoc is updated, so a handler reacting to State
                    // still sees the previous StateLoc text.
                    OnPropertyChanged("State");

                    // Each listed state maps to its own localized key. For example, a change from
                    // DD7_Discovered to DD4_ReadyForAdd replaces the Discovered text with the
                    // ReadyForAdd text. A value not listed here keeps the previous StateLoc.
                    switch (_state)
                    {
                        case DiscoveryDali2Enum.DD0_AddedOk:
                            StateLoc = Keys.Dali2.Discovery.AddedOk.Localize();
                            break;
                        case DiscoveryDali2Enum.DD1_SinMultiple:
                            StateLoc = Keys.Dali2.Discovery.SinMultiple.Localize();
                            break;
                        case DiscoveryDali2Enum.DD2_PartNumberError:
                            StateLoc = Keys.Dali2.Discovery.PartNumberError.Localize();
                            break;
                        case DiscoveryDali2Enum.DD3_SlotFull:
                            StateLoc = Keys.Dali2.Discovery.SlotFull.Localize();
                            break;
                        case DiscoveryDali2Enum.DD4_ReadyForAdd:
                            StateLoc = Keys.Dali2.Discovery.ReadyForAdd.Localize();
                            break;
                        case DiscoveryDali2Enum.DD5_SubmasterError:
                            StateLoc = Keys.Dali2.Discovery.SubmasterError.Localize();
                            break;
                        case DiscoveryDali2Enum.DD6_SubmasterNotYetAdded:
                            StateLoc = Keys.Dali2.Discovery.SubmasterNotYetAdded.Localize();
                            break;
                        case DiscoveryDali2Enum.DD7_Discovered:
                            StateLoc = Keys.Dali2.Discovery.Discovered.Localize();
                            break;
                        case DiscoveryDali2Enum.DD8_Disconnected:
                            StateLoc = Keys.Dali2.Discovery.Disconnected.Localize();
                            break;
                    }
                }
            }
        }

        private string _stateLoc;
        public string StateLoc
        {
            get { return _stateLoc; }
            set { if (String.Equals(_stateLoc, value, StringComparison.Ordinal)) { return; } _stateLoc = value; OnPropertyChanged("StateLoc"); }
        }
    }
}
