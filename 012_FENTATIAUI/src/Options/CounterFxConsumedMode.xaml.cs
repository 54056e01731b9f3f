/*
 * Edits how a signal counter option reacts, through three radio buttons and three spinners whose
 * meaning depends on the option's IsPushButtonSignal flag. Bind hands a matching option to
 * BindOption, which lays out labels, images and tooltips in InitialUISetup and then copies the
 * option's flags and values into the controls in SetData. While an option is bound, the Checked
 * handlers keep the button combinations consistent and UpdateCommandAbilitations enables the
 * spinner that goes with each checked button. Nothing is written back until Unbind calls
 * SaveUIData. Every handler reads the bound option in _currentOption and does nothing while it is
 * null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization;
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
    /// Logica di interazione per CounterFxConsumedMode.xaml.
    /// </summary>
    public partial class CounterFxConsumedMode : UserControl, IEditor
    {
        #region Private Fields

        /*
         * Creo le stringhe per le immagini dei radio button.
         */
        private const string content_rising = "pack://application:,,,/UWP.UI;component/Resources/sign_pushmode_short.png";
        /// <summary>
        /// Pack URIs that InitialUISetup assigns as button Content. content_rising always goes on
        /// rbLeft. content_short and content_very_long go on the center and right buttons for push
        /// signals, and content_falling and content_every_change go there otherwise.
        /// </summary>
        private const string content_falling = "pack://application:,,,/UWP.UI;component/Resources/sign_pushmode_long.png";
        private const string content_short = "pack://application:,,,/UWP.UI;component/Resources/sign_pushmode_short_fall.png";
        private const string content_very_long = "pack://application:,,,/UWP.UI;component/Resources/sign_pushmode_verylong.png";
        private const string content_every_change = "pack://application:,,,/UWP.UI;component/Resources/sign_workmodes_fxtoggle.png";

        /// <summary>
        /// Set by BindOption and cleared by Unbind after its values are saved, so control changes
        /// made while nothing is bound leave no trace.
        /// </summary>
        private OptionSignalCounterFxConsumedMode _currentOption;

        #endregion Private Fields

        #region Public Constructors

        public CounterFxConsumedMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        #endregion Public Constructors

        #region Public Properties

        public OptionSignalCounterFxConsumedMode CurrentOption => _currentOption;

        #endregion Public Properties

        #region Public Events

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion Public Events

        #region Public Methods

        /// <summary>
        /// Any other object, or null, is ignored and the previous binding stays in place.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is OptionSignalCounterFxConsumedMode)
            {
                BindOption(objToEdit as OptionSignalCounterFxConsumedMode);
            }
        }

        public void BindOption(OptionSignalCounterFxConsumedMode option)
        {
            DataContext = null;

            _currentOption = option;

            InitialUISetup();

            SetData();
        }

        /// <summary>
        /// rbCenter and rbRight map to IsShortEnabled and IsVeryLongEnabled for push signals, but
        /// to IsFallingEnabled and IsEveryChangeEnabled otherwise. The three spinners always take
        /// RisingValue, ShortValue and VeryLongValue, converted from double to decimal.
        /// </summary>
        private void SetData()
        {
            if (CurrentOption != null)
            {
                if (CurrentOption.IsPushButtonSignal)
                {
                    // Each check raises that button's Checked handler, which may uncheck the
                    // others. For a push signal with IsRisingEnabled and IsShortEnabled both true,
                    // rbLeft is checked first and then cleared when rbCenter_Checked runs, so the
                    // order of these assignments decides what is shown.
                    rbLeft.IsChecked = CurrentOption.IsRisingEnabled;
                    rbCenter.IsChecked = CurrentOption.IsShortEnabled;
                    rbRight.IsChecked = CurrentOption.IsVeryLongEnabled;

                    spinOptRise.Value = (decimal)CurrentOption.RisingValue;
                    spinOptShort.Value = (decimal)CurrentOption.ShortValue;
                    spinOptVeryLong.Value = (decimal)CurrentOption.VeryLongValue;
                }
                else
                {
                    // For a non-push signal each Checked handler clears the other two buttons, so
                    // when several flags are true, the last one checked in this order is the one
                    // left checked.
                    rbLeft.IsChecked = CurrentOption.IsRisingEnabled;
                    rbCenter.IsChecked = CurrentOption.IsFallingEnabled;
                    rbRight.IsChecked = CurrentOption.IsEveryChangeEnabled;

                    spinOptRise.Value = (decimal)CurrentOption.RisingValue;
                    spinOptShort.Value = (decimal)CurrentOption.ShortValue;
                    spinOptVeryLong.Value = (decimal)CurrentOption.VeryLongValue;
                }
            }
        }

        /// <summary>
        /// A push signal shows all three labels and spinners, one per button (press, short pulse,
        /// very long pulse). Any other signal shows only the rise pair, relabelled as an action,
        /// and its buttons stand for rising, falling and every change.
        /// </summary>
        private void InitialUISetup()
        {
            if (CurrentOption != null)
            {
                if (CurrentOption.IsPushButtonSignal)
                {
                    lblRiseAction.Visibility = Visibility.Visible;
                    lblShort.Visibility = Visibility.Visible;
                    lblVeryLong.Visibility = Visibility.Visible;

                    spinOptRise.Visibility = Visibility.Visible;
                    spinOptShort.Visibility = Visibility.Visible;
                    spinOptVeryLong.Visibility = Visibility.Visible;

                    lblRiseAction.ToolTip = UILabels.EventOnPushButtonPressed.Localize();
                    lblShort.Content = Keys.Wizards.CommonEntries.ActionOn.ShortPulse;
                    lblVeryLong.Content = Keys.Wizards.CommonEntries.ActionOn.VeryLongPulse;

                    rbLeft.Content = content_rising;
                    rbLeft.ToolTip = (UILabels.EventOnPushButtonPressed.Localize());

                    rbCenter.Content = content_short;
                    rbCenter.ToolTip = (UILabels.EventOnPushButtonReleased.Localize());

                    rbRight.Content = content_very_long;
                    rbRight.ToolTip = (UILabels.EventOnVeryLongPressure.Localize());
                }
                else
                {
                    lblRiseAction.Visibility = Visibility.Visible;
                    lblShort.Visibility = Visibility.Collapsed;
                    lblVeryLong.Visibility = Visibility.Collapsed;

                    spinOptRise.Visibility = Visibility.Visible;
                    spinOptShort.Visibility = Visibility.Collapsed;
                    spinOptVeryLong.Visibility = Visibility.Collapsed;

                    lblRiseAction.Content = UILabels.Action.Localize();

                    rbLeft.Content = content_rising;
                    rbLeft.ToolTip = (UILabels.EventOnPushButtonPressed.Localize());

                    rbCenter.Content = content_falling;
                    rbCenter.ToolTip = (UILabels.EventOnFalling.Localize());

                    rbRight.Content = content_every_change;
                    rbRight.ToolTip = (UILabels.EveryChanged.Localize());
                }

                // This visibility is set independently of the signal kind.
                if (!CurrentOption.ShowValuesToSet)
                {
                    grdActions.Visibility = Visibility.Collapsed;
                    lblHeaderActions.Visibility = Visibility.Collapsed;
                }
                else
                {
                    grdActions.Visibility = Visibility.Visible;
                    lblHeaderActions.Visibility = Visibility.Visible;
                }

                // This runs against the buttons' check state from before SetData. SetData's checks
                // rerun it through the handlers whenever a state actually changes.
                UpdateCommandAbilitations();
            }
        }

        /// <summary>
        /// SaveUIData must run before _currentOption is cleared, because it reads the option and
        /// writes the controls' state into it.
        /// </summary>
        public void Unbind()
        {
            SaveUIData();
            DataContext = null;
            grdRadioButtons.DataContext = null;
            _currentOption = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// The (bool) casts require each button's IsChecked to be true or false, not null.
        /// </summary>
        private void SaveUIData()
        {
            if (CurrentOption != null)
            {
                if (CurrentOption.IsPushButtonSignal)
                {
                    CurrentOption.IsRisingEnabled = (bool)rbLeft.IsChecked;
                    CurrentOption.IsShortEnabled = (bool)rbCenter.IsChecked;
                    CurrentOption.IsVeryLongEnabled = (bool)rbRight.IsChecked;

                    CurrentOption.RisingValue = (double)spinOptRise.Value;
                    CurrentOption.ShortValue = (double)spinOptShort.Value;
                    CurrentOption.VeryLongValue = (double)spinOptVeryLong.Value;

                    // For push signals, rising excludes the other two. With rbLeft and rbCenter
                    // both checked, this first test clears short and very long, the second test
                    // then finds neither set, and only IsRisingEnabled stays true. Short and very
                    // long may stay enabled together.
                    if (CurrentOption.IsRisingEnabled)
                    {
                        CurrentOption.IsShortEnabled = false;
                        CurrentOption.IsVeryLongEnabled = false;
                    }

                    if (CurrentOption.IsVeryLongEnabled || CurrentOption.IsShortEnabled)
                    {
                        CurrentOption.IsRisingEnabled = false;
                    }
                }
                else
                {
                    CurrentOption.IsRisingEnabled = (bool)rbLeft.IsChecked;
                    CurrentOption.IsFallingEnabled = (bool)rbCenter.IsChecked;
                    CurrentOption.IsEveryChangeEnabled = (bool)rbRight.IsChecked;

                    CurrentOption.RisingValue = (double)spinOptRise.Value;
                    CurrentOption.ShortValue = (double)spinOptShort.Value;
                    CurrentOption.VeryLongValue = (double)spinOptVeryLong.Value;
                    // Non-push signals always have these two flags cleared here, while all three
                    // spinner values are still stored.
                    CurrentOption.IsShortEnabled = false;
                    CurrentOption.IsVeryLongEnabled = false;
                }
            }
        }

        public IEditable BoundElement => _currentOption;

        private void LocalizeComponent()
        {
            // This sets only the fixed header, once at construction. The per-signal labels are set
            // in InitialUISetup on each bind.
            lblHeaderWorkmode.Content = Keys.Wizards.CommonEntries.Signal.WorkMode;
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        /// <summary>
        /// Every control is re-enabled first, then the rules for the left button apply. For push
        /// signals it excludes both other buttons and disables their spinners; for other signals it
        /// only unchecks the other two.
        /// </summary>
        private void rbLeft_Checked(object sender, RoutedEventArgs e)
        {
            if (CurrentOption != null)
            {
                rbLeft.IsEnabled = true;
                rbCenter.IsEnabled = true;
                rbRight.IsEnabled = true;

                lblRiseAction.IsEnabled = true;
                lblShort.IsEnabled = true;
                lblVeryLong.IsEnabled = true;

                spinOptRise.IsEnabled = true;
                spinOptShort.IsEnabled = true;
                spinOptVeryLong.IsEnabled = true;

                if (CurrentOption.IsPushButtonSignal)
                {
                    // If these buttons were checked, unchecking them raises their Unchecked
                    // handlers, each of which reruns UpdateCommandAbilitations before the call at
                    // the end.
                    rbCenter.IsChecked = false;
                    rbRight.IsChecked = false;

                    lblShort.IsEnabled = false;
                    spinOptShort.IsEnabled = false;
                    lblVeryLong.IsEnabled = false;
                    spinOptVeryLong.IsEnabled = false;
                }
                else
                {
                    rbCenter.IsChecked = false;
                    rbRight.IsChecked = false;
                }

                UpdateCommandAbilitations();
            }
        }

        /// <summary>
        /// For push signals only the rise button is excluded, so center and right can be checked
        /// together. For other signals the three buttons act as a single exclusive choice.
        /// rbRight_Checked follows the same pattern.
        /// </summary>
        private void rbCenter_Checked(object sender, RoutedEventArgs e)
        {
            if (CurrentOption != null)
            {
                rbLeft.IsEnabled = true;
                rbCenter.IsEnabled = true;
                rbRight.IsEnabled = true;

                lblRiseAction.IsEnabled = true;
                lblShort.IsEnabled = true;
                lblVeryLong.IsEnabled = true;

                spinOptRise.IsEnabled = true;
                spinOptShort.IsEnabled = true;
                spinOptVeryLong.IsEnabled = true;

                if (CurrentOption.IsPushButtonSignal)
                {
                    rbLeft.IsChecked = false;

                    lblRiseAction.IsEnabled = false;
                    spinOptRise.IsEnabled = false;
                }
                else
                {
                    rbLeft.IsChecked = false;
                    rbRight.IsChecked = false;
                }

                UpdateCommandAbilitations();
            }
        }

        private void rbRight_Checked(object sender, RoutedEventArgs e)
        {
            if (CurrentOption != null)
            {
                rbLeft.IsEnabled = true;
                rbCenter.IsEnabled = true;
                rbRight.IsEnabled = true;

                lblRiseAction.IsEnabled = true;
                lblShort.IsEnabled = true;
                lblVeryLong.IsEnabled = true;

                spinOptRise.IsEnabled = true;
                spinOptShort.IsEnabled = true;
                spinOptVeryLong.IsEnabled = true;

                if (CurrentOption.IsPushButtonSignal)
                {
                    rbLeft.IsChecked = false;

                    lblRiseAction.IsEnabled = false;
                    spinOptRise.IsEnabled = false;
                }
                else
                {
                    rbLeft.IsChecked = false;
                    rbCenter.IsChecked = false;
                }

                UpdateCommandAbilitations();
            }
        }

        /// <summary>
        /// For push signals each button drives its own label and spinner: rbLeft the rise pair,
        /// rbCenter the short pair, and rbRight the very long pair. Each pair is enabled when its
        /// button is checked and disabled otherwise.
        /// </summary>
        private void UpdateCommandAbilitations()
        {
            if (CurrentOption != null)
            {
                if (rbLeft.IsChecked == true)
                {
                    if (CurrentOption.IsPushButtonSignal)
                    {
                        lblRiseAction.IsEnabled = true;
                        spinOptRise.IsEnabled = true;
                    }
                    else
                    {
                        // For non-push signals, if all three buttons are checked, the method
                        // returns here and leaves the enabled state unchanged. Otherwise a checked
                        // button disables the rise pair, and the final step re-enables it.
                        if (rbCenter.IsChecked == true && rbLeft.IsChecked == true && rbRight.IsChecked == true)
                        {
                            return;
                        }

                        lblRiseAction.IsEnabled = false;
                        spinOptRise.IsEnabled = false;
                    }
                }
                else if (CurrentOption.IsPushButtonSignal)
                {
                    lblRiseAction.IsEnabled = false;
                    spinOptRise.IsEnabled = false;
                }

                if (rbCenter.IsChecked == true)
                {
                    if (CurrentOption.IsPushButtonSignal)
                    {
                        lblShort.IsEnabled = true;
                        spinOptShort.IsEnabled = true;
                    }
                    else
                    {
                        if (rbCenter.IsChecked == true && rbLeft.IsChecked == true && rbRight.IsChecked == true)
                        {
                            return;
                        }

                        lblRiseAction.IsEnabled = false;
                        spinOptRise.IsEnabled = false;
                    }
                }
                else if (CurrentOption.IsPushButtonSignal)
                {
                    lblShort.IsEnabled = false;
                    spinOptShort.IsEnabled = false;
                }

                if (rbRight.IsChecked == true)
                {
                    if (CurrentOption.IsPushButtonSignal)
                    {
                        spinOptVeryLong.IsEnabled = true;
                        lblVeryLong.IsEnabled = true;
                    }
                    else
                    {
                        if (rbCenter.IsChecked == true && rbLeft.IsChecked == true && rbRight.IsChecked == true)
                        {
                            return;
                        }

                        lblRiseAction.IsEnabled = false;
                        spinOptRise.IsEnabled = false;
                    }
                }
                else if (CurrentOption.IsPushButtonSignal)
                {
                    spinOptVeryLong.IsEnabled = false;
                    lblVeryLong.IsEnabled = false;
                }

                // For non-push signals the rise pair ends enabled whenever this point is reached,
                // whatever the branches above did. It is the only spinner shown in that mode.
                if (!CurrentOption.IsPushButtonSignal)
                {
                    lblRiseAction.IsEnabled = true;
                    spinOptRise.IsEnabled = true;
                }
            }
        }

        /*
         * Aggiorna stato delle opzioni in relazione alla combinazione fra i radio button.
         */

        private void rbLeft_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking never touches the other buttons; it only refreshes which spinners are
            // enabled.
            UpdateCommandAbilitations();
        }

        private void rbCenter_Unchecked(object sender, RoutedEventArgs e)
        {
            UpdateCommandAbilitations();
        }

        private void rbRight_Unchecked(object sender, RoutedEventArgs e)
        {
            UpdateCommandAbilitations();
        }

        public void Execute(IEditorAction action)
        {
        }

        #endregion Public Methods
    }
}
