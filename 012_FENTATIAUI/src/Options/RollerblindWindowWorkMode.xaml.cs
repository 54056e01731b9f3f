/*
 * Edits a roller blind or window work-mode option, where a short signal and a long signal are each
 * mapped to an action. Some actions take an extra step value, and some take an XXYY movement
 * setting. BindOption prepares the option, fills the action and step combos from its dictionaries,
 * points the spinners and tilt labels at it, and then calls UpdateStepValues. UpdateStepValues and
 * the two step-combo handlers write the user's choices back to the option. Unbind resets each
 * child control that BindOption wired.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for RollerblindWindowWorkMode.xaml
    /// </summary>
    public partial class RollerblindWindowWorkMode : IEditor
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The option being edited. UpdateStepValues and the step handlers dereference it whenever
        /// a combo has a selection, so BindOption must have run first.
        /// </summary>
        private OptionRollerblindWindowWorkMode _currentOption;

        public RollerblindWindowWorkMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        /// <summary>
        /// BindOption gave child controls their own DataContext and ItemsSource. ClearAllBindings
        /// on this control removes only bindings set on the control itself, so each child is reset
        /// here by hand.
        /// </summary>
        public void Unbind()
        {
            cmbShortOpt.DataContext = null;
            cmbShortOpt.ItemsSource = null;

            cmbLongOpt.DataContext = null;
            cmbLongOpt.ItemsSource = null;

            DataContext = null;
            
            spnMovmentShort.DataContext = null;
            spnTiltShort.DataContext = null;
            spnMovmentLong.DataContext = null;
            spnTiltLong.DataContext = null;
            
            lblPercTiltLong.DataContext = null;
            lblPercTiltShort.DataContext = null;

            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// For null or any other type, a warning is logged and the current binding is left
        /// untouched.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            var option = objToEdit as OptionRollerblindWindowWorkMode;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionRollerblindWindowWorkMode optionRollerblindWindowWorkMode)
        {
            // InitData is called with the option's own CurrentFunction before anything else is
            // read from the option. The flag, dictionaries and stored selections used below are
            // therefore the ones present after that call.
            optionRollerblindWindowWorkMode.InitData(optionRollerblindWindowWorkMode.CurrentFunction);

            _currentOption = optionRollerblindWindowWorkMode;

            // Push-button signals label the two rows as short and very long pulses; other signals
            // label them as rising and falling edges. The step caption is the same either way, and
            // UpdateStepValues rewords it when an XXYY action is chosen.
            if (_currentOption.IsPushButtonSignal)
            {
                lblShort.Content = Keys.Wizards.CommonEntries.ActionOn.ShortPulse;
                lblLong.Content = Keys.Wizards.CommonEntries.ActionOn.VeryLongPulse;

                lblStepShort.Content = UILabels.StepValue.Localize();
            }
            else
            {
                lblShort.Content = Keys.Wizards.CommonEntries.ActionOn.Rising;
                lblLong.Content = Keys.Wizards.CommonEntries.ActionOn.Falling;

                lblStepShort.Content = UILabels.StepValue.Localize();
            }

            // Each combo shows an entry's Value while SelectedValue holds its Key, so the option's
            // stored RollerblindWindowsOptions selects the matching entry. ItemsSource is assigned
            // before SelectedValue so that the entries exist when the value is looked up.
            cmbShortOpt.SelectedValuePath = "Key";
            cmbShortOpt.DisplayMemberPath = "Value";
            cmbShortOpt.ItemsSource = _currentOption.DicActionsShort;
            cmbShortOpt.SelectedValue = _currentOption.SelectedShortOption;

            cmbLongOpt.SelectedValuePath = "Key";
            cmbLongOpt.DisplayMemberPath = "Value";
            cmbLongOpt.ItemsSource = _currentOption.DicActionsLong;
            cmbLongOpt.SelectedValue = _currentOption.SelectedLongOption;

            // Both step combos share DicParameters and get no selection here. UpdateStepValues
            // preselects the stored step for whichever step action is chosen.
            cmbStepShortOpt.SelectedValuePath = "Key";
            cmbStepShortOpt.DisplayMemberPath = "Value";
            cmbStepShortOpt.ItemsSource = _currentOption.DicParameters;

            cmbStepLongOpt.SelectedValuePath = "Key";
            cmbStepLongOpt.DisplayMemberPath = "Value";
            cmbStepLongOpt.ItemsSource = _currentOption.DicParameters;

            // The spinners and tilt labels reach the option through their own DataContext, because
            // BindOption never sets the control's DataContext.
            spnMovmentShort.DataContext = _currentOption;
            spnTiltShort.DataContext = _currentOption;
            spnMovmentLong.DataContext = _currentOption;
            spnTiltLong.DataContext = _currentOption;
            
            lblPercTiltLong.DataContext = _currentOption;
            lblPercTiltShort.DataContext = _currentOption;

            // Called explicitly so the step controls and the written-back selections match the
            // initial actions, without relying on SelectionChanged having fired.
            UpdateStepValues();
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
        }

        /// <summary>
        /// This writes both combos' selections back to the option and decides which step controls
        /// show. The short step actions (position and tilt to 0 or 100) show the step combo with the stored step
        /// preselected. The command actions show the XXYY spin panel. Any other action, or no
        /// selection, shows nothing. Both halves are recomputed on every call.
        /// </summary>
        private void UpdateStepValues()
        {
            // With no short action selected, every short step control is hidden and
            // SelectedShortOption keeps its value.
            if (cmbShortOpt.SelectedValue != null)
            {
                // The selection is written to the option before the visibility branches run. Every
                // call, including the one from BindOption, therefore leaves SelectedShortOption
                // equal to the combo.
                _currentOption.SelectedShortOption = (RollerblindWindowsOptions)cmbShortOpt.SelectedValue;

                if ((RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_StepPositionTo0 ||
                    (RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_StepPositionTo100 ||
                    (RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_StepTiltTo0 ||
                    (RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_StepTiltTo100)
                {
                    lblStepShort.Visibility = Visibility.Visible;
                    cmbStepShortOpt.Visibility = Visibility.Visible;
                    stkMovementXXYYShort.Visibility = Visibility.Collapsed;

                    lblStepShort.Content = UILabels.StepValue.Localize();

                    // Each step action keeps its own stored step. For example, switching from
                    // Short_StepPositionTo0 to Short_StepTiltTo100 preselects StepTilt100 instead
                    // of carrying over the earlier value.
                    if ((RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_StepPositionTo0)
                        cmbStepShortOpt.SelectedValue = _currentOption.StepPosition0;
                    else if ((RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_StepPositionTo100)
                        cmbStepShortOpt.SelectedValue = _currentOption.StepPosition100;
                    else if ((RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_StepTiltTo0)
                        cmbStepShortOpt.SelectedValue = _currentOption.StepTilt0;
                    else if ((RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_StepTiltTo100)
                        cmbStepShortOpt.SelectedValue = _currentOption.StepTilt100;
                }
                else if ((RollerblindWindowsOptions)cmbShortOpt.SelectedValue == RollerblindWindowsOptions.Short_MovementToXXYY)
                {
                    // For Short_MovementToXXYY the label stays visible with the XXYY caption, and
                    // the spin panel takes the step combo's place.
                    lblStepShort.Visibility = Visibility.Visible;
                    cmbStepShortOpt.Visibility = Visibility.Collapsed;

                    lblStepShort.Content = UILabels.MovementToXXYY.Localize();

                    stkMovementXXYYShort.Visibility = Visibility.Visible;
                }
                else
                {
                    lblStepShort.Visibility = Visibility.Collapsed;
                    cmbStepShortOpt.Visibility = Visibility.Collapsed;
                    stkMovementXXYYShort.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                lblStepShort.Visibility = Visibility.Collapsed;
                cmbStepShortOpt.Visibility = Visibility.Collapsed;
                stkMovementXXYYShort.Visibility = Visibility.Collapsed;
            }

            // The long half mirrors the short one but writes SelectedLongOption and the Long step
            // properties. Its step branch tests the same Short_Step enum members, while its XXYY
            // branch tests Long_MovementToXXYY.
            if (cmbLongOpt.SelectedValue != null)
            {
                _currentOption.SelectedLongOption = (RollerblindWindowsOptions)cmbLongOpt.SelectedValue;

                if ((RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Short_StepPositionTo0 ||
                    (RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Short_StepPositionTo100 ||
                    (RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Short_StepTiltTo0 ||
                    (RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Short_StepTiltTo100)
                {
                    lblStepLong.Visibility = Visibility.Visible;
                    cmbStepLongOpt.Visibility = Visibility.Visible;
                    stkMovementXXYYLong.Visibility = Visibility.Collapsed;

                    lblStepLong.Content = UILabels.StepValue.Localize();

                    if ((RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Short_StepPositionTo0)
                        cmbStepLongOpt.SelectedValue = _currentOption.LongStepPosition0;
                    else if ((RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Short_StepPositionTo100)
                        cmbStepLongOpt.SelectedValue = _currentOption.LongStepPosition100;
                    else if ((RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Short_StepTiltTo0)
                        cmbStepLongOpt.SelectedValue = _currentOption.LongStepTilt0;
                    else if ((RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Short_StepTiltTo100)
                        cmbStepLongOpt.SelectedValue = _currentOption.LongStepTilt100;
                }
                else if ((RollerblindWindowsOptions)cmbLongOpt.SelectedValue == RollerblindWindowsOptions.Long_MovementToXXYY)
                {
                    lblStepLong.Content = UILabels.MovementToXXYY.Localize();
                    stkMovementXXYYLong.Visibility = Visibility.Visible;
                    lblStepLong.Visibility = Visibility.Visible;
                    cmbStepLongOpt.Visibility = Visibility.Collapsed;
                }
                else
                {
                    stkMovementXXYYLong.Visibility = Visibility.Collapsed;
                    lblStepLong.Visibility = Visibility.Collapsed;
                    cmbStepLongOpt.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                stkMovementXXYYLong.Visibility = Visibility.Collapsed;
                lblStepLong.Visibility = Visibility.Collapsed;
                cmbStepLongOpt.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Both action combos run the full update, so changing one also rewrites the other's
        /// selection into the option and refreshes its controls.
        /// </summary>
        private void cmbShortOpt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateStepValues();
        }

        private void cmbLongOpt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateStepValues();
        }

        /// <summary>
        /// Stores the chosen step in the property that belongs to the current short step action.
        /// The null checks cover moments when either combo has no selection. The key is unboxed as
        /// int, so DicParameters keys must be int. For example, with Short_StepTiltTo100 selected
        /// and step key 5 picked, StepTilt100 becomes 5, and UpdateStepValues preselects 5 again
        /// the next time that action is chosen. Non-step actions fall through to default and store
        /// nothing.
        /// </summary>
        private void cmbStepShortOpt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbShortOpt.SelectedValue == null || cmbStepShortOpt.SelectedValue == null)
                return;

            switch ((RollerblindWindowsOptions)cmbShortOpt.SelectedValue)
            {
                case RollerblindWindowsOptions.Short_StepPositionTo0:
                    _currentOption.StepPosition0 = (int)cmbStepShortOpt.SelectedValue;
                    break;

                case RollerblindWindowsOptions.Short_StepPositionTo100:
                    _currentOption.StepPosition100 = (int)cmbStepShortOpt.SelectedValue;
                    break;

                case RollerblindWindowsOptions.Short_StepTiltTo0:
                    _currentOption.StepTilt0 = (int)cmbStepShortOpt.SelectedValue;
                    break;

                case RollerblindWindowsOptions.Short_StepTiltTo100:
                    _currentOption.StepTilt100 = (int)cmbStepShortOpt.SelectedValue;
                    break;

                default:
                    break;
            }
        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Works like the short handler but stores into the Long step properties, switching on the
        /// same Short_Step enum members that the long half of UpdateStepValues tests.
        /// </summary>
        private void cmbStepLongOpt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbLongOpt.SelectedValue == null || cmbStepLongOpt.SelectedValue == null)
                return;

            switch ((RollerblindWindowsOptions)cmbLongOpt.SelectedValue)
            {
                case RollerblindWindowsOptions.Short_StepPositionTo0:
                    _currentOption.LongStepPosition0 = (int)cmbStepLongOpt.SelectedValue;
                    break;

                case RollerblindWindowsOptions.Short_StepPositionTo100:
                    _currentOption.LongStepPosition100 = (int)cmbStepLongOpt.SelectedValue;
                    break;

                case RollerblindWindowsOptions.Short_StepTiltTo0:
                    _currentOption.LongStepTilt0 = (int)cmbStepLongOpt.SelectedValue;
                    break;

                case RollerblindWindowsOptions.Short_StepTiltTo100:
                    _currentOption.LongStepTilt100 = (int)cmbStepLongOpt.SelectedValue;
                    break;

                default:
                    break;
            }
        }

        public void Execute(IEditorAction action)
        {
        }
    }
}
