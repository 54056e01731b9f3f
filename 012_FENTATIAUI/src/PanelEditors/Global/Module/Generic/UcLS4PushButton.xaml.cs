/*
 * Edits an Ls4PushButton option's brightness and LED colour as integer codes chosen from two fixed
 * lists. OnLoad captures the option, OnUndo and OnDefault fill Brightness and LedColor from its
 * current or default values, OnCopyFrom takes them from a panel of the same kind, and OnSave
 * writes them back. The control only exposes the view model in its DataContext.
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
    /// UcLS4PushButton.xaml 的交互逻辑
    /// </summary>
    public partial class UcLS4PushButton : UserControl, IGlobalEditorPanel
    {
        public UcLS4PushButton()
        {
            InitializeComponent();
        }        
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }
        /// <summary>
        /// Null when DataContext holds another type; GetViewModel then returns null.
        /// </summary>
        private UcLS4PushButtonViewModel ViewModel { get { return DataContext as UcLS4PushButtonViewModel; } }
        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class UcLS4PushButtonViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Set only by OnLoad; while null, undo, default and save do nothing.
        /// </summary>
        private Ls4PushButton _opt;
        private IDictionary<int, string> _brightnessList;
        public IDictionary<int, string> BrightnessList
        {
            get { return _brightnessList; }
            set
            {
                // Skips the change notification when the same list instance is assigned again.
                if (Equals(_brightnessList, value))
                    return;
                _brightnessList = value;
                OnPropertyChanged("BrightnessList");
            }
        }

        private IDictionary<int, string> _ledColorList;
        public IDictionary<int, string> LedColorList
        {
            get { return _ledColorList; }
            set
            {
                if (Equals(_ledColorList, value))
                    return;
                _ledColorList = value;
                OnPropertyChanged("LedColorList");
            }
        }

        private int _brightness;
        public int Brightness
        {
            get { return _brightness; }
            set
            {
                // Any int is accepted, not only the keys 0 and 1 of BrightnessList; an unchanged
                // value raises no notification.
                if (_brightness == value)
                    return;
                _brightness = value;
                OnPropertyChanged("Brightness");
            }
        }

        private int _ledColor;
        public int LedColor
        {
            get { return _ledColor; }
            set
            {
                if (_ledColor == value)
                    return;
                _ledColor = value;
                OnPropertyChanged("LedColor");
            }
        }

        public UcLS4PushButtonViewModel()
        {
            BrightnessList = new Dictionary<int, string>();
            // Entries added after the setter ran raise no further notification, so the lists are
            // complete before any binding reads them.
            BrightnessList.Add(0, Keys.PanelComboBox.LowF);
            BrightnessList.Add(1, Keys.PanelComboBox.HighF);

            LedColorList = new Dictionary<int, string>();
            LedColorList.Add(0, Keys.PanelComboBox.White);
            LedColorList.Add(1, Keys.PanelComboBox.Blue);
        }
        protected override void OnLoad()
        {
            _opt = Option as Ls4PushButton;
        }
        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            Brightness = _opt.Brightness.Value;
            LedColor = _opt.LedColor.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            Brightness = _opt.Brightness.Default;
            LedColor = _opt.LedColor.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // gp must not be null; a panel of another type yields null here and the copy is
            // skipped.
            var t = gp.GetViewModel() as UcLS4PushButtonViewModel;
            if (t == null)
                return;
            // Only the view model changes; the option keeps its old values until OnSave runs.
            Brightness = t.Brightness;
            LedColor = t.LedColor;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;
            // For example, a Brightness of 1 (the HighF entry) is stored as 1 in
            // _opt.Brightness.Value.
            _opt.Brightness.Value = Brightness;			
            _opt.LedColor.Value = LedColor;
        }
    }
}
