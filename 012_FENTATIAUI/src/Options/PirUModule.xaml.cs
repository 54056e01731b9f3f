/*
 * Hosts the WPF editor panel for an option object with presence, movement and alarm detection
 * settings and blue and white LED choices. The constructor localizes every label and tooltip. Bind
 * narrows the editable to OptionPirUModule and passes it to BindOption. BindOption stores it,
 * shows or hides controls by the option's part number and capability flags, and then sets it as
 * DataContext. Unbind clears the option and DataContext again.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.UI.Options
{
    public partial class PirUModule : UserControl, IEditor
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private OptionPirUModule _currentOption;

        public PirUModule()
        {
            // LocalizeComponent writes to named controls that only exist once InitializeComponent
            // has run.
            InitializeComponent();
            LocalizeComponent();
        }

        /// <summary>
        /// Null until Bind succeeds and after Unbind.
        /// </summary>
        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // The as cast yields null for a null argument or any other type, so either case only
            // logs a warning below.
            var option = objToEdit as OptionPirUModule;

            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                // The option bound before, with the visibility it set, stays in place.
                logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionPirUModule optionDimModule)
        {
            // Stored first because both the part-number test below and UpdateVisibilityForRevision
            // read _currentOption; a null argument passed straight to this method throws at that
            // test.
            _currentOption = optionDimModule;
           
            // Exact, case-sensitive match against either of two part numbers; any other value,
            // including null, shows the guide-light toggle.
            if (_currentOption.PartNumberOfThisModule == "SHA4XP90L" || _currentOption.PartNumberOfThisModule == "SHE5XP90L")
            {
                // Hidden rather than Collapsed, so the toggle keeps its layout space while
                // invisible.
                tbwhiteLedGuideLight.Visibility = Visibility.Hidden;
            }
            else
            {
                tbwhiteLedGuideLight.Visibility = Visibility.Visible;
            }
            // Both branches set the visibility on every bind, so a panel reused for another option
            // never keeps the previous option's state.
            DataContext = optionDimModule;
            // Runs after DataContext is set and reads only _currentOption's flags.
            UpdateVisibilityForRevision();
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            // Only texts are set here; which controls are visible is decided per bound option in
            // BindOption.
            lblpirPulses.Content = UILabels.PulsesNumberIPresence.Localize();
            lblPresenceWindow.Content = UILabels.TimeWindowPresence.Localize();
            lblPresenceThreshold.Content = UILabels.SensitivityPresence.Localize();
            lblblueLedOtions.Content = UILabels.BlueLed.Localize();
            lblpirPulses1.Content = UILabels.PulsesNumberIMovment.Localize();
            lblPresenceWindow1.Content = UILabels.TimeWindowMovment.Localize();
            lblPresenceThreshold1.Content = UILabels.SensitivityMovment.Localize();
            
            tbblueLedNone.ToolTip = UILabels.BlueLedOff.Localize();
            tbblueLedMovment.ToolTip = UILabels.BlueLedMovment.Localize();
            tbblueLedPresence.ToolTip = UILabels.BlueLedPresence.Localize();
            tbblueLedAlarm.ToolTip = UILabels.BlueLedAlarm.Localize();
            tbPresenceA.ToolTip = UILabels.AModePresence.Localize();
            tbPresenceB.ToolTip = UILabels.BModePresence.Localize();
            tbMovementA.ToolTip = UILabels.AModeMovment.Localize();
            tbMovementB.ToolTip = UILabels.BModeMovment.Localize();
            lblWhiteLedOtions.Content = UILabels.WhiteLed.Localize();
            tbwhiteLedNone.ToolTip = UILabels.WhiteLedOff.Localize();
            tbwhiteLedGuideLight.ToolTip = UILabels.WhiteLedGuideLight.Localize();
            tbwhiteLedPresence.ToolTip = UILabels.WhiteLedPresence.Localize();
            tbwhiteLedMovment.ToolTip = UILabels.WhiteLedMovment.Localize();
            tbAlarmA.ToolTip = UILabels.AModeAlarm.Localize();
            tbAlarmB.ToolTip = UILabels.BModeAlarm.Localize();
            lblAlarmWindow.Content = UILabels.TimeWindowAlarm.Localize();
            lblAlarmThreshold.Content = UILabels.SensitivityAlarm.Localize();
            lblpirPulsesAlarm.Content = UILabels.PulsesNumberIAlarm.Localize();

            lblLedIntensity.Content = UILabels.LedIntensity.Localize();
            tbLowIntensity.ToolTip = UILabels.LowIntensity.Localize();
            tbHighIntensity.ToolTip = UILabels.HighIntensity.Localize();
            tbAutoIntensity.ToolTip = UILabels.AutoIntensity.Localize();
            labelMovementOpt.Content = UILabels.MovementOptions.Localize();
            labelPresenceOpt.Content = UILabels.PresenceOptions.Localize();
            labelAlarmOpt.Content = UILabels.AlarmOptions.Localize();
            labelLedOpt.Content = UILabels.LedOptions.Localize();

        }

        private void UpdateVisibilityForRevision()
        {
            // Each control follows one capability flag of the bound option. Collapsed removes it
            // from layout entirely, unlike the Hidden used for the guide-light toggle. In the code
            // shown, this method is called only from BindOption, so the flags are read once per
            // bind.
            tbAutoIntensity.Visibility = _currentOption.IsAutoIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            tbHighIntensity.Visibility = _currentOption.IsHighIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            tbLowIntensity.Visibility = _currentOption.IsLowIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            lblLedIntensity.Visibility = _currentOption.IsHighIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            // The whole alarm group box is collapsed when the option has alarm options disabled.
            grbBoxAlarm.Visibility = _currentOption.IsAlarmOptionEnabled ? Visibility.Visible : Visibility.Collapsed;

        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
            
        }
    }
}
