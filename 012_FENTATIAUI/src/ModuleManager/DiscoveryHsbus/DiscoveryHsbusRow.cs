/*
 * Builds one row of the HS-bus discovery tree, either from a discovered submaster or from a device
 * found under one, and holds the row's bindable display state. The submaster constructor takes its
 * part number from a fixed type switch and uses the firmware text as reported. The device
 * constructor looks its part number up from family, subfamily and firmware, and copies the parent
 * row's SIN and connection flag. Both constructors end by setting State to Discovered, and the
 * State setter calls UpdateImageState to pick the status icon and tooltip, so later State changes
 * keep the icon in step. Every property raises change notification only when its value actually
 * changes.
 */
using System;
using FENTATIA.Localization;
using static FENTATIA.Model.CtrlManager.DiscoveryHsBus.DataSubmaster;
using static FENTATIA.Model.CtrlManager.DiscoveryHsBus.DataDevice;
using FENTATIA.Model.WorkSpace;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Core.Modules;

namespace FENTATIA.UI.ModuleManager.DiscoveryHsbus
{
    /// <summary>
    /// DataRow
    /// </summary>
    public class DiscoveryHsbusRow : Controls.BaseViewModel
    {
        #region Constructors

        /// <summary>
        /// Row for a submaster. The submaster is recorded as its own parent, so ParentSin holds the
        /// same value on the submaster row and on every device row built from it.
        /// </summary>
        public DiscoveryHsbusRow( Model.CtrlManager.DiscoveryHsBus.DataSubmaster ele )
        {
            // assign values
            SinObj = new( ele.Sin );
            Sin = SinObj.SinInt;
            SinString = SinObj.SinTxt;

            IsSubmaster = true;
            Slot = ele.Slot;

            ParentSin = Sin;
            ParentSinString = SinString;

            // ele.Type is an integer compared against the SubmasterTypes values. Any value not
            // listed gives the part number "unknown", which is still passed to the icon lookup
            // below.
            switch (ele.Type)
            {
                case (int)SubmasterTypes.SH2MCG24:
                    PartNumber = "SH2MCG24";
                    break;

                case (int)SubmasterTypes.SH2DUG24:
                    PartNumber = "SH2DUG24";
                    break;

                case (int)SubmasterTypes.SH2WBU230N:
                    PartNumber = "SH2WBU230N";
                    break;

                case (int)SubmasterTypes.SBP2MCG324:
                    PartNumber = "SBP2MCG324";
                    break;

                // The two UNIPROW variants map to part-number strings that differ from their enum
                // names.
                case (int)SubmasterTypes.UNIPROW_2K_6U_A:
                    PartNumber = "UWPMM1UL1X";
                    break;

                case (int)SubmasterTypes.UNIPROW_2K_6U_B:
                    PartNumber = "UWPMM1UL2X";
                    break;

                default:
                    PartNumber = "unknown";
                    break;
            }

            // Submaster firmware is taken as reported, unlike device rows, whose firmware text is
            // built from family, subfamily and firmware.
            FwRev = ele.Fw;

            // The icon lookup must come after the switch because it depends on PartNumber.
            ImagePath = ObjectTypeManager.Instance.GetIconFromModulePartNumber(PartNumber);

            Connected = ele.Connected;

            // Through its setter this also runs UpdateImageState, provided Discovered differs from
            // the field's current value.
            State = DiscoveryHsbusEnum.Discovered;

            IsExpanded = "true";
        }

        /// <summary>
        /// Row for a device under a submaster. rowP is the submaster's row and must not be null,
        /// because its SinObj and Connected are read. The device has no slot of its own, so Slot is
        /// 0, and Connected mirrors the submaster row rather than anything in the device data.
        /// </summary>
        public DiscoveryHsbusRow( Model.CtrlManager.DiscoveryHsBus.DataDevice ele, DiscoveryHsbusRow rowP )
        {
            SinObj = new( ele.Sin );
            Sin = SinObj.SinInt;
            SinString = SinObj.SinTxt;

            ParentSin = rowP.SinObj.SinInt;
            ParentSinString = rowP.SinObj.SinTxt;

            // The part number is resolved from family, subfamily and firmware, and the icon comes
            // from that part number, so these two lines must stay in this order.
            PartNumber = FactoryModule.GetModulePartNumber(ele.Family, ele.SubFamily, ele.Fw);
            ImagePath = ObjectTypeManager.Instance.GetIconFromModulePartNumber(PartNumber);

            Slot = 0;

            // Example: Family 3, SubFamily 1 and Fw 7 give "3.1.7". In debug mode the module's
            // maximum firmware revision follows it in parentheses.
            if (Model.WorkSpace.WorkSpace.Instance.CmdDebugMode)
            {
                // in debug mode mostro la versione attuale e quella massima
                string maxFwRev = FactoryModule.GetModuleMaxFwRevision(PartNumber);
                FwRev = $"{ele.Family}.{ele.SubFamily}.{ele.Fw} ({maxFwRev})";
            } else
            {
                FwRev = $"{ele.Family}.{ele.SubFamily}.{ele.Fw}";
            }

            Connected = rowP.Connected;

            State = DiscoveryHsbusEnum.Discovered;

            IsExpanded = "true";
        }

        #endregion Constructors

        #region Public Properties

        private ObjectModel.OptionModels.Modules.BaseSin.SinObject _sinObj;

        /// <summary>
        /// Every property below follows one pattern. It compares the new value with the stored one
        /// (ordinal for strings, Equals for objects) and returns if they are equal. Otherwise it
        /// stores the value and raises OnPropertyChanged.
        /// </summary>
        public ObjectModel.OptionModels.Modules.BaseSin.SinObject SinObj
        {
            get => _sinObj;
            set
            {
                if (Equals(_sinObj, value)) return;
                _sinObj = value;
                OnPropertyChanged(nameof(SinObj));
            }
        }

        private int _sin;

        public int Sin
        {
            get => _sin;
            set
            {
                if (_sin == value) return;
                _sin = value;
                OnPropertyChanged(nameof(Sin));
            }
        }

        private int _parentSin;

        public int ParentSin
        {
            get => _parentSin;
            set
            {
                if (_parentSin == value) return;
                _parentSin = value;
                OnPropertyChanged(nameof(ParentSin));
            }
        }

        private string _sinString;

        public string SinString
        {
            get => _sinString;
            set
            {
                if (string.Equals(_sinString, value, StringComparison.Ordinal)) return;
                _sinString = value;
                OnPropertyChanged(nameof(SinString));
            }
        }

        private string _parentSinString;

        public string ParentSinString
        {
            get => _parentSinString;
            set
            {
                if (string.Equals(_parentSinString, value, StringComparison.Ordinal)) return;
                _parentSinString = value;
                OnPropertyChanged(nameof(ParentSinString));
            }
        }

        private int _slot;

        public int Slot
        {
            get => _slot;
            set
            {
                if (_slot == value) return;
                _slot = value;
                OnPropertyChanged(nameof(Slot));
            }
        }

        private bool _isSubmaster;

        public bool IsSubmaster
        {
            get => _isSubmaster;
            set
            {
                if (_isSubmaster == value) return;
                _isSubmaster = value;
                OnPropertyChanged(nameof(IsSubmaster));
            }
        }

        private string _partNumber;

        public string PartNumber
        {
            get => _partNumber;
            set
            {
                if (string.Equals(_partNumber, value, StringComparison.Ordinal)) return;
                _partNumber = value;
                OnPropertyChanged(nameof(PartNumber));
            }
        }

        private string _fwRev;

        public string FwRev
        {
            get => _fwRev;
            set
            {
                if (string.Equals(_fwRev, value, StringComparison.Ordinal)) return;
                _fwRev = value;
                OnPropertyChanged(nameof(FwRev));
            }
        }

        private ImageSource _imagePath;

        public ImageSource ImagePath
        {
            get => _imagePath;
            set
            {
                if (Equals(_imagePath, value)) return;
                _imagePath = value;
                OnPropertyChanged(nameof(ImagePath));
            }
        }

        /// <summary>
        /// Starts Collapsed. Nothing in this class changes it.
        /// </summary>
        private Visibility _visibilityAdd = Visibility.Collapsed;

        public Visibility VisibilityAdd
        {
            get => _visibilityAdd;
            set
            {
                if (_visibilityAdd == value) return;
                _visibilityAdd = value;
                OnPropertyChanged(nameof(VisibilityAdd));
            }
        }

        private string _isExpanded;

        public string IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (string.Equals(_isExpanded, value, StringComparison.Ordinal)) return;
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        private DiscoveryHsbusEnum _state;

        /// <summary>
        /// Besides notifying, the setter refreshes ImageState and ImageStateTooltip, so callers
        /// only need to assign State. Assigning the same state again does not reload the icon.
        /// </summary>
        public DiscoveryHsbusEnum State
        {
            get => _state;
            set
            {
                if (_state == value) return;
                _state = value;
                OnPropertyChanged(nameof(State));

                UpdateImageState(this);
            }
        }

        private ImageSource _imageState;

        public ImageSource ImageState
        {
            get => _imageState;
            set
            {
                if (Equals(_imageState, value)) return;
                _imageState = value;
                OnPropertyChanged(nameof(ImageState));
            }
        }

        private string _imageStateTooltip;

        public string ImageStateTooltip
        {
            get => _imageStateTooltip;
            set
            {
                if (string.Equals(_imageStateTooltip, value, StringComparison.Ordinal)) return;
                _imageStateTooltip = value;
                OnPropertyChanged(nameof(ImageStateTooltip));
            }
        }

        private bool _connected;

        public bool Connected
        {
            get => _connected;
            set
            {
                if (_connected == value) return;
                _connected = value;
                OnPropertyChanged(nameof(Connected));
            }
        }
        #endregion Public Properties

        #region Methods

        /// <summary>
        /// Maps the row's State to an SVG icon and a tooltip. A null row is ignored. Each case sets
        /// both properties, and their own setters notify the view only if the value changed.
        /// </summary>
        public static void UpdateImageState( DiscoveryHsbusRow row )
        {
            if (row == null)
                return;

            switch (row.State)
            {
                case DiscoveryHsbusEnum.AddedOk:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/AddedOk.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.AddedOk;
                    break;

                case DiscoveryHsbusEnum.SinMultiple:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/SinMultiple.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.SinMultiple;
                    break;

                case DiscoveryHsbusEnum.PartNumberError:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/PartNumberError.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.PartNumberError;
                    break;

                case DiscoveryHsbusEnum.FullSlot:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/FullSlot.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.FullSlot;
                    break;

                case DiscoveryHsbusEnum.ReadyToAdd:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/ReadyToAdd.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.ReadyToAdd;
                    break;

                case DiscoveryHsbusEnum.SubmasterError:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/SubmasterError.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.SubmasterError;
                    break;

                case DiscoveryHsbusEnum.SubmasterNotAdded:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/SubmasterNotAdded.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.SubmasterNotAdded;
                    break;

                // NotConnected uses an icon from the file-monitor folder and a literal English
                // tooltip instead of a localization key.
                case DiscoveryHsbusEnum.NotConnected:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("MainPanel/FileMonitor/DoneError.svg");
                    row.ImageStateTooltip = "Module not connected";
                    break;

                // NotAddressed shows the submaster warning icon with the not-addressed tooltip
                // key.
                case DiscoveryHsbusEnum.NotAddressed:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/SubmasterWarning.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.SubmasterNotAddressed;
                    break;

                // Discovered and any state not listed above land here.
                default:
                    row.ImageState = ObjectTypeManager.Instance.LoadImage("ModuleManager/Hsbus/Discovered.svg");
                    row.ImageStateTooltip = Localization.Keys.ModuleManager.Hsbus.State.Discovered;
                    break;
            }
        }
        #endregion Methods
    }
}
