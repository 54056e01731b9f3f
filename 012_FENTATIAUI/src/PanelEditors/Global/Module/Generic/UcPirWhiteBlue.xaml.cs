/*
 * Edits a PirWhiteBlue option with three integer codes: brightness, white LED mode and blue LED
 * mode, each chosen from its own fixed list. OnLoad captures the option, which OnUndo and
 * OnDefault read to refill all three codes from stored or default values and OnSave writes back
 * to. OnCopyFrom copies the three codes from another PirWhiteBlue panel without touching the
 * option. The control exposes the view model found in its DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Modules.Common;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.Generic
{
    /// <summary>
    /// UcPirWhiteBlue.xaml 的交互逻辑
    /// </summary>
    public partial class UcPirWhiteBlue : UserControl, IGlobalEditorPanel
    {
        public UcPirWhiteBlue()
        {
            InitializeComponent();
        }        
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }
        /// <summary>
        /// Null whenever DataContext is not a UcPirWhiteBlueViewModel, and GetViewModel passes that
        /// null on.
        /// </summary>
        private UcPirWhiteBlueViewModel ViewModel { get { return DataContext as UcPirWhiteBlueViewModel; } }
        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class UcPirWhiteBlueViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Captured in OnLoad; a null here makes undo, default and save return without effect.
        /// </summary>
        private PirWhiteBlue _opt;
        private IDictionary<int, string> _brightnessList;
        public IDictionary<int, string> BrightnessList
        {
            get { return _brightnessList; }
            set
            {
                if (Equals(_brightnessList, value))
                    return;
                _brightnessList = value;
                OnPropertyChanged("BrightnessList");
            }
        }

        private IDictionary<int, string> _ledWhiteList;
        public IDictionary<int, string> LedWhiteList
        {
            get { return _ledWhiteList; }
            set
            {
                // Reassigning the same list object is ignored; adding entries to it later raises
                // no notification.
                if (Equals(_ledWhiteList, value))
                    return;
                _ledWhiteList = value;
                OnPropertyChanged("LedWhiteList");
            }
        }

        private IDictionary<int, string> _ledBlueList;
        public IDictionary<int, string> LedBlueList
        {
            get { return _ledBlueList; }
            set
            {
                if (Equals(_ledBlueList, value))
                    return;
                _ledBlueList = value;
                OnPropertyChanged("LedBlueList");
            }
        }

        private int _brightness;
        public int Brightness
        {
            get { return _brightness; }
            set
            {
                if (_brightness == value)
                    return;
                _brightness = value;
                OnPropertyChanged("Brightness");
            }
        }

        private int _ledWhite;
        public int LedWhite
        {
            get { return _ledWhite; }
            set
            {
                // The setter accepts any int, not only the keys 0 to 3 of LedWhiteList, and stays
                // silent when the value is unchanged.
                if (_ledWhite == value)
                    return;
                _ledWhite = value;
                OnPropertyChanged("LedWhite");
            }
        }

        private int _ledBlue;
        public int LedBlue
        {
            get { return _ledBlue; }
            set
            {
                if (_ledBlue == value)
                    return;
                _ledBlue = value;
                OnPropertyChanged("LedBlue");
            }
        }

        public UcPirWhiteBlueViewModel()
        {
            BrightnessList = new Dictionary<int, string>();
            BrightnessList.Add(0, Keys.PanelComboBox.LowF);
            BrightnessList.Add(1, Keys.PanelComboBox.HighF);

            // The white LED list differs from the blue one only in code 3, which is GuideLight
            // here and Alarm in LedBlueList.
            LedWhiteList = new Dictionary<int, string>();
            LedWhiteList.Add(0, Keys.PanelComboBox.Off_F);
            LedWhiteList.Add(1, Keys.PanelComboBox.Presence);
            LedWhiteList.Add(2, Keys.PanelComboBox.Movement);
            LedWhiteList.Add(3, Keys.PanelComboBox.GuideLight);

            LedBlueList = new Dictionary<int, string>();
            LedBlueList.Add(0, Keys.PanelComboBox.Off_F);
            LedBlueList.Add(1, Keys.PanelComboBox.Presence);
            LedBlueList.Add(2, Keys.PanelComboBox.Movement);
            LedBlueList.Add(3, Keys.PanelComboBox.Alarm);
        }
        protected override void OnLoad()
        {
            _opt = Option as PirWhiteBlue;
        }
        protected override void OnUndo()
        {
            // The guard leaves the three codes unchanged when no PirWhiteBlue option was loaded.
            if (_opt == null)
                return;
            // Each assignment raises its own notification only if that code differs, so reverting
            // one changed code notifies once.
            Brightness = _opt.Brightness.Value;
            LedWhite = _opt.LedWhite.Value;
            LedBlue = _opt.LedBlue.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            Brightness = _opt.Brightness.Default;
            LedWhite = _opt.LedWhite.Default;
            LedBlue = _opt.LedBlue.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Any other panel type yields null and nothing is copied; a null gp would throw before
            // the check.
            var t = gp.GetViewModel() as UcPirWhiteBlueViewModel;
            if (t == null)
                return;
            Brightness = t.Brightness;
            LedWhite = t.LedWhite;
            LedBlue = t.LedBlue;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;
            // Example: Brightness 1, LedWhite 3 and LedBlue 0 are stored as the HighF, GuideLight
            // and Off_F codes in the option's Value fields.
            _opt.Brightness.Value = Brightness;			
            _opt.LedWhite.Value = LedWhite;			
            _opt.LedBlue.Value = LedBlue;
        }
    }
}
