/*
 * Edits a PIR / blue-LED option as a WPF IEditor control. Bind accepts only an
 * OptionPirBLueLedModule and logs a warning for anything else. BindOption stores the option, then
 * sets which intensity and alarm controls are visible from the option's flags, and only then makes
 * it the DataContext for the XAML bindings. All labels and tooltips are localized once, in the
 * constructor. Unbind drops the option, resets DataContext and clears the control's own bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for PirModule.xaml
    /// </summary>
    public partial class PirModule : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Null until Bind succeeds and again after Unbind. UpdateVisibilityForRevision reads it
        /// without a null check.
        /// </summary>
        private Model.Options.OptionPirBLueLedModule _currentOption;
        public PirModule()
        {
            InitializeComponent();
            LocalizeComponent();
        }
        #region IEditor Members

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            // Only bindings set on this control's own properties are removed; child-element
            // bindings go inactive because DataContext is now null.
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is Model.Options.OptionPirBLueLedModule option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// The field must be assigned before UpdateVisibilityForRevision runs, because that method
        /// reads the flags from _currentOption. A null argument would fail there, since the flags
        /// are dereferenced directly.
        /// </summary>
        public void BindOption(Model.Options.OptionPirBLueLedModule optionDimModule)
        {
            _currentOption = optionDimModule;
            UpdateVisibilityForRevision();
            DataContext = optionDimModule;
        }
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Runs once from the constructor, so captions reflect the language active at construction
        /// and are not refreshed on later binds.
        /// </summary>
        private void LocalizeComponent()
        {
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
            tbPresenceA.ToolTip = UILabels.AModePresence.Localize();
            tbPresenceB.ToolTip = UILabels.BModePresence.Localize();
            tbMovementA.ToolTip = UILabels.AModeMovment.Localize();
            tbMovementB.ToolTip = UILabels.BModeMovment.Localize();
            tbAlarmA.ToolTip = UILabels.AModeAlarm.Localize();
            tbAlarmB.ToolTip = UILabels.BModeAlarm.Localize();
            lblAlarmWindow.Content = UILabels.TimeWindowAlarm.Localize();
            lblAlarmThreshold.Content = UILabels.SensitivityAlarm.Localize();
            lblpirPulsesAlarm.Content = UILabels.PulsesNumberIAlarm.Localize();
            labelMovementOpt.Content = UILabels.MovementOptions.Localize();
            labelPresenceOpt.Content = UILabels.PresenceOptions.Localize();
            labelAlarmOpt.Content = UILabels.AlarmOptions.Localize();
            labelLedOpt.Content = UILabels.LedOptions.Localize();
            tbblueLedAlarm.ToolTip = UILabels.BlueLedAlarm.Localize();
            lblLedIntensity.Content = UILabels.LedIntensity.Localize();
            tbLowIntensity.ToolTip = UILabels.LowIntensity.Localize();
            tbHighIntensity.ToolTip = UILabels.HighIntensity.Localize();
            tbAutoIntensity.ToolTip = UILabels.AutoIntensity.Localize();
        }

        /// <summary>
        /// Shows or collapses controls per bind, so the same control can be reused for options that
        /// support different features. The intensity header follows IsHighIntensityEnabled, not a
        /// flag of its own. For example, with auto enabled and high disabled, the auto button is
        /// visible while the "LED intensity" label is collapsed.
        /// </summary>
        private void UpdateVisibilityForRevision()
        {
            tbAutoIntensity.Visibility = _currentOption.IsAutoIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            tbHighIntensity.Visibility = _currentOption.IsHighIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            tbLowIntensity.Visibility = _currentOption.IsLowIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            lblLedIntensity.Visibility = _currentOption.IsHighIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            grbBoxAlarm.Visibility = _currentOption.IsAlarmOptionEnabled ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion
        /// <summary>
        /// No extra UI support is requested from the host.
        /// </summary>
        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
            // no actions
        }
    }
}
