/*
 * Edits a PirRed option's brightness and red LED mode, each held as an integer code taken from a
 * fixed list of choices. The view model reads the option in OnLoad, loads the codes from its
 * stored values in OnUndo or its defaults in OnDefault, can take them from another PirRed panel in
 * OnCopyFrom, and stores them in OnSave. OnLoad has to run first, because every step except
 * copying relies on the option it captures.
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
    /// UcPirRed.xaml 的交互逻辑
    /// </summary>
    public partial class UcPirRed : UserControl, IGlobalEditorPanel
    {
        public UcPirRed()
        {
            InitializeComponent();
        }        
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }
        /// <summary>
        /// Returns null when DataContext is not a UcPirRedViewModel.
        /// </summary>
        private UcPirRedViewModel ViewModel { get { return DataContext as UcPirRedViewModel; } }
        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class UcPirRedViewModel : GlobalPanelBaseSinViewModel
    {
        private PirRed _opt;
        private IDictionary<int, string> _brightnessList;
        public IDictionary<int, string> BrightnessList
        {
            get { return _brightnessList; }
            set
            {
                // Assigning the same list object again raises no notification.
                if (Equals(_brightnessList, value))
                    return;
                _brightnessList = value;
                OnPropertyChanged("BrightnessList");
            }
        }

        private IDictionary<int, string> _ledRedList;
        public IDictionary<int, string> LedRedList
        {
            get { return _ledRedList; }
            set
            {
                if (Equals(_ledRedList, value))
                    return;
                _ledRedList = value;
                OnPropertyChanged("LedRedList");
            }
        }

        private int _brightness;
        public int Brightness
        {
            get { return _brightness; }
            set
            {
                // Equal value: no notification. Brightness 0 and 1 match the LowF and HighF
                // entries.
                if (_brightness == value)
                    return;
                _brightness = value;
                OnPropertyChanged("Brightness");
            }
        }

        private int _ledRed;
        public int LedRed
        {
            get { return _ledRed; }
            set
            {
                if (_ledRed == value)
                    return;
                _ledRed = value;
                OnPropertyChanged("LedRed");
            }
        }

        public UcPirRedViewModel()
        {
            BrightnessList = new Dictionary<int, string>();
            BrightnessList.Add(0, Keys.PanelComboBox.LowF);
            BrightnessList.Add(1, Keys.PanelComboBox.HighF);

            LedRedList = new Dictionary<int, string>();
            // Codes 0 to 3 for LedRed, the same choices as the blue-LED panel's list.
            LedRedList.Add(0, Keys.PanelComboBox.Off_F);
            LedRedList.Add(1, Keys.PanelComboBox.Presence);
            LedRedList.Add(2, Keys.PanelComboBox.Movement);
            LedRedList.Add(3, Keys.PanelComboBox.Alarm);
        }
        protected override void OnLoad()
        {
            _opt = Option as PirRed;
        }
        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            Brightness = _opt.Brightness.Value;
            LedRed = _opt.LedRed.Value;
        }

        protected override void OnDefault()
        {
            // Resets both codes to the option's defaults without saving them.
            if (_opt == null)
                return;
            Brightness = _opt.Brightness.Default;
            LedRed = _opt.LedRed.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // A panel whose view model is not UcPirRedViewModel is ignored, leaving Brightness and
            // LedRed unchanged.
            var t = gp.GetViewModel() as UcPirRedViewModel;
            if (t == null)
                return;
            // The copy stays in this view model until OnSave writes it to the option.
            Brightness = t.Brightness;
            LedRed = t.LedRed;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;
            // Writes only Value; the Default values read by OnDefault are not changed.
            _opt.Brightness.Value = Brightness;			
            _opt.LedRed.Value = LedRed;
        }
    }
}
