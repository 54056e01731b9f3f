/*
 * Edits a PirBlue option's brightness and blue LED mode as integer codes picked from fixed lists:
 * two brightness levels and four LED modes, 0 through 3. OnLoad stores the option, OnUndo and
 * OnDefault copy its current or default values into Brightness and LedBlue, OnCopyFrom copies them
 * from another PirBlue panel, and OnSave writes them back to the option.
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
    /// UcPirBlue.xaml 的交互逻辑
    /// </summary>
    public partial class UcPirBlue : UserControl, IGlobalEditorPanel
    {
        public UcPirBlue()
        {
            InitializeComponent();
        }        
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }
        /// <summary>
        /// As cast: null unless DataContext is a UcPirBlueViewModel.
        /// </summary>
        private UcPirBlueViewModel ViewModel { get { return DataContext as UcPirBlueViewModel; } }
        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class UcPirBlueViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Stays null if Option is not a PirBlue, which turns OnUndo, OnDefault and OnSave into
        /// no-ops.
        /// </summary>
        private PirBlue _opt;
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

        private int _ledBlue;
        public int LedBlue
        {
            get { return _ledBlue; }
            set
            {
                // Unchanged values raise no notification; the setter does not restrict LedBlue to
                // the keys 0 to 3 of LedBlueList.
                if (_ledBlue == value)
                    return;
                _ledBlue = value;
                OnPropertyChanged("LedBlue");
            }
        }

        public UcPirBlueViewModel()
        {
            BrightnessList = new Dictionary<int, string>();
            BrightnessList.Add(0, Keys.PanelComboBox.LowF);
            BrightnessList.Add(1, Keys.PanelComboBox.HighF);

            // Keys are the codes stored in LedBlue: 0 Off_F, 1 Presence, 2 Movement, 3 Alarm.
            LedBlueList = new Dictionary<int, string>();
            LedBlueList.Add(0, Keys.PanelComboBox.Off_F);
            LedBlueList.Add(1, Keys.PanelComboBox.Presence);
            LedBlueList.Add(2, Keys.PanelComboBox.Movement);
            LedBlueList.Add(3, Keys.PanelComboBox.Alarm);
        }
        protected override void OnLoad()
        {
            _opt = Option as PirBlue;
        }
        protected override void OnUndo()
        {
            // Without a loaded option there is nothing to revert to, so the edited codes stay as
            // they are.
            if (_opt == null)
                return;
            Brightness = _opt.Brightness.Value;
            LedBlue = _opt.LedBlue.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            Brightness = _opt.Brightness.Default;
            LedBlue = _opt.LedBlue.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Only a view model of the same type is copied; any other panel is ignored. gp itself
            // must not be null.
            var t = gp.GetViewModel() as UcPirBlueViewModel;
            if (t == null)
                return;
            Brightness = t.Brightness;
            LedBlue = t.LedBlue;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;
            // For example, a LedBlue of 2 (the Movement entry) is written as 2 to
            // _opt.LedBlue.Value.
            _opt.Brightness.Value = Brightness;			
            _opt.LedBlue.Value = LedBlue;
        }
    }
}
