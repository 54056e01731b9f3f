/*
 * A view model feeds live status data from a single module to a WPF status panel. The constructor
 * runs once: it reads the module's status property and fills the static labels, unit suffixes and
 * part-dependent tooltips. After that, each call to OnUpdateLive re-reads the same status object
 * and copies its current values into bindable properties. These include twelve booleans decoded
 * from one flags value, and two Visibility values that show or hide parts of the panel. Every
 * settable property raises a change notification only when its stored value actually changes, so
 * repeated refreshes with unchanged data stay quiet.
 */
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.EngUnit;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Smart.Submaster;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.SmartSubmaster {
    /// <summary>
    /// Shows the status of a module whose status property is a StatusSmartSubmaster. Labels are
    /// fixed at construction, while values come from the base class's live-update hook, which calls
    /// OnUpdateLive.
    /// </summary>
    public class SmartSubmasterViewModel : StatusBaseViewModel {
        /// <summary>
        /// Both early returns leave every label and tooltip property at null. A null module also
        /// leaves Module unassigned, and a module with a different status type keeps Module set but
        /// gets no labels.
        /// </summary>
        public SmartSubmasterViewModel(IModule iMod) {
            if (iMod == null)
                return;
            Module = iMod;
            // The pattern match both filters on the status type and binds the typed status.
            // Without it, the property accesses below could not be reached on other status kinds.
            if (Module.GetStatusProperty() is not StatusSmartSubmaster status)
                return;

            // The 3w tooltip texts are chosen only when the part number matches this exact string,
            // using ordinary ordinal string equality. Any other part number, including null, gets
            // the 2w texts. These are the only two tooltips that vary by part, so they are stored
            // in settable properties instead of read-only ones.
            if (iMod.GetPartNumber() == "SBP2MCG324") {
                TooltipFlagTxt6 = DupOverloadErrTooltip3w;
                TooltipFlagTxt7 = DupOverloadWarningTooltip3w;
            } else {
                TooltipFlagTxt6 = DupOverloadErrTooltip2w;
                TooltipFlagTxt7 = DupOverloadWarningTooltip2w;
            }

            TooltipFlagTxt7 = iMod.GetPartNumber() == "SBP2MCG324" ? DupOverloadWarningTooltip3w : DupOverloadWarningTooltip2w;

            // Most labels come ready-made with their unit from GetLabelWithUnit. The firmware
            // label is only localized, with no unit.
            SaTxt = status.Sa.GetLabelWithUnit();
            FwTxt = status.Fw.LocalizationKey.Localize();
            LqiTxt = status.Lqi.GetLabelWithUnit();
            SyncChannelTxt = status.SyncChannel.GetLabelWithUnit();
            BusErrAddTxt = status.ErrAdd.GetLabelWithUnit();
            BusErrCrcTxt = status.ErrCrc.GetLabelWithUnit();
            BusErrByteTxt = status.ByteErr.GetLabelWithUnit();
            BusErrTimeoutTxt = status.TimeoutErr.GetLabelWithUnit();
            BusMaxTreplayTxt = status.MaxTreplay.GetLabelWithUnit();
            BusTimeoutProtectionTxt = status.BusTimeoutProtection.GetLabelWithUnit();

            // The volt and ampere symbols are looked up once by key from the shared EngUnit
            // instance. They are then reused for all five electrical labels below.
            var unitV = EngUnit.EngUnit.Instance.GetSymbol("EngEleV", true);
            var unitA = EngUnit.EngUnit.Instance.GetSymbol("EngEleAm", true);

            // These labels are built by hand as the localized label, one space, then the symbol.
            // For example, a label "Vint" with symbol "V" gives "Vint V".
            VintTxt = status.Vint.LocalizationKey.Localize() + " " + unitV;
            BusATxt = status.BusA.LocalizationKey.Localize() + " " + unitA;
            BusVTxt = status.BusV.LocalizationKey.Localize() + " " + unitV;
            BusVlowTxt = status.BusVlow.LocalizationKey.Localize() + " " + unitV;
            BusVhTxt = status.BusVh.LocalizationKey.Localize() + " " + unitV;
        }

        /// <summary>
        /// Recomputes every live value from the module's current status. Each setter compares
        /// against the stored value first, so only fields that differ since the previous call
        /// notify the view.
        /// </summary>
        protected override void OnUpdateLive() {
            // Re-checks the status type on every refresh. If the status is not a
            // StatusSmartSubmaster, every live property keeps its last value.
            if (Module.GetStatusProperty() is not StatusSmartSubmaster status)
                return;
            // Computed from the part number on each refresh with the same string test the
            // constructor uses. The section stays collapsed until the first refresh, because the
            // field starts as Collapsed.
            Wire3Visibility = Module.GetPartNumber() == "SBP2MCG324" ? Visibility.Visible : Visibility.Collapsed;
            Sa = status.Sa.GetFormattedValue();
            Fw = status.Fw.GetFormattedValue();
            // Uses the formatted firmware text just stored in Fw, so Fw must be set before this
            // line. For example, "2.1" makes the section Visible, while "12" or "" leaves it
            // Collapsed, because only the first character is tested.
            Rev2Visibility = Fw.StartsWith("2") ? Visibility.Visible : Visibility.Collapsed;

            Lqi = status.Lqi.GetFormattedValue();
            SyncChannel = status.SyncChannel.GetFormattedValue();

            BusErrAdd = status.ErrAdd.GetFormattedValue();
            BusErrCrc = status.ErrCrc.GetFormattedValue();
            BusErrByte = status.ByteErr.GetFormattedValue();
            BusErrTimeout = status.TimeoutErr.GetFormattedValue();
            BusMaxTreplay = status.MaxTreplay.GetFormattedValue();
            // Unlike the other bus values, this one is stored as a number, scaled down by ten. A
            // raw value of 25 becomes 2.5, and 7 becomes 0.7.
            BusTimeoutProtection = status.BusTimeoutProtection.CurrentValue / 10.0;

            // These five values are copied raw from CurrentValue rather than through
            // GetFormattedValue. Their unit text is supplied separately by the matching label
            // properties built in the constructor.
            Vint = status.Vint.CurrentValue;
            BusA = status.BusA.CurrentValue;
            BusV = status.BusV.CurrentValue;
            BusVh = status.BusVh.CurrentValue;
            BusVlow = status.BusVlow.CurrentValue;

            // Each FlagN takes bit N of the same flags value, from bit 0 (mask 1) up to bit 11
            // (mask 2048). For example, a value of 6 sets Flag1 and Flag2 and clears the rest, and
            // 4096 or higher bits are ignored. FlagN pairs with FlagTxtN and, where present,
            // TooltipFlagTxtN.
            Flag0 = (status.Flags.CurrentValue & 1) != 0;
            Flag1 = (status.Flags.CurrentValue & 2) != 0;
            Flag2 = (status.Flags.CurrentValue & 4) != 0;
            Flag3 = (status.Flags.CurrentValue & 8) != 0;
            Flag4 = (status.Flags.CurrentValue & 16) != 0;
            Flag5 = (status.Flags.CurrentValue & 32) != 0;
            Flag6 = (status.Flags.CurrentValue & 64) != 0;
            Flag7 = (status.Flags.CurrentValue & 128) != 0;
            Flag8 = (status.Flags.CurrentValue & 256) != 0;
            Flag9 = (status.Flags.CurrentValue & 512) != 0;
            Flag10 = (status.Flags.CurrentValue & 1024) != 0;
            Flag11 = (status.Flags.CurrentValue & 2048) != 0;
        }

        /// <summary>
        /// Backing fields for the bindable properties below. Each one is written only through its
        /// property, so that the change check and notification always run.
        /// </summary>
        private string        busLoadA;
        private string        busLoadSa;
        private string        busLoadFastInput;
        private string        busLoadFastOutput;
        private string        sa;
        private string        fw;
        private string        lqi;
        private string        syncChannel;
        private string        busErrAdd;
        private string        busErrCrc;
        private string        busErrByte;
        private string        busErrTimeout;
        private string        busMaxTreplay;
        private string        busA;
        private string        busV;
        private string        busVlow;
        private string        busVh;
        private string        vint;
        /// <summary>
        /// The only numeric live value. It holds the status value already divided by ten in
        /// OnUpdateLive.
        /// </summary>
        private double        busTimeoutProtection;
        private string        saTxt;
        private string        fwTxt;
        private string        lqiTxt;
        private string        syncChannelTxt;
        private string        busErrAddTxt;
        private string        busErrCrcTxt;
        private string        busErrByteTxt;
        private string        busErrTimeoutTxt;
        private string        busMaxTreplayTxt;
        private string        busATxt;
        private string        busVTxt;
        private string        busVlowTxt;
        private string        busVhTxt;
        private string        vintTxt;
        private string        busTimeoutProtectionTxt;
        private bool          flag0;
        private bool          flag1;
        private bool          flag2;
        private bool          flag3;
        private bool          flag4;
        private bool          flag5;
        private bool          flag6;
        private bool          flag7;
        private bool          flag8;
        private bool          flag9;
        private bool          flag10;
        private bool          flag11;
        /// <summary>
        /// Both sections start hidden. They become visible only after OnUpdateLive finds the
        /// firmware or part-number condition true.
        /// </summary>
        private Visibility    rev2Visibility=Visibility.Collapsed;
        private Visibility    wire3Visibility=Visibility.Collapsed;
        private string        tooltipFlagTxt6;
        private string        tooltipFlagTxt7;
        /// <summary>
        /// All string properties follow the same pattern: compare with the stored value, store,
        /// then notify using the property's own name. The name string must match the property name
        /// exactly, or bindings will not refresh.
        /// </summary>
        public string BusLoadA {
            get => busLoadA;
            set {
                // The comparison is ordinal, so it is case-sensitive and culture-independent. Two
                // nulls count as equal, so setting null over null sends no notification, while
                // null to "" does.
                if (string.Equals(busLoadA, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busLoadA = value;
                OnPropertyChanged("BusLoadA");
            }
        }

        public string BusLoadSa {
            get => busLoadSa;
            set {
                if (string.Equals(busLoadSa, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busLoadSa = value;
                OnPropertyChanged("BusLoadSa");
            }
        }

        public string BusLoadFastInput {
            get => busLoadFastInput;
            set {
                if (string.Equals(busLoadFastInput, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busLoadFastInput = value;
                OnPropertyChanged("BusLoadFastInput");
            }
        }

        public string BusLoadFastOutput {
            get => busLoadFastOutput;
            set {
                if (string.Equals(busLoadFastOutput, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busLoadFastOutput = value;
                OnPropertyChanged("BusLoadFastOutput");
            }
        }

        public string Sa {
            get => sa;
            set {
                if (string.Equals(sa, value, System.StringComparison.Ordinal)) {
                    return;
                }

                sa = value;
                OnPropertyChanged("Sa");
            }
        }

        public string Fw {
            get => fw;
            set {
                if (string.Equals(fw, value, System.StringComparison.Ordinal)) {
                    return;
                }

                fw = value;
                OnPropertyChanged("Fw");
            }
        }

        public string Lqi {
            get => lqi;
            set {
                if (string.Equals(lqi, value, System.StringComparison.Ordinal)) {
                    return;
                }

                lqi = value;
                OnPropertyChanged("Lqi");
            }
        }

        public string SyncChannel {
            get => syncChannel;
            set {
                if (string.Equals(syncChannel, value, System.StringComparison.Ordinal)) {
                    return;
                }

                syncChannel = value;
                OnPropertyChanged("SyncChannel");
            }
        }

        public string BusErrAdd {
            get => busErrAdd;
            set {
                if (string.Equals(busErrAdd, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busErrAdd = value;
                OnPropertyChanged("BusErrAdd");
            }
        }

        public string BusErrCrc {
            get => busErrCrc;
            set {
                if (string.Equals(busErrCrc, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busErrCrc = value;
                OnPropertyChanged("BusErrCrc");
            }
        }

        public string BusErrByte {
            get => busErrByte;
            set {
                if (string.Equals(busErrByte, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busErrByte = value;
                OnPropertyChanged("BusErrByte");
            }
        }

        public string BusErrTimeout {
            get => busErrTimeout;
            set {
                if (string.Equals(busErrTimeout, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busErrTimeout = value;
                OnPropertyChanged("BusErrTimeout");
            }
        }

        public string BusMaxTreplay {
            get => busMaxTreplay;
            set {
                if (string.Equals(busMaxTreplay, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busMaxTreplay = value;
                OnPropertyChanged("BusMaxTreplay");
            }
        }

        public string BusA {
            get => busA;
            set {
                if (string.Equals(busA, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busA = value;
                OnPropertyChanged("BusA");
            }
        }

        public string BusV {
            get => busV;
            set {
                if (string.Equals(busV, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busV = value;
                OnPropertyChanged("BusV");
            }
        }

        public string BusVlow {
            get => busVlow;
            set {
                if (string.Equals(busVlow, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busVlow = value;
                OnPropertyChanged("BusVlow");
            }
        }

        public string BusVh {
            get => busVh;
            set {
                if (string.Equals(busVh, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busVh = value;
                OnPropertyChanged("BusVh");
            }
        }

        public string Vint {
            get => vint;
            set {
                if (string.Equals(vint, value, System.StringComparison.Ordinal)) {
                    return;
                }

                vint = value;
                OnPropertyChanged("Vint");
            }
        }

        /// <summary>
        /// Uses the same change-only notification pattern as the string properties, but compares
        /// with double equality.
        /// </summary>
        public double BusTimeoutProtection {
            get => busTimeoutProtection;
            set {
                // Under IEEE rules NaN never equals itself. A NaN value therefore notifies on
                // every refresh, while any other repeated value is suppressed.
                if (busTimeoutProtection == value) {
                    return;
                }

                busTimeoutProtection = value;
                OnPropertyChanged("BusTimeoutProtection");
            }
        }

        public string SaTxt {
            get => saTxt;
            set {
                if (string.Equals(saTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                saTxt = value;
                OnPropertyChanged("SaTxt");
            }
        }

        public string FwTxt {
            get => fwTxt;
            set {
                if (string.Equals(fwTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                fwTxt = value;
                OnPropertyChanged("FwTxt");
            }
        }

        public string LqiTxt {
            get => lqiTxt;
            set {
                if (string.Equals(lqiTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                lqiTxt = value;
                OnPropertyChanged("LqiTxt");
            }
        }

        public string SyncChannelTxt {
            get => syncChannelTxt;
            set {
                if (string.Equals(syncChannelTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                syncChannelTxt = value;
                OnPropertyChanged("SyncChannelTxt");
            }
        }

        public string BusErrAddTxt {
            get => busErrAddTxt;
            set {
                if (string.Equals(busErrAddTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busErrAddTxt = value;
                OnPropertyChanged("BusErrAddTxt");
            }
        }

        public string BusErrCrcTxt {
            get => busErrCrcTxt;
            set {
                if (string.Equals(busErrCrcTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busErrCrcTxt = value;
                OnPropertyChanged("BusErrCrcTxt");
            }
        }

        public string BusErrByteTxt {
            get => busErrByteTxt;
            set {
                if (string.Equals(busErrByteTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busErrByteTxt = value;
                OnPropertyChanged("BusErrByteTxt");
            }
        }

        public string BusErrTimeoutTxt {
            get => busErrTimeoutTxt;
            set {
                if (string.Equals(busErrTimeoutTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busErrTimeoutTxt = value;
                OnPropertyChanged("BusErrTimeoutTxt");
            }
        }

        public string BusMaxTreplayTxt {
            get => busMaxTreplayTxt;
            set {
                if (string.Equals(busMaxTreplayTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busMaxTreplayTxt = value;
                OnPropertyChanged("BusMaxTreplayTxt");
            }
        }

        public string BusATxt {
            get => busATxt;
            set {
                if (string.Equals(busATxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busATxt = value;
                OnPropertyChanged("BusATxt");
            }
        }

        public string BusVTxt {
            get => busVTxt;
            set {
                if (string.Equals(busVTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busVTxt = value;
                OnPropertyChanged("BusVTxt");
            }
        }

        public string BusVlowTxt {
            get => busVlowTxt;
            set {
                if (string.Equals(busVlowTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busVlowTxt = value;
                OnPropertyChanged("BusVlowTxt");
            }
        }

        public string BusVhTxt {
            get => busVhTxt;
            set {
                if (string.Equals(busVhTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busVhTxt = value;
                OnPropertyChanged("BusVhTxt");
            }
        }

        public string VintTxt {
            get => vintTxt;
            set {
                if (string.Equals(vintTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                vintTxt = value;
                OnPropertyChanged("VintTxt");
            }
        }

        public string BusTimeoutProtectionTxt {
            get => busTimeoutProtectionTxt;
            set {
                if (string.Equals(busTimeoutProtectionTxt, value, System.StringComparison.Ordinal)) {
                    return;
                }

                busTimeoutProtectionTxt = value;
                OnPropertyChanged("BusTimeoutProtectionTxt");
            }
        }

        /// <summary>
        /// The flag properties notify only when the decoded bit flips. A flags value that keeps bit
        /// 0 set across refreshes raises Flag0 once.
        /// </summary>
        public bool Flag0 {
            get => flag0;
            set {
                if (flag0 == value) {
                    return;
                }

                flag0 = value;
                OnPropertyChanged("Flag0");
            }
        }

        public bool Flag1 {
            get => flag1;
            set {
                if (flag1 == value) {
                    return;
                }

                flag1 = value;
                OnPropertyChanged("Flag1");
            }
        }

        public bool Flag2 {
            get => flag2;
            set {
                if (flag2 == value) {
                    return;
                }

                flag2 = value;
                OnPropertyChanged("Flag2");
            }
        }

        public bool Flag3 {
            get => flag3;
            set {
                if (flag3 == value) {
                    return;
                }

                flag3 = value;
                OnPropertyChanged("Flag3");
            }
        }

        public bool Flag4 {
            get => flag4;
            set {
                if (flag4 == value) {
                    return;
                }

                flag4 = value;
                OnPropertyChanged("Flag4");
            }
        }

        public bool Flag5 {
            get => flag5;
            set {
                if (flag5 == value) {
                    return;
                }

                flag5 = value;
                OnPropertyChanged("Flag5");
            }
        }

        public bool Flag6 {
            get => flag6;
            set {
                if (flag6 == value) {
                    return;
                }

                flag6 = value;
                OnPropertyChanged("Flag6");
            }
        }

        public bool Flag7 {
            get => flag7;
            set {
                if (flag7 == value) {
                    return;
                }

                flag7 = value;
                OnPropertyChanged("Flag7");
            }
        }

        public bool Flag8 {
            get => flag8;
            set {
                if (flag8 == value) {
                    return;
                }

                flag8 = value;
                OnPropertyChanged("Flag8");
            }
        }

        public bool Flag9 {
            get => flag9;
            set {
                if (flag9 == value) {
                    return;
                }

                flag9 = value;
                OnPropertyChanged("Flag9");
            }
        }

        public bool Flag10 {
            get => flag10;
            set {
                if (flag10 == value) {
                    return;
                }

                flag10 = value;
                OnPropertyChanged("Flag10");
            }
        }

        public bool Flag11 {
            get => flag11;
            set {
                if (flag11 == value) {
                    return;
                }

                flag11 = value;
                OnPropertyChanged("Flag11");
            }
        }
        /// <summary>
        /// Driven only by the first character of Fw in OnUpdateLive. The setter lets the view hide
        /// or show the section without rebuilding the view model.
        /// </summary>
        public Visibility Rev2Visibility {
            get => rev2Visibility;
            set {
                if (rev2Visibility == value) {
                    return;
                }

                rev2Visibility = value;
                OnPropertyChanged("Rev2Visibility");
            }
        }

        /// <summary>
        /// Set on each refresh from the part-number test. For a given module the result does not
        /// change between refreshes, so after the first change later assignments raise nothing.
        /// </summary>
        public Visibility Wire3Visibility {
            get => wire3Visibility;
            set {
                if (wire3Visibility == value) {
                    return;
                }

                wire3Visibility = value;
                OnPropertyChanged("Wire3Visibility");
            }
        }
        /// <summary>
        /// The tooltip texts are read-only and evaluated on every get by converting the key to a
        /// string. They have no setter and raise no change notification, so a view only sees a new
        /// text when it reads the property again.
        /// </summary>
        public string TooltipSaTxt => (string)Keys.Module.Status.TooltipSaTxt;

        public string TooltipFwTxt => (string)Keys.Module.Status.TooltipFwTxt;

        public string TooltipLqiTxt => (string)Keys.Module.Status.TooltipLqiTxt;

        public string TooltipSyncChannelTxt => (string)Keys.Module.Status.TooltipSyncChannelTxt;

        public string TooltipBusErrAddTxt => (string)Keys.Module.Status.TooltipBusErrAddTxt;

        public string TooltipBusErrCrcTxt => (string)Keys.Module.Status.TooltipBusErrCrcTxt;

        public string TooltipBusErrByteTxt => (string)Keys.Module.Status.TooltipBusErrByteTxt;

        public string TooltipBusErrTimeoutTxt => (string)Keys.Module.Status.TooltipBusErrTimeoutTxt;

        public string TooltipBusMaxTreplayTxt => (string)Keys.Module.Status.TooltipBusMaxTreplayTxt;

        public string TooltipBusATxt => (string)Keys.Module.Status.TooltipBusATxt;

        public string TooltipBusVTxt => (string)Keys.Module.Status.TooltipBusVTxt;

        public string TooltipBusVlowTxt => (string)Keys.Module.Status.TooltipBusVlowTxt;

        public string TooltipBusVhTxt => (string)Keys.Module.Status.TooltipBusVhTxt;

        public string TooltipVintTxt => (string)Keys.Module.Status.TooltipVintTxt;

        public string TooltipBusTimeoutProtectionTxt => (string)Keys.Module.Status.TooltipBusTimeoutProtectionTxt;
        
        
        
        /// <summary>
        /// Captions for the twelve flag booleans, indexed to match them: FlagTxtN describes the bit
        /// tested for FlagN. Captions 0 to 3 come from the general status keys, and 4 to 11 come
        /// from the McgBitErr group.
        /// </summary>
        public string FlagTxt0 => (string)Keys.Module.Status.Programming;

        public string FlagTxt1 => (string)Keys.Module.Status.NotConnected;

        public string FlagTxt2 => (string)Keys.Module.Status.NotSinked;

        public string FlagTxt3 => (string)Keys.Module.Status.SomeModuleErr;

        public string FlagTxt4 => (string)Keys.Module.Status.McgBitErr.DupShort;

        public string FlagTxt5 => (string)Keys.Module.Status.McgBitErr.DupVolt;

        public string FlagTxt6 => (string)Keys.Module.Status.McgBitErr.DupOverloadErr;

        public string FlagTxt7 => (string)Keys.Module.Status.McgBitErr.DupOverloadWarning;

        public string FlagTxt8 => (string)Keys.Module.Status.McgBitErr.PulldownErrShort;

        public string FlagTxt9 => (string)Keys.Module.Status.McgBitErr.ModuleInverted;

        public string FlagTxt10 => (string)Keys.Module.Status.McgBitErr.PosToPowShort;

        public string FlagTxt11 => (string)Keys.Module.Status.McgBitErr.Hw;
        /// <summary>
        /// Holds either the 3w or the 2w overload-error text, assigned once in the constructor from
        /// the part number. It stays null if construction returned early.
        /// </summary>
        public string TooltipFlagTxt6 {
            get => tooltipFlagTxt6;
            set {
                if (string.Equals(tooltipFlagTxt6, value, System.StringComparison.Ordinal)) {
                    return;
                }

                tooltipFlagTxt6 = value;
                OnPropertyChanged("TooltipFlagTxt6");
            }
        }

        /// <summary>
        /// Source texts for TooltipFlagTxt6. They are exposed as properties so that the constructor
        /// can pick between them.
        /// </summary>
        public string DupOverloadErrTooltip3w =>(string) Keys.Module.Status.McgBitErr.DupOverloadErrTooltip3w;

        public string DupOverloadErrTooltip2w =>(string) Keys.Module.Status.McgBitErr.DupOverloadErrTooltip2w;
        /// <summary>
        /// Holds the overload-warning tooltip selected by part number in the constructor. Like
        /// TooltipFlagTxt6, it notifies only when the chosen text differs from the stored one.
        /// </summary>
        public string TooltipFlagTxt7 {
            get => tooltipFlagTxt7;
            set {
                if (string.Equals(tooltipFlagTxt7, value, System.StringComparison.Ordinal)) {
                    return;
                }

                tooltipFlagTxt7 = value;
                OnPropertyChanged("TooltipFlagTxt7");
            }
        }

        /// <summary>
        /// Source texts for TooltipFlagTxt7, chosen between with the same part-number test as the
        /// error tooltip.
        /// </summary>
        public string DupOverloadWarningTooltip3w =>(string) Keys.Module.Status.McgBitErr.DupOverloadWarningTooltip3w;

        public string DupOverloadWarningTooltip2w =>(string) Keys.Module.Status.McgBitErr.DupOverloadWarningTooltip2w;
        /// <summary>
        /// The remaining flag tooltips do not depend on the part number, so they are fixed,
        /// read-only conversions of their keys.
        /// </summary>
        public string TooltipFlagTxt5 => (string)Keys.Module.Status.McgBitErr.DupVoltTooltip;

        public string TooltipFlagTxt4 => (string)Keys.Module.Status.McgBitErr.DupShortTooltip;

        public string TooltipFlagTxt8 => (string)Keys.Module.Status.McgBitErr.PulldownErrTooltip;

        public string TooltipFlagTxt9 => (string)Keys.Module.Status.McgBitErr.ModuleInvertedTooltip;

        public string TooltipFlagTxt10 => (string)Keys.Module.Status.McgBitErr.PosToPowShortTooltip;

        public string TooltipFlagTxt11 => (string)Keys.Module.Status.McgBitErr.HwTooltip;
    }
}
