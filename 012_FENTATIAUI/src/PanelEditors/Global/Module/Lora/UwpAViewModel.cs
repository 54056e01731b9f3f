/*
 * Shows the settings of a UwpA option as text. Each setting has two bindable strings: a value and
 * a localized caption. OnLoad caches the option and fills every caption from the localization key
 * of the matching option property. OnUndo then copies the stored values into the value strings and
 * converts non-string values to text.
 */
using DevExpress.Mvvm;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA;

namespace FENTATIA.UI.PanelEditors.Global.Module.Lora
{
    public class UwpaViewModel : GlobalPanelBaseViewModel
    {
        /// <summary>
        /// OnLoad sets this, and OnUndo returns early while it is null.
        /// </summary>
        private UwpA _opt;
        /// <summary>
        /// The fields come in pairs: the plain field holds the displayed value, and the field
        /// ending in Txt holds its caption.
        /// </summary>
        private string _name;
        private string _nameTxt;
        private string _devEui;
        private string _devEuiTxt;
        private string _appEui;
        private string _appEuiTxt;
        private string _devAddr;
        private string _devAddrTxt;
        private string _context;
        private string _contextTxt;
        private string _dataRate;
        private string _dataRateTxt;
        private string _region;
        private string _regionTxt;
        private string _joinType;
        private string _joinTypeTxt;
        private string _timeInterval;
        private string _timeIntervalTxt;


        /// <summary>
        /// Only the captions are set here. The value fields stay null until OnUndo runs.
        /// </summary>
        protected override void OnLoad()
        {
            _opt = Option as UwpA;

            // Übersetzungen laden
            NameTxt = _opt.UcsName.LocalizationKey.Localize(null);
            // Each setting follows the same pattern. Adding one therefore needs a field pair, a
            // property pair, a caption line here and a value line in OnUndo.
            DevEuiTxt = _opt.DevEui.LocalizationKey.Localize(null);
            AppEuiTxt = _opt.AppEui.LocalizationKey.Localize(null);
            DevAddrTxt = _opt.DevAddr.LocalizationKey.Localize(null);
            ContextTxt = _opt.Context.LocalizationKey.Localize(null);
            DataRateTxt = _opt.DataRate.LocalizationKey.Localize(null);
            RegionTxt = _opt.Region.LocalizationKey.Localize(null);
            JoinTypeTxt = _opt.JoinType.LocalizationKey.Localize(null);
            TimeIntervalTxt = _opt.TimeInterval.LocalizationKey.Localize(null);

           
        }

        protected override void OnUndo()
        {
            if (_opt == null) return;

            // Name and the two EUI values are copied unchanged. DevAddr, Context, DataRate and
            // TimeInterval are turned into text with ToString.
            Name = _opt.UcsName.Value;
            DevEui = _opt.DevEui.Value;
            AppEui = _opt.AppEui.Value;
            DevAddr = _opt.DevAddr.Value.ToString();
            Context = _opt.Context.Value.ToString();
            DataRate = _opt.DataRate.Value.ToString();
            // Region and JoinType take their display text from the option.
            Region = _opt.GetRegiontext();
            JoinType = _opt.GetJonTypeText();
            TimeInterval = _opt.TimeInterval.Value.ToString();
        }

        protected override void OnDefault()
        {
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
        }

        protected override void OnSave()
        {

        }

        #region Properties

        /// <summary>
        /// Each setter calls the base SetClassField with nameof its own property, so the notified
        /// name stays equal to the name bindings use.
        /// </summary>
        public string Name { get => _name; set => SetClassField(ref _name, value, nameof(Name)); }
        public string NameTxt { get => _nameTxt; set => SetClassField(ref _nameTxt, value, nameof(NameTxt)); }
        public string DevEui { get => _devEui; set => SetClassField(ref _devEui, value, nameof(DevEui)); }
        public string DevEuiTxt { get => _devEuiTxt; set => SetClassField(ref _devEuiTxt, value, nameof(DevEuiTxt)); }
        public string AppEui { get => _appEui; set => SetClassField(ref _appEui, value, nameof(AppEui)); }
        public string AppEuiTxt { get => _appEuiTxt; set => SetClassField(ref _appEuiTxt, value, nameof(AppEuiTxt)); }
        public string DevAddr { get => _devAddr; set => SetClassField(ref _devAddr, value, nameof(DevAddr)); }
        public string DevAddrTxt { get => _devAddrTxt; set => SetClassField(ref _devAddrTxt, value, nameof(DevAddrTxt)); }
        public string Context { get => _context; set => SetClassField(ref _context, value, nameof(Context)); }
        public string ContextTxt { get => _contextTxt; set => SetClassField(ref _contextTxt, value, nameof(ContextTxt)); }
        public string DataRate { get => _dataRate; set => SetClassField(ref _dataRate, value, nameof(DataRate)); }
        public string DataRateTxt { get => _dataRateTxt; set => SetClassField(ref _dataRateTxt, value, nameof(DataRateTxt)); }
        public string Region { get => _region; set => SetClassField(ref _region, value, nameof(Region)); }
        public string RegionTxt { get => _regionTxt; set => SetClassField(ref _regionTxt, value, nameof(RegionTxt)); }
        public string JoinType { get => _joinType; set => SetClassField(ref _joinType, value, nameof(JoinType)); }
        public string JoinTypeTxt { get => _joinTypeTxt; set => SetClassField(ref _joinTypeTxt, value, nameof(JoinTypeTxt)); }
        public string TimeInterval { get => _timeInterval; set => SetClassField(ref _timeInterval, value, nameof(TimeInterval)); }
        public string TimeIntervalTxt { get => _timeIntervalTxt; set => SetClassField(ref _timeIntervalTxt, value, nameof(TimeIntervalTxt)); }

        #endregion

    }
}
