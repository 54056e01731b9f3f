/*
 * A WPF control that edits an OptionSignalPushConsumedMode through radio buttons. They fall into a
 * work-mode group (event on/off, toggle, level, every change), a press-type group (short, short
 * rise, long, very long) and two yes/no pairs for energy-save reload and disabling automatism.
 * BindOption stores the option and copies its flags into the buttons while _isBinding is true.
 * While that flag is set, the shared check handler only swaps the yes/no images. Later checks
 * write button states back into the option and recompute which groups are shown. Each time the
 * control becomes visible, the owning push-button signal can lock out long press and energy save.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Options for signal: push buttom/
    /// </summary>
    public partial class SignalPushConsumedMode : UserControl, IEditor
    {
        /// <summary>
        /// Pack URIs for the yes/no pairs: the checked button of a pair gets the colored image
        /// (_cl) and the unchecked one gets the black-and-white image (_bw), chosen in
        /// OnRadioButtonCheked.
        /// </summary>
        const string content_img_yes_cl = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
        const string content_img_yes_bw = "pack://application:,,,/UWP.UI;component/Resources/enable_bw.png";
        const string content_img_no_cl = "pack://application:,,,/UWP.UI;component/Resources/disable.png";
        const string content_img_no_bw = "pack://application:,,,/UWP.UI;component/Resources/disable_bw.png";

        /// <summary>
        /// True only while BindOption runs; OnRadioButtonCheked tests it so that checks raised
        /// while loading the option refresh images without writing back into that option.
        /// </summary>
        private bool _isBinding;

        /// <summary>
        /// The option being edited; null before the first BindOption and after Unbind, which
        /// UserControl_IsVisibleChanged tests before using it.
        /// </summary>
        private OptionSignalPushConsumedMode _currentOption;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SignalPushConsumedMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        /// <summary>
        /// Enable or disable the long press and energy save options according to the owner's consumed timer
        /// </summary>
        /// <param name="iElement"></param>
        private void SetupOptionForPushButtonOwner(IElement iElement)
        {
            // Only an ISignal in the In_Real_Digital_PushButton work mode is handled; any other
            // element leaves the buttons unchanged.
            if (!(iElement is ISignal))
                return;

            var signal = iElement as ISignal;
            if (signal.CurrentWorkMode != SignalModalities.In_Real_Digital_PushButton)
                return;

            // How to enable the EnergySaveToggle?
            foreach (OptionTwoRangeValued<double> option in
                signal.OptionsForCurrentWorkMode.Where(option => option.OptionFamily == OptionFamilies.Signal_LongTwoClickActivation)
                .Select(option => option as OptionTwoRangeValued<double>))
            {
                // Each long-two-click activation option is tested in turn, so the last one
                // decides. If its second value is below 4 (for example 3), long press becomes
                // unavailable: a checked long button moves to very long, and energy save is forced
                // to disabled and greyed out. A value of 4 or more, or an option of another type
                // (null after the cast), re-enables those buttons.
                if (option != null && option.Two.CurrentValue < 4)
                {
                    // IsChecked is nullable; a null state is left untouched and only a true long
                    // check is moved to very long.
                    if (rbLong.IsChecked.HasValue)
                    {
                        if (rbLong.IsChecked.Value)
                        {
                            rbVeryLong.IsChecked = true;
                            rbLong.IsChecked = false;
                        }
                    }
                    rbLong.IsEnabled = false;
                    rbEnergySaveReloadDisabled.IsChecked = true;
                    lblHeaderEnergySave.IsEnabled = false;
                    rbEnergySaveReloadEnabled.IsEnabled = false;
                    rbEnergySaveReloadDisabled.IsEnabled = false;
                }
                else
                {
                    rbLong.IsEnabled = true;
                    lblHeaderEnergySave.IsEnabled = true;
                    rbEnergySaveReloadEnabled.IsEnabled = true;
                    rbEnergySaveReloadDisabled.IsEnabled = true;
                }
            }
        }

        #region IEditor implementations
        /// <summary>
        /// The bound option, or null when nothing is bound.
        /// </summary>
        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Desbind
        /// </summary>
        public void Unbind()
        {
            // Both data contexts and the option are cleared before all bindings on the control are
            // removed; the radio buttons keep whatever check states they last had.
            DataContext = null;
            grdRadioButtons.DataContext = null;

            _currentOption = null;

            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Bind
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            // Any other IEditable is ignored, so the previously bound option stays in place.
            if (objToEdit is OptionSignalPushConsumedMode)
                BindOption(objToEdit as OptionSignalPushConsumedMode);
        }

        /// <summary>
        /// Bind the options
        /// </summary>
        /// <param name="option"></param>
        public void BindOption(OptionSignalPushConsumedMode option)
        {
            _isBinding = true;

            // The buttons are filled by SetupInitialValues rather than through data binding, so
            // the data context stays empty.
            DataContext = null;
            _currentOption = option;

            // force data load
            SetupInitialValues();

            _isBinding = false;
        }

        /// <summary>
        /// Radio button checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRadioButtonCheked(object sender, RoutedEventArgs e)
        {
            if (_isBinding)
            {
                // During binding, only the yes/no images follow the check states that are being
                // loaded; nothing is written into the option.
                rbEnergySaveReloadEnabled.Content = rbEnergySaveReloadEnabled.IsChecked.HasValue && rbEnergySaveReloadEnabled.IsChecked.Value ? content_img_yes_cl : content_img_yes_bw;
                rbEnergySaveReloadDisabled.Content = rbEnergySaveReloadDisabled.IsChecked.HasValue && rbEnergySaveReloadDisabled.IsChecked.Value ? content_img_no_cl : content_img_no_bw;
                rbDisableAutomatismEnabled.Content = rbDisableAutomatismEnabled.IsChecked.HasValue && rbDisableAutomatismEnabled.IsChecked.Value ? content_img_yes_cl : content_img_yes_bw;
                rbDisableAutomatismDisabled.Content = rbDisableAutomatismDisabled.IsChecked.HasValue && rbDisableAutomatismDisabled.IsChecked.Value ? content_img_no_cl : content_img_no_bw;

                return;
            }

            // A work-mode change rewrites all six work-mode flags from the buttons at once,
            // because checking one radio button clears the others in its group. The press-type and
            // energy-save groups are then re-shown or hidden, since their visibility depends on
            // the option's IsEvent and IsToggle.
            if (e.Source == rbEventOff ||
                e.Source == rbEventOn ||
                e.Source == rbPush ||
                e.Source == rbSwitch ||
                e.Source == rbShortRise ||
                e.Source == rbSwitchEveryChange)
            {
                _currentOption.IsEventOff = rbEventOff.IsChecked.GetValueOrDefault();
                _currentOption.IsEventOn = rbEventOn.IsChecked.GetValueOrDefault();
                _currentOption.IsToggle = rbPush.IsChecked.GetValueOrDefault();
                _currentOption.IsLevel = rbSwitch.IsChecked.GetValueOrDefault();
                _currentOption.IsEveryChange = rbSwitchEveryChange.IsChecked.GetValueOrDefault();
                _currentOption.IsShortRise = rbShortRise.IsChecked.GetValueOrDefault();

                SetVisbilityShortLongVeryLong();
                SetVisibilityEnergySaveAndDisableAutomatism();
            }

            // rbShortRise is in both lists, so checking it runs the work-mode block and this one.
            // After the four press flags are saved, the yes/no pairs are reloaded from the option
            // and the energy-save visibility is recomputed.
            if (e.Source == rbShort ||
                e.Source == rbLong ||
                e.Source == rbVeryLong ||
                e.Source == rbShortRise)
            {
                SaveShortLongVeryLong();
                LoadEnergyAndDisableAutomatism();
                SetVisibilityEnergySaveAndDisableAutomatism();
            }

            // Only the Enabled button of each pair is stored; the Disabled button is its
            // complement.
            if (e.Source == rbDisableAutomatismEnabled ||
                e.Source == rbDisableAutomatismDisabled ||
                e.Source == rbEnergySaveReloadDisabled ||
                e.Source == rbEnergySaveReloadEnabled)
            {
                SaveEnergyAndDisableAutomatism();
            }

            // After every user change the images are refreshed: a checked button shows its colored
            // image, and an unchecked or null one shows the black-and-white image.
            rbEnergySaveReloadEnabled.Content = rbEnergySaveReloadEnabled.IsChecked.HasValue && rbEnergySaveReloadEnabled.IsChecked.Value ? content_img_yes_cl : content_img_yes_bw;
            rbEnergySaveReloadDisabled.Content = rbEnergySaveReloadDisabled.IsChecked.HasValue && rbEnergySaveReloadDisabled.IsChecked.Value ? content_img_no_cl : content_img_no_bw;
            rbDisableAutomatismEnabled.Content = rbDisableAutomatismEnabled.IsChecked.HasValue && rbDisableAutomatismEnabled.IsChecked.Value ? content_img_yes_cl : content_img_yes_bw;
            rbDisableAutomatismDisabled.Content = rbDisableAutomatismDisabled.IsChecked.HasValue && rbDisableAutomatismDisabled.IsChecked.Value ? content_img_no_cl : content_img_no_bw;
        }

        /// <summary>
        /// Copies each press-type button into the option, with unchecked or null stored as false.
        /// </summary>
        private void SaveShortLongVeryLong()
        {
            _currentOption.IsShort = rbShort.IsChecked.GetValueOrDefault();
            _currentOption.IsShortRise = rbShortRise.IsChecked.GetValueOrDefault();
            _currentOption.IsLong = rbLong.IsChecked.GetValueOrDefault();
            _currentOption.IsVeryLong = rbVeryLong.IsChecked.GetValueOrDefault();
        }

        private void SaveEnergyAndDisableAutomatism()
        {
            _currentOption.IsEnergySaveReloadEnabled = rbEnergySaveReloadEnabled.IsChecked.GetValueOrDefault();
            _currentOption.IsAutomationDisableEnabled = rbDisableAutomatismEnabled.IsChecked.GetValueOrDefault();
        }

        /// <summary>
        /// Each pair is set from one flag, so exactly one button of the pair ends up checked.
        /// </summary>
        private void LoadEnergyAndDisableAutomatism()
        {
            rbEnergySaveReloadEnabled.IsChecked = _currentOption.IsEnergySaveReloadEnabled;
            rbEnergySaveReloadDisabled.IsChecked = !_currentOption.IsEnergySaveReloadEnabled;
            rbDisableAutomatismEnabled.IsChecked = _currentOption.IsAutomationDisableEnabled;
            rbDisableAutomatismDisabled.IsChecked = !_currentOption.IsAutomationDisableEnabled;
        }

        /// <summary>
        /// The press-type header and its four buttons are shown together only when the option
        /// reports both IsEvent and IsShortLongVeryLongEnabled; otherwise all five are collapsed.
        /// </summary>
        private void SetVisbilityShortLongVeryLong()
        {
            // show disable the event shortlongveryLong options
            if (_currentOption.IsEvent && _currentOption.IsShortLongVeryLongEnabled)
            {
                lblHeaderShortLongVeryLong.Visibility = Visibility.Visible;
                rbShort.Visibility = Visibility.Visible;
                rbShortRise.Visibility = Visibility.Visible;
                rbLong.Visibility = Visibility.Visible;
                rbVeryLong.Visibility = Visibility.Visible;
            }
            else
            {
                lblHeaderShortLongVeryLong.Visibility = Visibility.Collapsed;
                rbShort.Visibility = Visibility.Collapsed;
                rbShortRise.Visibility = Visibility.Collapsed;
                rbLong.Visibility = Visibility.Collapsed;
                rbVeryLong.Visibility = Visibility.Collapsed;
            }
        }

        private void SetVisibilityEnergySaveAndDisableAutomatism()
        {
            // The energy-save and disable-automatism headers and both pairs are shown only for
            // toggle work mode on an option that enables them.
            if (_currentOption.IsEnergySaveAndDisableAutomatisEnabled && _currentOption.IsToggle)
            {
                lblHeaderEnergySave.Visibility = Visibility.Visible;
                lblHeaderDisableAutomatism.Visibility = Visibility.Visible;
                rbEnergySaveReloadEnabled.Visibility = Visibility.Visible;
                rbEnergySaveReloadDisabled.Visibility = Visibility.Visible;
                rbDisableAutomatismDisabled.Visibility = Visibility.Visible;
                rbDisableAutomatismEnabled.Visibility = Visibility.Visible;
            }
            else
            {
                lblHeaderEnergySave.Visibility = Visibility.Collapsed;
                lblHeaderDisableAutomatism.Visibility = Visibility.Collapsed;
                rbEnergySaveReloadEnabled.Visibility = Visibility.Collapsed;
                rbEnergySaveReloadDisabled.Visibility = Visibility.Collapsed;
                rbDisableAutomatismDisabled.Visibility = Visibility.Collapsed;
                rbDisableAutomatismEnabled.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        /// <summary>
        /// Localize the control
        /// </summary>
        private void LocalizeComponent()
        {
            // The work-mode header takes CommonEntries.Signal.WorkMode as it is, while the other
            // labels and tooltips go through Localize.
            lblHeaderWorkmode.Content = CommonEntries.Signal.WorkMode;
            lblHeaderShortLongVeryLong.Content = UILabels.EventType.Localize();
            lblHeaderEnergySave.Content = UILabels.EnergySaveReload.Localize();
            lblHeaderDisableAutomatism.Content = UILabels.DisableEnergySaveTimer.Localize();
            rbEventOn.ToolTip = UILabels.SwitchOnEvent.Localize();
            rbEventOff.ToolTip = UILabels.SwitchOffEvent.Localize();
            rbPush.ToolTip = UILabels.EventToggle.Localize();
            rbSwitch.ToolTip = UILabels.LevelSignal.Localize();
            rbSwitchEveryChange.ToolTip = UILabels.EveryChanged.Localize();

            rbShortRise.ToolTip = UILabels.EventOnPushButtonPressed.Localize();
            rbShort.ToolTip = UILabels.EventOnPushButtonReleased.Localize();
            rbLong.ToolTip = UILabels.EventOnLongPressure.Localize();
            rbVeryLong.ToolTip = UILabels.EventOnVeryLongPressure.Localize();


            // The yes buttons of both pairs share the negative-logic tooltip and the no buttons
            // share the positive-logic one.
            rbEnergySaveReloadEnabled.ToolTip = rbDisableAutomatismEnabled.ToolTip = UILabels.NegativeLogic.Localize();
            rbEnergySaveReloadDisabled.ToolTip = rbDisableAutomatismDisabled.ToolTip = UILabels.PositiveLogic.Localize();
        }

        private void SetupInitialValues()
        {
            // Runs with _isBinding true. Check states are loaded first so that the visibility
            // steps below read flags that already match the buttons.
            rbEventOff.IsChecked = _currentOption.IsEventOff;
            rbEventOn.IsChecked = _currentOption.IsEventOn;
            rbPush.IsChecked = _currentOption.IsToggle;
            rbSwitch.IsChecked = _currentOption.IsLevel;
            rbSwitchEveryChange.IsChecked = _currentOption.IsEveryChange;
            rbShort.IsChecked = _currentOption.IsShort;
            rbShortRise.IsChecked = _currentOption.IsShortRise;
            rbLong.IsChecked = _currentOption.IsLong;
            rbVeryLong.IsChecked = _currentOption.IsVeryLong;

            rbDisableAutomatismEnabled.IsChecked = _currentOption.IsAutomationDisableEnabled;
            rbDisableAutomatismDisabled.IsChecked = !_currentOption.IsAutomationDisableEnabled;
            rbEnergySaveReloadEnabled.IsChecked = _currentOption.IsEnergySaveReloadEnabled;
            rbEnergySaveReloadDisabled.IsChecked = !_currentOption.IsEnergySaveReloadEnabled;

            SetVisbilityShortLongVeryLong();
            SetVisibilityEnergySaveAndDisableAutomatism();

            // How to enable the ON / Off
            if (_currentOption.IsEventOnOffEnabled)
            {
                rbEventOn.Visibility = Visibility.Visible;
                rbEventOff.Visibility = Visibility.Visible;
            }
            else
            {
                rbEventOn.Visibility = Visibility.Collapsed;
                rbEventOff.Visibility = Visibility.Collapsed;
            }

            // How to hide work mode
            if (_currentOption.HideWorkModeForSignals)
            {
                // The work-mode header and three work-mode buttons are hidden or shown together.
                lblHeaderWorkmode.Visibility = rbPush.Visibility = rbSwitchEveryChange.Visibility = rbSwitch.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblHeaderWorkmode.Visibility = rbPush.Visibility = rbSwitchEveryChange.Visibility = rbSwitch.Visibility = Visibility.Visible;
            }

            // This overrides the line above for rbSwitchEveryChange alone. With
            // HideWorkModeForSignals true and HideEveryChangeForSignals false, the every-change
            // button is visible while the rest of its group is collapsed.
            rbSwitchEveryChange.Visibility = _currentOption.HideEveryChangeForSignals ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // IsVisible's new value arrives boxed; the owner check runs only on becoming visible
            // with an option bound, so the lockout reflects the owner's options each time the
            // control is shown.
            if (_currentOption != null && e.NewValue != null && Convert.ToBoolean(e.NewValue))
            {
                SetupOptionForPushButtonOwner(_currentOption.Owner);
            }
        }

        /// <summary>
        /// The editor asks for no extra UI, and Execute ignores every action passed to it.
        /// </summary>
        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
            
        }
    }
}
