/*
 * Holds an editable copy of a temperature zone's control parameters for a WPF view, including
 * control mode, compensation hysteresis, update time, PID gains and output limits, safe mode
 * timers and anti-freeze. The constructor copies each option's bounds and unit labels from the
 * ControlParameters object once, then calls Reload to fill the editable values from their
 * CurrentValue. Reload, Default, IsChanged and Save all work on the same _opt object, and each
 * does nothing when it is null. Changing ControlMode or SafeMode recomputes which groups are
 * visible, and a ControlMode change is also pushed to the owning TemperatureZoneViewModel.
 * Anti-freeze is shown, compared and saved only when the model's dynamic config flags enable it.
 */
namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorControlMode.ConrolParameters {
    using System.Collections.Generic;
    using System.Windows;

    using FENTATIA.Localization;
    using FENTATIA.Localization.Keys;
    using FENTATIA.Assets;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
    using FENTATIA.UI.Controls;
    using ResourceLoader.Images;
    using System.Windows.Media;

    /// <summary>
    /// Each property raises OnPropertyChanged with its own name as a string literal, so renaming a
    /// property means changing that literal as well. Setters return early when the value is
    /// unchanged, so assigning the same value has no side effects.
    /// </summary>
    public class ControlParametersViewModel : BaseViewModel {

        /// <summary>
        /// Owning zone view model, told about every real ControlMode change. It may be null, and
        /// the ControlMode setter checks for that before calling it.
        /// </summary>
        private TemperatureZoneViewModel _tempZoneVm;
        /// <summary>
        /// Source of the dynamic settings that Reload reads the config flags from. Reload calls it
        /// without a null check whenever _opt is set, so it must be non-null in that case.
        /// </summary>
        protected FnTemperatureZone _FxModel;
        /// <summary>
        /// Parameter set shared by every method here: the constructor reads bounds and labels from
        /// it, Reload and IsChanged read CurrentValue, Default reads Default, and Save writes
        /// Value.
        /// </summary>
        private ControlParameters _opt;
        private bool _FunctionManagerMode;

        #region -> Command Visibility

        private Visibility _compVisibility;

        /// <summary>
        /// Shown for every control mode other than PID, collapsed for PID; UpdateVisibility sets
        /// it.
        /// </summary>
        public Visibility CompVisibility {
            get { return _compVisibility; }
            set {
                if (_compVisibility == value) {
                    return;
                }

                _compVisibility = value;
                OnPropertyChanged("CompVisibility");
            }
        }

        private Visibility _pidVisibility;

        /// <summary>
        /// Mirror of CompVisibility: shown only when ControlMode equals PID.
        /// </summary>
        public Visibility PidVisibility {
            get { return _pidVisibility; }
            set {
                if (_pidVisibility == value) {
                    return;
                }

                _pidVisibility = value;
                OnPropertyChanged("PidVisibility");
            }
        }

        private Visibility _safeVisibility;

        /// <summary>
        /// Collapsed from construction until the first UpdateVisibility call, after which both
        /// branches set it to Visible.
        /// </summary>
        public Visibility SafeVisibility {
            get { return _safeVisibility; }
            set {
                if (_safeVisibility == value) {
                    return;
                }

                _safeVisibility = value;
                OnPropertyChanged("SafeVisibility");
            }
        }

        private Visibility _safeRecycleVisibility;

        /// <summary>
        /// Visible only while SafeMode equals the Recycle safe mode; UpdateVisibility recomputes
        /// it.
        /// </summary>
        public Visibility SafeRecycleVisibility {
            get { return _safeRecycleVisibility; }
            set {
                if (_safeRecycleVisibility == value) {
                    return;
                }

                _safeRecycleVisibility = value;
                OnPropertyChanged("SafeRecycleVisibility");
            }
        }

        #endregion

        #region -> ControlMode

        private IDictionary<int, string> _controlModeList;

        /// <summary>
        /// Mode id to label map loaded once in the constructor for the control mode selector. The
        /// static Equals check means a new dictionary instance still raises a change notification
        /// unless its type overrides Equals.
        /// </summary>
        public IDictionary<int, string> ControlModeList {
            get { return _controlModeList; }
            set {
                if (Equals(_controlModeList, value)) {
                    return;
                }

                _controlModeList = value;
                OnPropertyChanged("ControlModeList");
            }
        }

        private IDictionary<int, string> _safeModeList;

        /// <summary>
        /// Mode id to label map for the safe mode selector, filled once in the constructor.
        /// </summary>
        public IDictionary<int, string> SafeModeList {
            get { return _safeModeList; }
            set {
                if (Equals(_safeModeList, value)) {
                    return;
                }

                _safeModeList = value;
                OnPropertyChanged("SafeModeList");
            }
        }

        private string _title;

        public string Title {
            get { return _title; }
            set {
                // string.Equals with two strings compares them ordinally, so only an exact text
                // change notifies.
                if (string.Equals(_title, value)) {
                    return;
                }

                _title = value;
                OnPropertyChanged("Title");
            }
        }

        private int _controlMode;

        /// <summary>
        /// This is the only setter that does more than notify. On a real change it raises the
        /// notification, recomputes visibility, and then passes the new mode, cast to
        /// ControlModeEnum, together with _opt to the parent. Because Reload and Default assign it
        /// too, loading or resetting values can also update the parent.
        /// </summary>
        public int ControlMode {
            get { return _controlMode; }
            set {
                if (_controlMode != value) {
                    _controlMode = value;
                    OnPropertyChanged("ControlMode");
                    UpdateVisibility();
                    // The parent is optional; without one, only this view model's own visibility
                    // changes.
                    if (_tempZoneVm != null) {
                        _tempZoneVm.UpdateControlMode(((TemperatureZoneEnum.ControlModeEnum) _controlMode), _opt);
                    }

                }
            }
        }

        private string _controlModeTxt;

        public string ControlModeTxt {
            get { return _controlModeTxt; }
            set {
                if (string.Equals(_controlModeTxt, value)) {
                    return;
                }

                _controlModeTxt = value;
                OnPropertyChanged("ControlModeTxt");
            }
        }

        #endregion
        #region -> ControlMode

        private double _compHys;

        /// <summary>
        /// Editable hysteresis value. The check uses exact double equality, so a difference of any
        /// size counts as a change here, unlike the 0.00001 tolerance in IsChanged.
        /// </summary>
        public double CompHys {
            get { return _compHys; }
            set {
                if (_compHys == value) {
                    return;
                }

                _compHys = value;
                OnPropertyChanged("CompHys");
            }
        }

        private double _compHysMax;

        /// <summary>
        /// Each editable value has Max, Min and Txt companions. The constructor copies these once
        /// from the matching option (for example _opt.CompHys.Max into CompHysMax), and Reload and
        /// Default never refresh them. The setters do not clamp the value to these bounds.
        /// </summary>
        public double CompHysMax {
            get { return _compHysMax; }
            set {
                if (_compHysMax == value) {
                    return;
                }

                _compHysMax = value;
                OnPropertyChanged("CompHysMax");
            }
        }

        private double _compHysMin;

        public double CompHysMin {
            get { return _compHysMin; }
            set {
                if (_compHysMin == value) {
                    return;
                }

                _compHysMin = value;
                OnPropertyChanged("CompHysMin");
            }
        }

        private string _compHysTxt;

        /// <summary>
        /// Label with unit for the field, taken from GetLabelWithUnit on the option in the
        /// constructor; null if _opt was null.
        /// </summary>
        public string CompHysTxt {
            get { return _compHysTxt; }
            set {
                if (string.Equals(_compHysTxt, value)) {
                    return;
                }

                _compHysTxt = value;
                OnPropertyChanged("CompHysTxt");
            }
        }

        private int _updateTime;

        /// <summary>
        /// Integer field: Reload copies it from UpdateTime.CurrentValue and Save writes it to
        /// UpdateTime.Value.
        /// </summary>
        public int UpdateTime {
            get { return _updateTime; }
            set {
                if (_updateTime == value) {
                    return;
                }

                _updateTime = value;
                OnPropertyChanged("UpdateTime");
            }
        }

        private int _updateTimeMax;

        public int UpdateTimeMax {
            get { return _updateTimeMax; }
            set {
                if (_updateTimeMax == value) {
                    return;
                }

                _updateTimeMax = value;
                OnPropertyChanged("UpdateTimeMax");
            }
        }

        private int _updateTimeMin;

        public int UpdateTimeMin {
            get { return _updateTimeMin; }
            set {
                if (_updateTimeMin == value) {
                    return;
                }

                _updateTimeMin = value;
                OnPropertyChanged("UpdateTimeMin");
            }
        }

        private string _updateTimeTxt;

        public string UpdateTimeTxt {
            get { return _updateTimeTxt; }
            set {
                if (string.Equals(_updateTimeTxt, value)) {
                    return;
                }

                _updateTimeTxt = value;
                OnPropertyChanged("UpdateTimeTxt");
            }
        }

        private double _pidB;

        /// <summary>
        /// The only PID gain held as a double. IsChanged therefore compares it with a tolerance,
        /// while PidP, PidI and PidD use exact integer comparison.
        /// </summary>
        public double PidB {
            get { return _pidB; }
            set {
                if (_pidB == value) {
                    return;
                }

                _pidB = value;
                OnPropertyChanged("PidB");
            }
        }

        private double _pidBMax;

        public double PidBMax {
            get { return _pidBMax; }
            set {
                if (_pidBMax == value) {
                    return;
                }

                _pidBMax = value;
                OnPropertyChanged("PidBMax");
            }
        }

        private double _pidBMin;

        public double PidBMin {
            get { return _pidBMin; }
            set {
                if (_pidBMin == value) {
                    return;
                }

                _pidBMin = value;
                OnPropertyChanged("PidBMin");
            }
        }

        private string _pidBTxt;

        public string PidBTxt {
            get { return _pidBTxt; }
            set {
                if (string.Equals(_pidBTxt, value)) {
                    return;
                }

                _pidBTxt = value;
                OnPropertyChanged("PidBTxt");
            }
        }

        private int _pidP;

        /// <summary>
        /// Integer PID term, bounded for the view by PidPMin and PidPMax.
        /// </summary>
        public int PidP {
            get { return _pidP; }
            set {
                if (_pidP == value) {
                    return;
                }

                _pidP = value;
                OnPropertyChanged("PidP");
            }
        }

        private int _pidPMax;

        public int PidPMax {
            get { return _pidPMax; }
            set {
                if (_pidPMax == value) {
                    return;
                }

                _pidPMax = value;
                OnPropertyChanged("PidPMax");
            }
        }

        private int _pidPMin;

        public int PidPMin {
            get { return _pidPMin; }
            set {
                if (_pidPMin == value) {
                    return;
                }

                _pidPMin = value;
                OnPropertyChanged("PidPMin");
            }
        }

        private string _pidPTxt;

        public string PidPTxt {
            get { return _pidPTxt; }
            set {
                if (string.Equals(_pidPTxt, value)) {
                    return;
                }

                _pidPTxt = value;
                OnPropertyChanged("PidPTxt");
            }
        }

        private int _pidI;

        public int PidI {
            get { return _pidI; }
            set {
                if (_pidI == value) {
                    return;
                }

                _pidI = value;
                OnPropertyChanged("PidI");
            }
        }

        private int _pidIMax;

        public int PidIMax {
            get { return _pidIMax; }
            set {
                if (_pidIMax == value) {
                    return;
                }

                _pidIMax = value;
                OnPropertyChanged("PidIMax");
            }
        }

        private int _pidIMin;

        public int PidIMin {
            get { return _pidIMin; }
            set {
                if (_pidIMin == value) {
                    return;
                }

                _pidIMin = value;
                OnPropertyChanged("PidIMin");
            }
        }

        private string _pidITxt;

        public string PidITxt {
            get { return _pidITxt; }
            set {
                if (string.Equals(_pidITxt, value)) {
                    return;
                }

                _pidITxt = value;
                OnPropertyChanged("PidITxt");
            }
        }

        private double _pidMaxI;

        /// <summary>
        /// Double field; IsChanged compares it with the 0.00001 tolerance like CompHys and PidB.
        /// </summary>
        public double PidMaxI {
            get { return _pidMaxI; }
            set {
                if (_pidMaxI == value) {
                    return;
                }

                _pidMaxI = value;
                OnPropertyChanged("PidMaxI");
            }
        }

        private double _pidMaxIMax;

        public double PidMaxIMax {
            get { return _pidMaxIMax; }
            set {
                if (_pidMaxIMax == value) {
                    return;
                }

                _pidMaxIMax = value;
                OnPropertyChanged("PidMaxIMax");
            }
        }

        private double _pidMaxIMin;

        public double PidMaxIMin {
            get { return _pidMaxIMin; }
            set {
                if (_pidMaxIMin == value) {
                    return;
                }

                _pidMaxIMin = value;
                OnPropertyChanged("PidMaxIMin");
            }
        }

        private string _pidMaxITxt;

        public string PidMaxITxt {
            get { return _pidMaxITxt; }
            set {
                if (string.Equals(_pidMaxITxt, value)) {
                    return;
                }

                _pidMaxITxt = value;
                OnPropertyChanged("PidMaxITxt");
            }
        }

        private int _pidD;

        public int PidD {
            get { return _pidD; }
            set {
                if (_pidD == value) {
                    return;
                }

                _pidD = value;
                OnPropertyChanged("PidD");
            }
        }

        private int _pidDMax;

        public int PidDMax {
            get { return _pidDMax; }
            set {
                if (_pidDMax == value) {
                    return;
                }

                _pidDMax = value;
                OnPropertyChanged("PidDMax");
            }
        }

        private int _pidDMin;

        public int PidDMin {
            get { return _pidDMin; }
            set {
                if (_pidDMin == value) {
                    return;
                }

                _pidDMin = value;
                OnPropertyChanged("PidDMin");
            }
        }

        private string _pidDTxt;

        public string PidDTxt {
            get { return _pidDTxt; }
            set {
                if (string.Equals(_pidDTxt, value)) {
                    return;
                }

                _pidDTxt = value;
                OnPropertyChanged("PidDTxt");
            }
        }

        /// <summary>
        /// Lower output limit. In the names that follow, the last word names the bound:
        /// PidOutMinMax is the largest allowed PidOutMin, and PidOutMinMin is the smallest.
        /// </summary>
        private int _PidOutMin;
        public int PidOutMin {
            get { return _PidOutMin; }
            set {
                if (_PidOutMin == value) {
                    return;
                }

                _PidOutMin = value;
                OnPropertyChanged("PidOutMin");
            }
        }

        private int _PidOutMinMax;
        public int PidOutMinMax {
            get { return _PidOutMinMax; }
            set {
                if (_PidOutMinMax == value) {
                    return;
                }

                _PidOutMinMax = value;
                OnPropertyChanged("PidOutMinMax");
            }
        }

        private int _PidOutMinMin;
        public int PidOutMinMin {
            get { return _PidOutMinMin; }
            set {
                if (_PidOutMinMin == value) {
                    return;
                }

                _PidOutMinMin = value;
                OnPropertyChanged("PidOutMinMin");
            }
        }

        private string _PidOutMinTxt;
        public string PidOutMinTxt {
            get { return _PidOutMinTxt; }
            set {
                if (string.Equals(_PidOutMinTxt, value)) {
                    return;
                }

                _PidOutMinTxt = value;
                OnPropertyChanged("PidOutMinTxt");
            }
        }

        private int _PidOutMax;
        /// <summary>
        /// Upper output limit, with PidOutMaxMax and PidOutMaxMin as its bounds. Nothing here
        /// checks it against PidOutMin.
        /// </summary>
        public int PidOutMax {
            get { return _PidOutMax; }
            set {
                if (_PidOutMax == value) {
                    return;
                }

                _PidOutMax = value;
                OnPropertyChanged("PidOutMax");
            }
        }

        private int _PidOutMaxMax;
        public int PidOutMaxMax {
            get { return _PidOutMaxMax; }
            set {
                if (_PidOutMaxMax == value) {
                    return;
                }

                _PidOutMaxMax = value;
                OnPropertyChanged("PidOutMaxMax");
            }
        }

        private int _PidOutMaxMin;
        public int PidOutMaxMin {
            get { return _PidOutMaxMin; }
            set {
                if (_PidOutMaxMin == value) {
                    return;
                }

                _PidOutMaxMin = value;
                OnPropertyChanged("PidOutMaxMin");
            }
        }

        private string _PidOutMaxTxt;
        public string PidOutMaxTxt {
            get { return _PidOutMaxTxt; }
            set {
                if (string.Equals(_PidOutMaxTxt, value)) {
                    return;
                }

                _PidOutMaxTxt = value;
                OnPropertyChanged("PidOutMaxTxt");
            }
        }

        private int _PidOutDef;
        /// <summary>
        /// PidOutDef value with its own bounds, loaded, compared and saved like the two output
        /// limits.
        /// </summary>
        public int PidOutDef {
            get { return _PidOutDef; }
            set {
                if (_PidOutDef == value) {
                    return;
                }

                _PidOutDef = value;
                OnPropertyChanged("PidOutDef");
            }
        }

        private int _PidOutDefMax;
        public int PidOutDefMax {
            get { return _PidOutDefMax; }
            set {
                if (_PidOutDefMax == value) {
                    return;
                }

                _PidOutDefMax = value;
                OnPropertyChanged("PidOutDefMax");
            }
        }

        private int _PidOutDefMin;
        public int PidOutDefMin {
            get { return _PidOutDefMin; }
            set {
                if (_PidOutDefMin == value) {
                    return;
                }

                _PidOutDefMin = value;
                OnPropertyChanged("PidOutDefMin");
            }
        }

        private string _PidOutDefTxt;
        public string PidOutDefTxt {
            get { return _PidOutDefTxt; }
            set {
                if (string.Equals(_PidOutDefTxt, value)) {
                    return;
                }

                _PidOutDefTxt = value;
                OnPropertyChanged("PidOutDefTxt");
            }
        }

        private int _safeMode;

        /// <summary>
        /// On a real change it reruns UpdateVisibility, which only affects SafeRecycleVisibility,
        /// but unlike ControlMode it does not notify the parent zone view model.
        /// </summary>
        public int SafeMode {
            get { return _safeMode; }
            set {
                if (_safeMode != value) {
                    _safeMode = value;
                    OnPropertyChanged("SafeMode");
                    UpdateVisibility();
                }
            }
        }

        private int _safeModeMax;

        public int SafeModeMax {
            get { return _safeModeMax; }
            set {
                if (_safeModeMax == value) {
                    return;
                }

                _safeModeMax = value;
                OnPropertyChanged("SafeModeMax");
            }
        }

        private int _safeModeMin;

        public int SafeModeMin {
            get { return _safeModeMin; }
            set {
                if (_safeModeMin == value) {
                    return;
                }

                _safeModeMin = value;
                OnPropertyChanged("SafeModeMin");
            }
        }

        private string _safeModeTxt;

        public string SafeModeTxt {
            get { return _safeModeTxt; }
            set {
                if (string.Equals(_safeModeTxt, value)) {
                    return;
                }

                _safeModeTxt = value;
                OnPropertyChanged("SafeModeTxt");
            }
        }

        private int _safeTon;

        /// <summary>
        /// Integer timer value, read from and written back to _opt.SafeTimerOn.
        /// </summary>
        public int SafeTon {
            get { return _safeTon; }
            set {
                if (_safeTon == value) {
                    return;
                }

                _safeTon = value;
                OnPropertyChanged("SafeTon");
            }
        }

        private int _safeTonMax;

        public int SafeTonMax {
            get { return _safeTonMax; }
            set {
                if (_safeTonMax == value) {
                    return;
                }

                _safeTonMax = value;
                OnPropertyChanged("SafeTonMax");
            }
        }

        private int _safeTonMin;

        public int SafeTonMin {
            get { return _safeTonMin; }
            set {
                if (_safeTonMin == value) {
                    return;
                }

                _safeTonMin = value;
                OnPropertyChanged("SafeTonMin");
            }
        }

        private string _safeTonTxt;

        public string SafeTonTxt {
            get { return _safeTonTxt; }
            set {
                if (string.Equals(_safeTonTxt, value)) {
                    return;
                }

                _safeTonTxt = value;
                OnPropertyChanged("SafeTonTxt");
            }
        }

        private int _safeToff;

        /// <summary>
        /// Integer timer value, read from and written back to _opt.SafeTimerOff.
        /// </summary>
        public int SafeToff {
            get { return _safeToff; }
            set {
                if (_safeToff == value) {
                    return;
                }

                _safeToff = value;
                OnPropertyChanged("SafeToff");
            }
        }

        private int _safeToffMax;

        public int SafeToffMax {
            get { return _safeToffMax; }
            set {
                if (_safeToffMax == value) {
                    return;
                }

                _safeToffMax = value;
                OnPropertyChanged("SafeToffMax");
            }
        }

        private int _safeToffMin;

        public int SafeToffMin {
            get { return _safeToffMin; }
            set {
                if (_safeToffMin == value) {
                    return;
                }

                _safeToffMin = value;
                OnPropertyChanged("SafeToffMin");
            }
        }

        private string _safeToffTxt;

        public string SafeToffTxt {
            get { return _safeToffTxt; }
            set {
                if (string.Equals(_safeToffTxt, value)) {
                    return;
                }

                _safeToffTxt = value;
                OnPropertyChanged("SafeToffTxt");
            }
        }

        private double _safeAntiFreeze;

        /// <summary>
        /// The backing fields keep a "safe" prefix that the public AntiFreeze* names drop, so the
        /// strings in OnPropertyChanged must use the public names.
        /// </summary>
        public double AntiFreeze {
            get { return _safeAntiFreeze; }
            set {
                if (_safeAntiFreeze == value) {
                    return;
                }

                _safeAntiFreeze = value;
                OnPropertyChanged("AntiFreeze");
            }
        }

        private double _safeAntiFreezeMin;

        public double AntiFreezeMin {
            get { return _safeAntiFreezeMin; }
            set {
                if (_safeAntiFreezeMin == value) {
                    return;
                }

                _safeAntiFreezeMin = value;
                OnPropertyChanged("AntiFreezeMin");
            }
        }

        private double _safeAntiFreezeMax;

        public double AntiFreezeMax {
            get { return _safeAntiFreezeMax; }
            set {
                if (_safeAntiFreezeMax == value) {
                    return;
                }

                _safeAntiFreezeMax = value;
                OnPropertyChanged("AntiFreezeMax");
            }
        }

        private double _safeAntiFreezeIncrement;

        /// <summary>
        /// The only field with a step size, fixed at 0.1 in the constructor.
        /// </summary>
        public double AntiFreezeIncrement {
            get { return _safeAntiFreezeIncrement; }
            set {
                if (_safeAntiFreezeIncrement == value) {
                    return;
                }

                _safeAntiFreezeIncrement = value;
                OnPropertyChanged("AntiFreezeIncrement");
            }
        }

        private string _safeAntiFreezeTxt;

        public string AntiFreezeTxt {
            get { return _safeAntiFreezeTxt; }
            set {
                if (string.Equals(_safeAntiFreezeTxt, value)) {
                    return;
                }

                _safeAntiFreezeTxt = value;
                OnPropertyChanged("AntiFreezeTxt");
            }
        }

        private Visibility _safeAntiFreezeVisibility;

        /// <summary>
        /// Gate for all anti-freeze handling. Reload sets it from the USE_TEMP_ANTIFREEZER config
        /// flag, and Reload, IsChanged and Save read or skip AntiFreeze based on it.
        /// UpdateVisibility never changes it.
        /// </summary>
        public Visibility AntiFreezeVisibility {
            get { return _safeAntiFreezeVisibility; }
            set {
                if (_safeAntiFreezeVisibility == value) {
                    return;
                }

                _safeAntiFreezeVisibility = value;
                OnPropertyChanged("AntiFreezeVisibility");
            }
        }

        /// <summary>
        /// Derives the group visibilities from the current ControlMode and SafeMode. For example,
        /// with ControlMode equal to PID, Comp is collapsed and Pid is visible; with any other mode
        /// it is the reverse. Safe is visible either way, and SafeRecycle is visible only when
        /// SafeMode is Recycle.
        /// </summary>
        private void UpdateVisibility() {
            if (ControlMode != (int)TemperatureZoneEnum.ControlModeEnum.PID) {
                CompVisibility = Visibility.Visible;
                PidVisibility = Visibility.Collapsed;
                SafeVisibility = Visibility.Visible;
            } else {
                CompVisibility = Visibility.Collapsed;
                PidVisibility = Visibility.Visible;
                SafeVisibility = Visibility.Visible;
            }

            SafeRecycleVisibility = (SafeMode == (int)TemperatureZoneEnum.SafeModeEnum.Recycle) ? Visibility.Visible : Visibility.Collapsed;
        }
        /// <summary>
        /// A new image is requested from ImageCache at 20 by 20 on every read of these getters.
        /// </summary>
        public ImageSource ImageUndo { get { return ImageCache.SvgToImage("Command/RestoreValues.svg", 20, 20); } }
        public ImageSource ImageDefault { get { return ImageCache.SvgToImage("Command/RestoreDefault.svg", 20, 20); } }
        /// <summary>
        /// Tooltips are localized on each read rather than stored, so they follow whatever Localize
        /// returns at that moment.
        /// </summary>
        public string TooltipUndo { get { return Signal.Properties.SetRollback.Localize(); } }
        public string TooltipDefault { get { return Signal.Properties.SetDefault.Localize(); } }
        #endregion

        /// <summary>
        /// Collapses the visibility groups first, so a view bound before Reload shows nothing. It
        /// then loads the mode lists, stores its collaborators and, if controlParameters is
        /// present, copies each option's bounds and labels before Reload fills the values. When
        /// controlParameters is null it returns before Reload, leaving the values at zero and the
        /// labels null.
        /// </summary>
        public ControlParametersViewModel(FnTemperatureZone fxModel, ControlParameters controlParameters, string title, bool functionManagerMode, TemperatureZoneViewModel tempZoneVm) {
            CompVisibility = Visibility.Collapsed;
            PidVisibility = Visibility.Collapsed;
            SafeVisibility = Visibility.Collapsed;
            AntiFreezeVisibility = Visibility.Collapsed;
            ControlModeList = TemperatureZoneEnum.GetMapControlMode();
            SafeModeList = TemperatureZoneEnum.GetSafeModeList();
            // Assigned before Reload runs, so a ControlMode change during construction already
            // reaches the parent.
            _tempZoneVm = tempZoneVm;
            _FunctionManagerMode = functionManagerMode;
            Title = title;
            _FxModel = fxModel;
            _opt = controlParameters;
            // Early exit: no bounds, labels or values are loaded, and every later public method
            // also returns immediately.
            if (_opt == null) return;

            ControlModeTxt = _opt.ControlMode.GetLabelWithUnit();
            CompHysMax = _opt.CompHys.Max;
            CompHysMin = _opt.CompHys.Min;
            CompHysTxt = _opt.CompHys.GetLabelWithUnit();
            UpdateTimeMax = _opt.UpdateTime.Max;
            UpdateTimeMin = _opt.UpdateTime.Min;
            UpdateTimeTxt = _opt.UpdateTime.GetLabelWithUnit();
            PidBMax = _opt.PidB.Max;
            PidBMin = _opt.PidB.Min;
            PidBTxt = _opt.PidB.GetLabelWithUnit();
            PidPMax = _opt.PidP.Max;
            PidPMin = _opt.PidP.Min;
            PidPTxt = _opt.PidP.GetLabelWithUnit();
            PidIMax = _opt.PidI.Max;
            PidIMin = _opt.PidI.Min;
            PidITxt = _opt.PidI.GetLabelWithUnit();
            PidMaxIMax = _opt.PidMaxI.Max;
            PidMaxIMin = _opt.PidMaxI.Min;
            PidMaxITxt = _opt.PidMaxI.GetLabelWithUnit();
            PidDMax = _opt.PidD.Max;
            PidDMin = _opt.PidD.Min;
            PidDTxt = _opt.PidD.GetLabelWithUnit();
            PidOutMinMax = _opt.PidOutMin.Max;
            PidOutMinMin = _opt.PidOutMin.Min;
            PidOutMinTxt = _opt.PidOutMin.GetLabelWithUnit();
            PidOutMaxMax = _opt.PidOutMax.Max;
            PidOutMaxMin = _opt.PidOutMax.Min;
            PidOutMaxTxt = _opt.PidOutMax.GetLabelWithUnit();
            PidOutDefMax = _opt.PidOutDef.Max;
            PidOutDefMin = _opt.PidOutDef.Min;
            PidOutDefTxt = _opt.PidOutDef.GetLabelWithUnit();

            SafeModeMax = _opt.SafeMode.Max;
            SafeModeMin = _opt.SafeMode.Min;
            SafeModeTxt = _opt.SafeMode.GetLabelWithUnit();
            SafeTonMax = _opt.SafeTimerOn.Max;
            SafeTonMin = _opt.SafeTimerOn.Min;
            SafeTonTxt = _opt.SafeTimerOn.GetLabelWithUnit();
            SafeToffMax = _opt.SafeTimerOff.Max;
            SafeToffMin = _opt.SafeTimerOff.Min;
            SafeToffTxt = _opt.SafeTimerOff.GetLabelWithUnit();
            
            AntiFreezeMax = _opt.AntiFreeze.Max;
            AntiFreezeMin = _opt.AntiFreeze.Min;
            // Step for the anti-freeze editor, fixed here rather than taken from _opt.
            AntiFreezeIncrement = 0.1;
            AntiFreezeTxt = _opt.AntiFreeze.GetLabelWithUnit();
                        
            // Must run last, after _FxModel and _opt are set, because it reads both.
            Reload();
        }

        /// <summary>
        /// Copies each option's CurrentValue into the editable properties, discarding any unsaved
        /// edits. If the dynamic settings are not DynamicSettingsTemperatureZone, it returns before
        /// touching any value, leaving earlier values and AntiFreezeVisibility as they were.
        /// </summary>
        public void Reload() {
            if (_opt == null) return;

            var dynSettings = _FxModel.GetDynamicSettings() as DynamicSettingsTemperatureZone;
            if (dynSettings == null) return;
            // ConfigFlags is cast to the flags enum so HasFlag can test the anti-freeze bit.
            var configFlags = (TemperatureZoneEnum.ConfigFlagsBit)dynSettings.ConfigFlags;
            AntiFreezeVisibility = configFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.USE_TEMP_ANTIFREEZER) ? Visibility.Visible : Visibility.Collapsed;

            // ControlMode is assigned first, so its setter can call the parent and recompute
            // visibility before the other values are loaded.
            ControlMode = _opt.ControlMode.CurrentValue;
            CompHys = _opt.CompHys.CurrentValue;
            UpdateTime = _opt.UpdateTime.CurrentValue;

            PidB = _opt.PidB.CurrentValue;
            PidP = _opt.PidP.CurrentValue;
            PidI = _opt.PidI.CurrentValue;
            PidMaxI = _opt.PidMaxI.CurrentValue;
            PidD = _opt.PidD.CurrentValue;
            // These repeat the assignments just made; the setters see the same value and return
            // without notifying.
            PidP = _opt.PidP.CurrentValue;
            PidI = _opt.PidI.CurrentValue;
            PidD = _opt.PidD.CurrentValue;
            PidOutMin = _opt.PidOutMin.CurrentValue;
            PidOutMax = _opt.PidOutMax.CurrentValue;
            PidOutDef = _opt.PidOutDef.CurrentValue;

            SafeMode = _opt.SafeMode.CurrentValue;
            SafeTon = _opt.SafeTimerOn.CurrentValue;
            SafeToff = _opt.SafeTimerOff.CurrentValue;
            // When anti-freeze is hidden, AntiFreeze is not reloaded and keeps its previous value
            // (0 on first load).
            if (AntiFreezeVisibility == Visibility.Visible)
                AntiFreeze = _opt.AntiFreeze.CurrentValue;

            // Called explicitly because the setters only call it on change. For example, if the
            // stored ControlMode and SafeMode both equal the initial 0, no setter fires, and
            // without this call Comp, Pid and Safe would stay collapsed.
            UpdateVisibility();
        }

        /// <summary>
        /// Puts each option's Default into the editable properties without writing to the model;
        /// Save must follow to keep them. Unlike Reload, it sets AntiFreeze even when hidden and
        /// does not re-read the config flags.
        /// </summary>
        public void Default() {
            if (_opt == null) return;

            ControlMode = _opt.ControlMode.Default;
            CompHys = _opt.CompHys.Default;
            UpdateTime = _opt.UpdateTime.Default;

            PidB = _opt.PidB.Default;
            PidP = _opt.PidP.Default;
            PidI = _opt.PidI.Default;
            PidMaxI = _opt.PidMaxI.Default;
            PidD = _opt.PidD.Default;
            PidP = _opt.PidP.Default;
            PidI = _opt.PidI.Default;
            PidD = _opt.PidD.Default;
            PidOutMin = _opt.PidOutMin.Default;
            PidOutMax = _opt.PidOutMax.Default;
            PidOutDef = _opt.PidOutDef.Default;

            SafeMode = _opt.SafeMode.Default;
            SafeTon = _opt.SafeTimerOn.Default;
            SafeToff = _opt.SafeTimerOff.Default;
            AntiFreeze = _opt.AntiFreeze.Default;

            UpdateVisibility();
        }

        /// <summary>
        /// Reports whether any editable value differs from its option's CurrentValue. The |= form
        /// evaluates every comparison, and one difference is enough to return true. Doubles count
        /// as changed only if they differ by more than 0.00001: CompHys 2.5 against 2.500001
        /// differs by 0.000001 and is treated as equal, while 2.5 against 2.6 is a change.
        /// </summary>
        public bool IsChanged() {
            if (_opt == null) return false;

            bool changed = false;
            changed |= (ControlMode != _opt.ControlMode.CurrentValue);
            changed |= (System.Math.Abs(CompHys - _opt.CompHys.CurrentValue) > 0.00001);
            changed |= (UpdateTime != _opt.UpdateTime.CurrentValue);

            changed |= (System.Math.Abs(PidB - _opt.PidB.CurrentValue) > 0.00001);
            changed |= (PidP != _opt.PidP.CurrentValue);
            changed |= (PidI != _opt.PidI.CurrentValue);
            changed |= (System.Math.Abs(PidMaxI - _opt.PidMaxI.CurrentValue) > 0.00001);
            changed |= (PidD != _opt.PidD.CurrentValue);
            changed |= (PidP != _opt.PidP.CurrentValue);
            changed |= (PidI != _opt.PidI.CurrentValue);
            changed |= (PidD != _opt.PidD.CurrentValue);
            changed |= (PidOutMin != _opt.PidOutMin.CurrentValue);
            changed |= (PidOutMax != _opt.PidOutMax.CurrentValue);
            changed |= (PidOutDef != _opt.PidOutDef.CurrentValue);

            changed |= (SafeMode != _opt.SafeMode.CurrentValue);
            changed |= (SafeTon != _opt.SafeTimerOn.CurrentValue);
            changed |= (SafeToff != _opt.SafeTimerOff.CurrentValue);
            // A hidden anti-freeze value never counts as a change, even if Default moved it.
            if (AntiFreezeVisibility == Visibility.Visible)
                changed |= (System.Math.Abs(AntiFreeze - _opt.AntiFreeze.CurrentValue) > 0.00001);
            return changed;
        }

        /// <summary>
        /// Writes each editable value into the option's Value member. Reload and IsChanged read
        /// CurrentValue instead, which is a separate member.
        /// </summary>
        public void Save() {
            if (_opt == null) return;

            _opt.ControlMode.Value = ControlMode;
            _opt.CompHys.Value = CompHys;
            _opt.UpdateTime.Value = UpdateTime;

            _opt.PidB.Value = PidB;
            _opt.PidP.Value = PidP;
            _opt.PidI.Value = PidI;
            _opt.PidMaxI.Value = PidMaxI;
            _opt.PidD.Value = PidD;
            _opt.PidP.Value = PidP;
            _opt.PidI.Value = PidI;
            _opt.PidD.Value = PidD;
            _opt.PidOutMin.Value = PidOutMin;
            _opt.PidOutMax.Value = PidOutMax;
            _opt.PidOutDef.Value = PidOutDef; 

            _opt.SafeMode.Value = SafeMode;
            _opt.SafeTimerOn.Value = SafeTon;
            _opt.SafeTimerOff.Value = SafeToff;

            // When anti-freeze is hidden, the option's Default is written instead of the edited
            // AntiFreeze, so an anti-freeze value left over while the feature is disabled is never
            // stored.
            if (AntiFreezeVisibility == Visibility.Visible)
                _opt.AntiFreeze.Value = AntiFreeze;
            else
                _opt.AntiFreeze.Value = _opt.AntiFreeze.Default;
        }
    }
}
