/*
 * Holds the state of one row of sixteen slot cells for data binding. Each cell has a numeric slot
 * index and Used, Enabled, Booked and Tooltip values, and each raises a property-change
 * notification only when its value actually changes. The constructor derives the indices from the
 * row number and keeps view-model callbacks off. SetContent must run next: it loads a list of used
 * slots, marks those cells Used and Booked but not Enabled, and then turns callbacks on so later
 * Booked toggles reach the owning view model. GetCmdIsEnable and GetBooked both count only cells
 * that are booked and enabled, so slots already in use never count.
 */
using System.Collections.Generic;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.ProjectItems.Components.SlotMap {
    ///<summary>
    ///  SlotRow
    /// Wraps computed slot values, tooltips, and booked/used state per row/cell.
    /// Provides helper to load used channels and collect booked channels.
    ///</summary>
    public class SlotRow : BaseViewModel {
        /// <summary>
        /// Owning view model, used here only to call UpdateCmdIsEnabled when a Booked value
        /// changes; every call goes through ?., so a null view model simply skips the callback.
        /// </summary>
        SlotMapViewModel _vm;
        /// <summary>
        /// Initializes a new row with computed C00..C07 (first 128) and C08..C15 (next 128) indices.
        /// </summary>
        public SlotRow(int rowIndex, SlotMapViewModel vm) {
            // RowIndex is not assigned here and keeps its default of 0 unless set separately; the
            // cell indices come from the constructor argument instead.
            _vm = vm;
            // Callbacks stay off from construction until SetContent finishes, so Booked changes
            // made before SetContent do not reach the view model.
            _disableUpdate = true;
            // The first eight cells take consecutive indices starting at rowIndex * 8 + 1, so each
            // row owns a 1-based block of eight: row 0 gets 1..8 and row 2 gets 17..24.
            int i = rowIndex * 8 + 1;
            C00Index = i++;
            C01Index = i++;
            C02Index = i++;
            C03Index = i++;
            C04Index = i++;
            C05Index = i++;
            C06Index = i++;
            // The last cell of the block takes i without incrementing, so the block ends at
            // rowIndex * 8 + 8, e.g. 8 for row 0.
            C07Index = i;
            // The second eight cells repeat the pattern offset by 128: row 0 gets 129..136 and row
            // 15 gets 249..256. Rows 0 through 15 therefore fill 1..128 with their first halves
            // and 129..256 with their second halves, without overlap.
            int j = 128 + (rowIndex * 8 + 1);
            C08Index = j++;
            C09Index = j++;
            C10Index = j++;
            C11Index = j++;
            C12Index = j++;
            C13Index = j++;
            C14Index = j++;
            C15Index = j;
        }
        #region Properties
        /// <summary>
        /// Row ordinal (0-based) within the current tab.
        /// </summary>
        public int RowIndex { get => _rowIndex; set { if (_rowIndex != value) { _rowIndex = value; OnPropertyChanged(nameof(RowIndex)); } } }
        /// <summary>
        /// Backing field for RowIndex; changing RowIndex does not move any cell index, because the
        /// indices were fixed in the constructor.
        /// </summary>
        private int _rowIndex;

        /// <summary>
        /// Slot index of the first cell, rowIndex * 8 + 1. SetContent matches this value against
        /// the used list, so a later change to it affects Used, Booked and Enabled only at the next
        /// SetContent call.
        /// </summary>
        public int C00Index { get => _c00Index; set { if (_c00Index != value) { _c00Index = value; OnPropertyChanged(nameof(C00Index)); } } }
        /// <summary>
        /// True if source slot for C00 exists in device used list.
        /// </summary>
        public bool C00Used { get => _c00Used; set { if (_c00Used != value) { _c00Used = value; OnPropertyChanged(nameof(C00Used)); } } }
        /// <summary>
        /// Enabled is false by default, so before SetContent runs this cell cannot count in
        /// GetBooked or GetCmdIsEnable even if booked. SetContent sets it to the inverse of Used.
        /// </summary>
        public bool C00Enabled { get => _c00Enabled; set { if (_c00Enabled != value) { _c00Enabled = value; OnPropertyChanged(nameof(C00Enabled)); } } }
        /// <summary>
        /// Tooltip text for the cell; string != compares by value, so assigning equal text raises
        /// no notification.
        /// </summary>
        public string C00Tooltip { get => _c00Tooltip; set { if (_c00Tooltip != value) { _c00Tooltip = value; OnPropertyChanged(nameof(C00Tooltip)); } } }
        /// <summary>
        /// Booked is the only cell property that reaches beyond the row: after SetContent, a change
        /// first notifies bindings and then asks the view model to recompute its command state.
        /// </summary>
        public bool C00Booked { get => _c00Booked; set {
                if (_c00Booked != value) {
                    _c00Booked = value;
                    OnPropertyChanged(nameof(C00Booked));
                    // The guard skips the callback during construction and while SetContent
                    // rewrites all sixteen cells, so one bulk load does not trigger up to sixteen
                    // view-model updates.
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        /// <summary>
        /// Backing fields; only assignments through the properties raise notifications, so writing
        /// these fields directly would leave bindings and the view model unaware.
        /// </summary>
        private int _c00Index;
        private bool _c00Used;
        private bool _c00Enabled;
        private string _c00Tooltip;
        private bool _c00Booked;

        /// <summary>
        /// Second cell: index rowIndex * 8 + 2, e.g. 2 for row 0 and 10 for row 1.
        /// </summary>
        public int C01Index { get => _c01Index; set { if (_c01Index != value) { _c01Index = value; OnPropertyChanged(nameof(C01Index)); } } }
        /// <summary>
        /// Like C00Used, this is set by SetContent from the used list, and the same value is copied
        /// into C01Booked.
        /// </summary>
        public bool C01Used { get => _c01Used; set { if (_c01Used != value) { _c01Used = value; OnPropertyChanged(nameof(C01Used)); } } }
        public bool C01Enabled { get => _c01Enabled; set { if (_c01Enabled != value) { _c01Enabled = value; OnPropertyChanged(nameof(C01Enabled)); } } }
        public string C01Tooltip { get => _c01Tooltip; set { if (_c01Tooltip != value) { _c01Tooltip = value; OnPropertyChanged(nameof(C01Tooltip)); } } }
        /// <summary>
        /// Same rule as C00Booked: once SetContent has run, a change also calls UpdateCmdIsEnabled
        /// on the view model.
        /// </summary>
        public bool C01Booked {
            get => _c01Booked; set {
                if (_c01Booked != value) {
                    _c01Booked = value;
                    OnPropertyChanged(nameof(C01Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c01Index;
        private bool _c01Used;
        private bool _c01Enabled;
        private string _c01Tooltip;
        private bool _c01Booked;

        /// <summary>
        /// Third cell: index rowIndex * 8 + 3, e.g. 19 for row 2.
        /// </summary>
        public int C02Index { get => _c02Index; set { if (_c02Index != value) { _c02Index = value; OnPropertyChanged(nameof(C02Index)); } } }
        public bool C02Used { get => _c02Used; set { if (_c02Used != value) { _c02Used = value; OnPropertyChanged(nameof(C02Used)); } } }
        public bool C02Enabled { get => _c02Enabled; set { if (_c02Enabled != value) { _c02Enabled = value; OnPropertyChanged(nameof(C02Enabled)); } } }
        public string C02Tooltip { get => _c02Tooltip; set { if (_c02Tooltip != value) { _c02Tooltip = value; OnPropertyChanged(nameof(C02Tooltip)); } } }
        public bool C02Booked {
            get => _c02Booked; set {
                if (_c02Booked != value) {
                    _c02Booked = value;
                    OnPropertyChanged(nameof(C02Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c02Index;
        private bool _c02Used;
        private bool _c02Enabled;
        private string _c02Tooltip;
        private bool _c02Booked;

        /// <summary>
        /// Fourth cell: index rowIndex * 8 + 4, e.g. 4 for row 0.
        /// </summary>
        public int C03Index { get => _c03Index; set { if (_c03Index != value) { _c03Index = value; OnPropertyChanged(nameof(C03Index)); } } }
        public bool C03Used { get => _c03Used; set { if (_c03Used != value) { _c03Used = value; OnPropertyChanged(nameof(C03Used)); } } }
        public bool C03Enabled { get => _c03Enabled; set { if (_c03Enabled != value) { _c03Enabled = value; OnPropertyChanged(nameof(C03Enabled)); } } }
        public string C03Tooltip { get => _c03Tooltip; set { if (_c03Tooltip != value) { _c03Tooltip = value; OnPropertyChanged(nameof(C03Tooltip)); } } }
        public bool C03Booked {
            get => _c03Booked; set {
                if (_c03Booked != value) {
                    _c03Booked = value;
                    OnPropertyChanged(nameof(C03Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c03Index;
        private bool _c03Used;
        private bool _c03Enabled;
        private string _c03Tooltip;
        private bool _c03Booked;

        /// <summary>
        /// Fifth cell: index rowIndex * 8 + 5, e.g. 13 for row 1.
        /// </summary>
        public int C04Index { get => _c04Index; set { if (_c04Index != value) { _c04Index = value; OnPropertyChanged(nameof(C04Index)); } } }
        public bool C04Used { get => _c04Used; set { if (_c04Used != value) { _c04Used = value; OnPropertyChanged(nameof(C04Used)); } } }
        public bool C04Enabled { get => _c04Enabled; set { if (_c04Enabled != value) { _c04Enabled = value; OnPropertyChanged(nameof(C04Enabled)); } } }
        public string C04Tooltip { get => _c04Tooltip; set { if (_c04Tooltip != value) { _c04Tooltip = value; OnPropertyChanged(nameof(C04Tooltip)); } } }
        public bool C04Booked {
            get => _c04Booked; set {
                if (_c04Booked != value) {
                    _c04Booked = value;
                    OnPropertyChanged(nameof(C04Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c04Index;
        private bool _c04Used;
        private bool _c04Enabled;
        private string _c04Tooltip;
        private bool _c04Booked;

        /// <summary>
        /// Sixth cell: index rowIndex * 8 + 6, e.g. 30 for row 3.
        /// </summary>
        public int C05Index { get => _c05Index; set { if (_c05Index != value) { _c05Index = value; OnPropertyChanged(nameof(C05Index)); } } }
        public bool C05Used { get => _c05Used; set { if (_c05Used != value) { _c05Used = value; OnPropertyChanged(nameof(C05Used)); } } }
        public bool C05Enabled { get => _c05Enabled; set { if (_c05Enabled != value) { _c05Enabled = value; OnPropertyChanged(nameof(C05Enabled)); } } }
        public string C05Tooltip { get => _c05Tooltip; set { if (_c05Tooltip != value) { _c05Tooltip = value; OnPropertyChanged(nameof(C05Tooltip)); } } }
        public bool C05Booked {
            get => _c05Booked; set {
                if (_c05Booked != value) {
                    _c05Booked = value;
                    OnPropertyChanged(nameof(C05Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c05Index;
        private bool _c05Used;
        private bool _c05Enabled;
        private string _c05Tooltip;
        private bool _c05Booked;

        /// <summary>
        /// Seventh cell: index rowIndex * 8 + 7.
        /// </summary>
        public int C06Index { get => _c06Index; set { if (_c06Index != value) { _c06Index = value; OnPropertyChanged(nameof(C06Index)); } } }
        public bool C06Used { get => _c06Used; set { if (_c06Used != value) { _c06Used = value; OnPropertyChanged(nameof(C06Used)); } } }
        public bool C06Enabled { get => _c06Enabled; set { if (_c06Enabled != value) { _c06Enabled = value; OnPropertyChanged(nameof(C06Enabled)); } } }
        public string C06Tooltip { get => _c06Tooltip; set { if (_c06Tooltip != value) { _c06Tooltip = value; OnPropertyChanged(nameof(C06Tooltip)); } } }
        public bool C06Booked {
            get => _c06Booked; set {
                if (_c06Booked != value) {
                    _c06Booked = value;
                    OnPropertyChanged(nameof(C06Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c06Index;
        private bool _c06Used;
        private bool _c06Enabled;
        private string _c06Tooltip;
        private bool _c06Booked;

        /// <summary>
        /// Last cell of the first block: index rowIndex * 8 + 8, so row 15 reaches 128, the top of
        /// the first range.
        /// </summary>
        public int C07Index { get => _c07Index; set { if (_c07Index != value) { _c07Index = value; OnPropertyChanged(nameof(C07Index)); } } }
        public bool C07Used { get => _c07Used; set { if (_c07Used != value) { _c07Used = value; OnPropertyChanged(nameof(C07Used)); } } }
        public bool C07Enabled { get => _c07Enabled; set { if (_c07Enabled != value) { _c07Enabled = value; OnPropertyChanged(nameof(C07Enabled)); } } }
        public string C07Tooltip { get => _c07Tooltip; set { if (_c07Tooltip != value) { _c07Tooltip = value; OnPropertyChanged(nameof(C07Tooltip)); } } }
        public bool C07Booked {
            get => _c07Booked; set {
                if (_c07Booked != value) {
                    _c07Booked = value;
                    OnPropertyChanged(nameof(C07Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c07Index;
        private bool _c07Used;
        private bool _c07Enabled;
        private string _c07Tooltip;
        private bool _c07Booked;

        /// <summary>
        /// First cell of the second block: index 128 + rowIndex * 8 + 1, e.g. 129 for row 0 and 137
        /// for row 1.
        /// </summary>
        public int C08Index { get => _c08Index; set { if (_c08Index != value) { _c08Index = value; OnPropertyChanged(nameof(C08Index)); } } }
        public bool C08Used { get => _c08Used; set { if (_c08Used != value) { _c08Used = value; OnPropertyChanged(nameof(C08Used)); } } }
        public bool C08Enabled { get => _c08Enabled; set { if (_c08Enabled != value) { _c08Enabled = value; OnPropertyChanged(nameof(C08Enabled)); } } }
        public string C08Tooltip { get => _c08Tooltip; set { if (_c08Tooltip != value) { _c08Tooltip = value; OnPropertyChanged(nameof(C08Tooltip)); } } }
        /// <summary>
        /// Booked cells in this block trigger the same view-model callback as those in the first
        /// block; the two halves differ only in their indices.
        /// </summary>
        public bool C08Booked {
            get => _c08Booked; set {
                if (_c08Booked != value) {
                    _c08Booked = value;
                    OnPropertyChanged(nameof(C08Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c08Index;
        private bool _c08Used;
        private bool _c08Enabled;
        private string _c08Tooltip;
        private bool _c08Booked;

        /// <summary>
        /// Index 128 + rowIndex * 8 + 2, e.g. 130 for row 0.
        /// </summary>
        public int C09Index { get => _c09Index; set { if (_c09Index != value) { _c09Index = value; OnPropertyChanged(nameof(C09Index)); } } }
        public bool C09Used { get => _c09Used; set { if (_c09Used != value) { _c09Used = value; OnPropertyChanged(nameof(C09Used)); } } }
        public bool C09Enabled { get => _c09Enabled; set { if (_c09Enabled != value) { _c09Enabled = value; OnPropertyChanged(nameof(C09Enabled)); } } }
        public string C09Tooltip { get => _c09Tooltip; set { if (_c09Tooltip != value) { _c09Tooltip = value; OnPropertyChanged(nameof(C09Tooltip)); } } }
        public bool C09Booked {
            get => _c09Booked; set {
                if (_c09Booked != value) {
                    _c09Booked = value;
                    OnPropertyChanged(nameof(C09Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c09Index;
        private bool _c09Used;
        private bool _c09Enabled;
        private string _c09Tooltip;
        private bool _c09Booked;

        /// <summary>
        /// Index 128 + rowIndex * 8 + 3, e.g. 147 for row 2.
        /// </summary>
        public int C10Index { get => _c10Index; set { if (_c10Index != value) { _c10Index = value; OnPropertyChanged(nameof(C10Index)); } } }
        public bool C10Used { get => _c10Used; set { if (_c10Used != value) { _c10Used = value; OnPropertyChanged(nameof(C10Used)); } } }
        public bool C10Enabled { get => _c10Enabled; set { if (_c10Enabled != value) { _c10Enabled = value; OnPropertyChanged(nameof(C10Enabled)); } } }
        public string C10Tooltip { get => _c10Tooltip; set { if (_c10Tooltip != value) { _c10Tooltip = value; OnPropertyChanged(nameof(C10Tooltip)); } } }
        public bool C10Booked {
            get => _c10Booked; set {
                if (_c10Booked != value) {
                    _c10Booked = value;
                    OnPropertyChanged(nameof(C10Booked));
                    if (!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c10Index;
        private bool _c10Used;
        private bool _c10Enabled;
        private string _c10Tooltip;
        private bool _c10Booked;

        /// <summary>
        /// Index 128 + rowIndex * 8 + 4.
        /// </summary>
        public int C11Index { get => _c11Index; set { if (_c11Index != value) { _c11Index = value; OnPropertyChanged(nameof(C11Index)); } } }
        public bool C11Used { get => _c11Used; set { if (_c11Used != value) { _c11Used = value; OnPropertyChanged(nameof(C11Used)); } } }
        public bool C11Enabled { get => _c11Enabled; set { if (_c11Enabled != value) { _c11Enabled = value; OnPropertyChanged(nameof(C11Enabled)); } } }
        public string C11Tooltip { get => _c11Tooltip; set { if (_c11Tooltip != value) { _c11Tooltip = value; OnPropertyChanged(nameof(C11Tooltip)); } } }
        public bool C11Booked {
            get => _c11Booked; set {
                if (_c11Booked != value) {
                    _c11Booked = value;
                    OnPropertyChanged(nameof(C11Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c11Index;
        private bool _c11Used;
        private bool _c11Enabled;
        private string _c11Tooltip;
        private bool _c11Booked;

        /// <summary>
        /// Index 128 + rowIndex * 8 + 5, e.g. 141 for row 1.
        /// </summary>
        public int C12Index { get => _c12Index; set { if (_c12Index != value) { _c12Index = value; OnPropertyChanged(nameof(C12Index)); } } }
        public bool C12Used { get => _c12Used; set { if (_c12Used != value) { _c12Used = value; OnPropertyChanged(nameof(C12Used)); } } }
        public bool C12Enabled { get => _c12Enabled; set { if (_c12Enabled != value) { _c12Enabled = value; OnPropertyChanged(nameof(C12Enabled)); } } }
        public string C12Tooltip { get => _c12Tooltip; set { if (_c12Tooltip != value) { _c12Tooltip = value; OnPropertyChanged(nameof(C12Tooltip)); } } }
        public bool C12Booked {
            get => _c12Booked; set {
                if (_c12Booked != value) {
                    _c12Booked = value;
                    OnPropertyChanged(nameof(C12Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c12Index;
        private bool _c12Used;
        private bool _c12Enabled;
        private string _c12Tooltip;
        private bool _c12Booked;

        /// <summary>
        /// Index 128 + rowIndex * 8 + 6.
        /// </summary>
        public int C13Index { get => _c13Index; set { if (_c13Index != value) { _c13Index = value; OnPropertyChanged(nameof(C13Index)); } } }
        public bool C13Used { get => _c13Used; set { if (_c13Used != value) { _c13Used = value; OnPropertyChanged(nameof(C13Used)); } } }
        public bool C13Enabled { get => _c13Enabled; set { if (_c13Enabled != value) { _c13Enabled = value; OnPropertyChanged(nameof(C13Enabled)); } } }
        public string C13Tooltip { get => _c13Tooltip; set { if (_c13Tooltip != value) { _c13Tooltip = value; OnPropertyChanged(nameof(C13Tooltip)); } } }
        public bool C13Booked {
            get => _c13Booked; set {
                if (_c13Booked != value) {
                    _c13Booked = value;
                    OnPropertyChanged(nameof(C13Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c13Index;
        private bool _c13Used;
        private bool _c13Enabled;
        private string _c13Tooltip;
        private bool _c13Booked;

        /// <summary>
        /// Index 128 + rowIndex * 8 + 7, e.g. 255 for row 15.
        /// </summary>
        public int C14Index { get => _c14Index; set { if (_c14Index != value) { _c14Index = value; OnPropertyChanged(nameof(C14Index)); } } }
        public bool C14Used { get => _c14Used; set { if (_c14Used != value) { _c14Used = value; OnPropertyChanged(nameof(C14Used)); } } }
        public bool C14Enabled { get => _c14Enabled; set { if (_c14Enabled != value) { _c14Enabled = value; OnPropertyChanged(nameof(C14Enabled)); } } }
        public string C14Tooltip { get => _c14Tooltip; set { if (_c14Tooltip != value) { _c14Tooltip = value; OnPropertyChanged(nameof(C14Tooltip)); } } }
        public bool C14Booked {
            get => _c14Booked; set {
                if (_c14Booked != value) {
                    _c14Booked = value;
                    OnPropertyChanged(nameof(C14Booked));
                    if(!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c14Index;
        private bool _c14Used;
        private bool _c14Enabled;
        private string _c14Tooltip;
        private bool _c14Booked;

        /// <summary>
        /// Last cell of the row: index 128 + rowIndex * 8 + 8, so row 15 reaches 256, the top of
        /// the second range.
        /// </summary>
        public int C15Index { get => _c15Index; set { if (_c15Index != value) { _c15Index = value; OnPropertyChanged(nameof(C15Index)); } } }
        public bool C15Used { get => _c15Used; set { if (_c15Used != value) { _c15Used = value; OnPropertyChanged(nameof(C15Used)); } } }
        public bool C15Enabled { get => _c15Enabled; set { if (_c15Enabled != value) { _c15Enabled = value; OnPropertyChanged(nameof(C15Enabled)); } } }
        public string C15Tooltip { get => _c15Tooltip; set { if (_c15Tooltip != value) { _c15Tooltip = value; OnPropertyChanged(nameof(C15Tooltip)); } } }
        public bool C15Booked { get => _c15Booked; set {
                if (_c15Booked != value) {
                    _c15Booked = value;
                    OnPropertyChanged(nameof(C15Booked));
                    if (!_disableUpdate) _vm?.UpdateCmdIsEnabled();
                }
            }
        }
        private int _c15Index;
        private bool _c15Used;
        private bool _c15Enabled;
        private string _c15Tooltip;
        private bool _c15Booked;
        #endregion
        /// <summary>
        /// Shared by all sixteen Booked setters: while true they skip the view-model callback. It
        /// starts true in the constructor and becomes false only at the end of SetContent.
        /// </summary>
        private bool _disableUpdate;
        /// <summary>
        /// Applies used-channel information to all cells in this row.
        /// Cells whose source are used are marked Used and Booked, and are not enabled.
        /// </summary>
        /// <param name="used">List of used channel (last-sensed device channel)</param>
        public void SetContent(IList<int> used) {
            // Turning callbacks off first, even on a reload, means the Booked assignments below
            // only notify bindings and never call the view model partway through.
            _disableUpdate = true;
            // The chained assignment stores the lookup result in Used first and then copies it
            // into Booked, so a used slot starts out booked. A null list marks every cell unused
            // and unbooked. Example: with used = {3, 130} and row 0, C02 (index 3) and C09 (index
            // 130) become Used and Booked, and the other cells become false.
            C00Booked = C00Used = used != null && used.Contains(C00Index);
            C01Booked = C01Used = used != null && used.Contains(C01Index);
            C02Booked = C02Used = used != null && used.Contains(C02Index);
            C03Booked = C03Used = used != null && used.Contains(C03Index);
            C04Booked = C04Used = used != null && used.Contains(C04Index);
            C05Booked = C05Used = used != null && used.Contains(C05Index);
            C06Booked = C06Used = used != null && used.Contains(C06Index);
            C07Booked = C07Used = used != null && used.Contains(C07Index);
            // Second-block cells are looked up the same way, against indices 128 higher than their
            // first-block partners.
            C08Booked = C08Used = used != null && used.Contains(C08Index);
            C09Booked = C09Used = used != null && used.Contains(C09Index);
            C10Booked = C10Used = used != null && used.Contains(C10Index);
            C11Booked = C11Used = used != null && used.Contains(C11Index);
            C12Booked = C12Used = used != null && used.Contains(C12Index);
            C13Booked = C13Used = used != null && used.Contains(C13Index);
            C14Booked = C14Used = used != null && used.Contains(C14Index);
            C15Booked = C15Used = used != null && used.Contains(C15Index);

            // Enabled is set after Used so that it reads the freshly loaded value. A used cell is
            // disabled, which keeps its preset Booked flag out of GetBooked and GetCmdIsEnable. In
            // the example above, C02 and C09 end with Booked true and Enabled false, so both are
            // ignored.
            C00Enabled = !C00Used;
            C01Enabled = !C01Used;
            C02Enabled = !C02Used;
            C03Enabled = !C03Used;
            C04Enabled = !C04Used;
            C05Enabled = !C05Used;
            C06Enabled = !C06Used;
            C07Enabled = !C07Used;
            C08Enabled = !C08Used;
            C09Enabled = !C09Used;
            C10Enabled = !C10Used;
            C11Enabled = !C11Used;
            C12Enabled = !C12Used;
            C13Enabled = !C13Used;
            C14Enabled = !C14Used;
            C15Enabled = !C15Used;
            // Callbacks resume only here, so later user toggles of Booked reach the view model.
            // This method itself does not call UpdateCmdIsEnabled after the reload.
            _disableUpdate = false;
        }
        /// <summary>
        /// Collects booked cells into list of slot indices.
        /// </summary>
        public void GetBooked(IList<int> booked) {
            // Appends rather than replaces, so the caller must pass a non-null list and can gather
            // several rows into it. A cell is added only when it is booked and enabled, that is,
            // when it was booked without already being in the used list. Indices come out in cell
            // order, first block first, e.g. for row 0 with C00 and C10 booked and enabled, the
            // list gains 1 and then 131.
            if(C00Booked && C00Enabled) booked.Add(C00Index);
            if(C01Booked && C01Enabled) booked.Add(C01Index);
            if(C02Booked && C02Enabled) booked.Add(C02Index);
            if(C03Booked && C03Enabled) booked.Add(C03Index);
            if(C04Booked && C04Enabled) booked.Add(C04Index);
            if(C05Booked && C05Enabled) booked.Add(C05Index);
            if(C06Booked && C06Enabled) booked.Add(C06Index);
            if(C07Booked && C07Enabled) booked.Add(C07Index);
            // From here on the added indices are 128 higher, e.g. 129..136 for row 0.
            if(C08Booked && C08Enabled) booked.Add(C08Index);
            if(C09Booked && C09Enabled) booked.Add(C09Index);
            if(C10Booked && C10Enabled) booked.Add(C10Index);
            if(C11Booked && C11Enabled) booked.Add(C11Index);
            if(C12Booked && C12Enabled) booked.Add(C12Index);
            if(C13Booked && C13Enabled) booked.Add(C13Index);
            if(C14Booked && C14Enabled) booked.Add(C14Index);
            if(C15Booked && C15Enabled) booked.Add(C15Index);
        }
        /// <summary>
        /// Returns true exactly when GetBooked would add at least one index, because it tests the
        /// same Booked-and-Enabled pair for every cell.
        /// </summary>
        public bool GetCmdIsEnable() {
            // && binds tighter than ||, so each line is one cell's pair, and evaluation stops at
            // the first cell that matches. Before SetContent every Enabled is false, so the result
            // is false until SetContent has run.
            return C00Booked && C00Enabled
                || C01Booked && C01Enabled
                || C02Booked && C02Enabled
                || C03Booked && C03Enabled
                || C04Booked && C04Enabled
                || C05Booked && C05Enabled
                || C06Booked && C06Enabled
                || C07Booked && C07Enabled
                || C08Booked && C08Enabled
                || C09Booked && C09Enabled
                || C10Booked && C10Enabled
                || C11Booked && C11Enabled
                || C12Booked && C12Enabled
                || C13Booked && C13Enabled
                || C14Booked && C14Enabled
                || C15Booked && C15Enabled;
        }
    }
}
