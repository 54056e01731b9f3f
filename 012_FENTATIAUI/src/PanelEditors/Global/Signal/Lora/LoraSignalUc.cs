/*
 * Sets up the editor panel for a LoraSignal option. The control hands out its DataContext as a
 * LoraViewModel. That view model keeps a cached LoraSignal reference, the display text of the
 * option's VarKey and an editable VarKey string. OnLoad fills the cache and the text, and OnUndo
 * then copies the option's stored VarKey value into the view model.
 */
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Lora;
using FENTATIA.Model.Common;
using System;


using System.Windows.Controls;


namespace FENTATIA.UI.PanelEditors.Global.Signal.Lora
{
    /// <summary>
    /// Interaktionslogik für LoraUc.xaml
    /// </summary>
    public partial class LoraUc : UserControl,IGlobalEditorPanel
    {
        public LoraUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null when DataContext is unset or is not a LoraViewModel, so an `is` test on the
        /// result fails.
        /// </summary>
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private LoraViewModel ViewModel
        {
            get { return DataContext as LoraViewModel; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class LoraViewModel : GlobalPanelBaseSignalViewModel
    {
        private LoraSignal _opt;

        private string _varKey;
        private string _varKeyTxt;

        protected override void OnLoad()
        {
            // If Option is not a LoraSignal, _opt stays null and VarKeyTxt keeps its old value.
            // OnUndo then returns without touching VarKey.
            _opt = Option as LoraSignal;

            if (_opt == null)
                return;

            VarKeyTxt = _opt.VarKey.LocalizationKey.Localize();

        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            VarKey = _opt.VarKey.Value;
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

        public string VarKey
        {
            get { return _varKey; }
            set
            {
                // The static string.Equals compares ordinally and accepts null on either side.
                // Assigning the same text, or null twice, raises no PropertyChanged.
                if (string.Equals(_varKey, value))
                    return;
                _varKey = value;
                OnPropertyChanged(nameof(VarKey));
            }
        }
        public string VarKeyTxt
        {
            get { return _varKeyTxt; }
            set
            {
                if (string.Equals(_varKeyTxt, value))
                    return;
                _varKeyTxt = value;
                OnPropertyChanged(nameof(VarKeyTxt));
            }
        }
    
    }
}
