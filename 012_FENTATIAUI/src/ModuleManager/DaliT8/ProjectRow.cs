/*
 * Wraps one DALI project signal as a bindable row and pairs it with a FieldRow describing the
 * device at the same index. The row keeps a short address (Sa) for the signal and a Booked value,
 * and SetFieldSa writes both back to the DaliT8Signal, notifying the view model's Pivm only when
 * something changed. The static UpdateStatusMatching compares this row's SA with its field's SA
 * and with every other row in the shared view model. From that it picks a matching status, an
 * icon, a tooltip and Linked, then re-evaluates whether booking is allowed.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using FENTATIA.DataAccess;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public class ProjectRow : BaseViewModel
    {
        private readonly DaliT8ViewModel _vm;

        public ProjectRow(ISignal iSig, DaliT8Signal ps, int index, DaliT8ViewModel vm)
        {
            // _vm and Signal are assigned before Name, because the Name setter uses both.
            _vm = vm;

            Signal = iSig;
            Id = iSig.UId;
            Index = index;
            Name = Signal.Name;
            Signal.DisableUndo = true;
            DaliT8Signal = ps;
            // SetSa and the Booked setter both reach code that returns early while Field is null.
            // The stored SA and booking are therefore loaded without being written back, and Field
            // is created only afterwards.
            SetSa(DaliT8Signal.Sa.Value);
            Booked = DaliT8Signal.Booked.Value;
            Field = new FieldRow(Index, ps.DaliT8.Record, _vm);
            Field.UpdateVisibility();
        }

        private ISignal _signal;

        public ISignal Signal
        {
            get => _signal;
            set
            {
                if (object.Equals(_signal, value))
                    return;

                _signal = value;
                OnPropertyChanged();
            }
        }

        private DaliT8Signal _daliT8Signal;

        public DaliT8Signal DaliT8Signal
        {
            get => _daliT8Signal;
            internal set
            {
                if (object.Equals(_daliT8Signal, value))
                    return;

                _daliT8Signal = value;
                OnPropertyChanged();
            }
        }

        private int _index;

        public int Index
        {
            get => _index;
            set
            {
                if (_index == value)
                    return;

                _index = value;
                OnPropertyChanged();
            }
        }

        private bool _linked;

        public bool Linked
        {
            get => _linked;
            set
            {
                if (_linked == value)
                    return;

                _linked = value;
                OnPropertyChanged();
            }
        }

        private int _booked;

        public int Booked
        {
            get => _booked;
            set
            {
                // Negative bookings are ignored. Unbooking (0) clears the SA to -1, and SetFieldSa
                // then chooses between Index and that value according to Booked.
                if (_booked != value && value >= 0)
                {
                    _booked = value;
                    OnPropertyChanged();

                    if (Booked <= 0)
                        Sa = -1;

                    SetFieldSa(Sa);
                }
            }
        }

        private bool _bookIsEnable;

        public bool BookIsEnable
        {
            get => _bookIsEnable;
            set
            {
                if (_bookIsEnable == value)
                    return;

                _bookIsEnable = value;
                OnPropertyChanged();
            }
        }

        private bool _disableUpdate;

        public bool DisableUpdate
        {
            get => _disableUpdate;
            set
            {
                if (_disableUpdate == value)
                    return;

                _disableUpdate = value;
                OnPropertyChanged();
            }
        }

        private MatchingEnum _statusMatching;

        public MatchingEnum StatusMatching
        {
            get => _statusMatching;
            set
            {
                if (_statusMatching == value)
                    return;

                _statusMatching = value;
                OnPropertyChanged();
            }
        }

        private ImageSource _matchingIcon;

        public ImageSource MatchingIcon
        {
            get => _matchingIcon;
            set
            {
                if (object.Equals(_matchingIcon, value))
                    return;

                _matchingIcon = value;
                OnPropertyChanged();
            }
        }

        private string _matchingToolTip;

        public string MatchingToolTip
        {
            get => _matchingToolTip;
            set
            {
                if (string.Equals(_matchingToolTip, value, StringComparison.Ordinal))
                    return;

                _matchingToolTip = value;
                OnPropertyChanged();
            }
        }

        private Visibility _matchingVisibility;

        public Visibility MatchingVisibility
        {
            get => _matchingVisibility;
            set
            {
                if (_matchingVisibility == value)
                    return;

                _matchingVisibility = value;
                OnPropertyChanged();
            }
        }

        public static void UpdateStatusMatching(ProjectRow r, DaliT8ViewModel vm)
        {
            // The checks run in a fixed order. A field without a valid SA gives MatchingWas only
            // when this row still has a valid SA and is not booked, otherwise MatchingEmpty. Next,
            // the same field SA on a different field key gives MatchingSaFieldError. Otherwise,
            // equal SAs on both sides give Matching and unequal SAs give MatchingError, and a
            // missing project SA gives MatchingReadyFor.
            if (!r.Field.ValidSa())
                r.StatusMatching = r.ValidSa() && r.Booked == 0 ? MatchingEnum.MatchingWas : MatchingEnum.MatchingEmpty;
            else if (vm.ProjectRows.Any(o => o.Field.Key != r.Field.Key && o.Field.Sa == r.Field.Sa))
                r.StatusMatching = MatchingEnum.MatchingSaFieldError;
            else if (r.ValidSa())
                r.StatusMatching = r.Sa == r.Field.Sa ? MatchingEnum.Matching : MatchingEnum.MatchingError;
            else r.StatusMatching = MatchingEnum.MatchingReadyFor;

            // A project SA shared with another row overrides any status chosen above. For example,
            // rows at index 2 and 5 that both hold SA 7 are each marked MatchingSaProjectError.
            if (r.ValidSa() && vm.ProjectRows.Any(o => o.Index != r.Index && o.Sa == r.Sa))
                r.StatusMatching = MatchingEnum.MatchingSaProjectError;

            switch (r.StatusMatching)
            {
                case MatchingEnum.Matching:
                    r.MatchingIcon = vm.MatchingImage;
                    r.MatchingToolTip = "Project signal and device link is valid.  Press link button to remove the link";
                    r.MatchingVisibility = Visibility.Visible;
                    // Only the Matching status sets Linked to true. Every other branch clears it.
                    r.Linked = true;
                    break;
                case MatchingEnum.MatchingError:
                    r.MatchingIcon = vm.MatchingErrorImage;
                    r.MatchingToolTip = "Project signal and device link is not valid because SA are different. Press link button to create the link";
                    r.MatchingVisibility = Visibility.Visible;
                    r.Linked = false;
                    break;
                case MatchingEnum.MatchingReadyFor:
                    r.MatchingIcon = vm.MatchingReadyImage;
                    r.MatchingToolTip = "Project signal and device are ready to be linked. Press link button to create the link";
                    r.MatchingVisibility = Visibility.Visible;
                    r.Linked = false;
                    break;
                case MatchingEnum.MatchingWas:
                    r.MatchingIcon = vm.MatchingWasImage;
                    r.MatchingToolTip = "Signal was linked to a device, press link button to delete project signal SA or create a new association using drag and drop";
                    r.MatchingVisibility = Visibility.Visible;
                    r.Linked = false;
                    break;
                case MatchingEnum.MatchingSaFieldError:
                    r.MatchingIcon = vm.MatchingSaErrorImage;
                    r.MatchingVisibility = Visibility.Visible;
                    r.MatchingToolTip = "Device SA is duplicated!";
                    r.Linked = false;
                    break;
                case MatchingEnum.MatchingSaProjectError:
                    r.MatchingIcon = vm.MatchingSaErrorImage;
                    r.MatchingVisibility = Visibility.Visible;
                    r.MatchingToolTip = "Project signal SA is duplicated!";
                    r.Linked = false;
                    break;
                default:
                    r.MatchingIcon = vm.MatchingErrorImage;
                    r.MatchingToolTip = "";
                    r.MatchingVisibility = Visibility.Collapsed;
                    r.Linked = false;
                    break;
            }

            // Linked and the statuses may have changed, so whether the row can be booked is
            // recomputed last.
            r.UpdateBookIsEnable();
        }

        private int _sa;

        public int Sa
        {
            get => _sa;
            set
            {
                if (_sa == value)
                    return;

                _sa = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// SA 0 to 62 is valid. 63 can be stored but counts as invalid, and -1 means no SA.
        /// </summary>
        public bool ValidSa() => Sa is >= 0 and not 63;

        public void SetSa(int sa)
        {
            // Values outside 0..63 collapse to -1. For example, SetSa(70) stores -1, while
            // SetSa(63) stores 63, which ValidSa still rejects.
            Sa = sa is >= 0 and <= 63 ? sa : -1;
            SaVisibility = ValidSa() ? Visibility.Visible : Visibility.Collapsed;
            UpdateBookIsEnable();
        }

        private void UpdateBookIsEnable()
        {
            if (Field == null)
                return;

            // Once the project SA equals the device SA, booking is disabled and any booking is
            // dropped.
            if (ValidSa() && Sa == Field.Sa)
            {
                BookIsEnable = false;
                if (_booked != 0)
                {
                    // The backing field is written directly, because the Booked setter would clear
                    // Sa to -1 and break the match. The following SetFieldSa(Sa) calls SetSa,
                    // which re-enters this method, but it stops because _booked is already 0.
                    _booked = 0;
                    OnPropertyChanged(nameof(Booked));
                    SetFieldSa(Sa);
                }
            }
            else
                BookIsEnable = true;
        }

        private string _name;

        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    // An empty or null name falls back to the signal's DefName, while the
                    // multi-editing call below still receives the value as given.
                    _name = string.IsNullOrEmpty(value) ? Signal.DefName : value;
                    OnPropertyChanged();

                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingGroupName(value);
                }
            }
        }

        private int _id;

        public int Id
        {
            get => _id;
            set
            {
                if (_id == value)
                    return;

                _id = value;
                OnPropertyChanged();
            }
        }

        private Visibility _saVisibility = Visibility.Collapsed;

        public Visibility SaVisibility
        {
            get => _saVisibility;
            set
            {
                if (_saVisibility == value)
                    return;

                _saVisibility = value;
                OnPropertyChanged();
            }
        }

        private FieldRow _field;

        public FieldRow Field
        {
            get => _field;
            set
            {
                if (object.Equals(_field, value))
                    return;

                _field = value;
                OnPropertyChanged();
            }
        }

        public void SetFieldSa(int fieldSa)
        {
            if (Field == null)
                return;

            if (DaliT8Signal == null)
                return;

            // A booked row takes its own index as SA. An unbooked row takes the SA passed in,
            // which is normalised by SetSa.
            if (Booked > 0)
                SetSa(Index);
            else
                SetSa(fieldSa);

            // A booking value of 2 forces the Tc modality even when the field is not a Tc device.
            bool isTc = Field.IsTc() || Booked == 2;
            Signal.GetSignalProperty().Modality.Value = isTc ? "DimmerDaliT8Tc" : "DimmerDaliT8";
            Signal.GetSignalProperty().WorkMode.Value = isTc ? 1 : 0;

            // The signal is enabled when it has a valid SA or is booked.
            bool ss = ValidSa() || Booked > 0;
            // The DaliT8Signal and the Pivm notification are touched only when the booking, enable
            // flag or SA differ from what is stored.
            if (DaliT8Signal.Booked.Value != Booked || DaliT8Signal.Enable.Value != ss || DaliT8Signal.Sa.Value != Sa)
            {
                DaliT8Signal.Booked.Value = Booked;
                DaliT8Signal.Enable.Value = ss;
                // An out-of-range SA is stored as -1. For example, an Sa of 63 is written as -1.
                DaliT8Signal.Sa.Value = ValidSa() ? Sa : -1;

                _vm.Pivm?.UpdateDaliT8ControlGearRow(Signal, Name);
            }
        }
    }
}
