/*
 * Binds an OptionPushButtonType2WorkMode to four combo boxes, one per button event: rising edge,
 * short pulse, long pulse and very long pulse. Bind checks the incoming IEditable's type and hands
 * a matching option to BindOption, which keeps it, sets the row labels and loads each combo from
 * the option's key/value list with the stored command preselected. When the user changes a combo,
 * its handler copies the selected key back into the option as a WorkModeEventCommands value.
 * Unbind reverses this by clearing the lists, the data context and the stored option.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for PushButtonType2WorkMode.xaml
    /// </summary>
    public partial class PushButtonType2WorkMode : UserControl, IEditor
    {
        /// <summary>
        /// Target of every selection handler; assigned in BindOption and set back to null by
        /// Unbind.
        /// </summary>
        OptionPushButtonType2WorkMode _currentOption;

        public PushButtonType2WorkMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }
        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        /// <summary>
        /// Clearing ItemsSource while the option is still set means any resulting selection change
        /// sees a null SelectedValue and exits before writing.
        /// </summary>
        public void Unbind()
        {
            cmbRising.DataContext = null;
            cmbRising.ItemsSource = null;

            cmbShortPulse.DataContext = null;
            cmbShortPulse.ItemsSource = null;

            cmbLongPulse.DataContext = null;
            cmbLongPulse.ItemsSource = null;

            cmbVeryLongPulse.DataContext = null;
            cmbVeryLongPulse.ItemsSource = null;

            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Mismatched or null input does not replace the current option; it is only reported
        /// through the logger.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            OptionPushButtonType2WorkMode option = objToEdit as OptionPushButtonType2WorkMode;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("OptionPushButtonType2WorkMode: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Assigning the field before touching the combos gives selection events fired during setup
        /// a valid option to write to.
        /// </summary>
        public void BindOption(OptionPushButtonType2WorkMode optionPushButtonType2WorkMode)
        {
            _currentOption = optionPushButtonType2WorkMode;

            lblRising.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.Rising;
            lblShortPulse.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.ShortPulse;
            lblLongPulse.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.LongPulse;
            lblVeryLongPulse.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.VeryLongPulse;


            // Rising
            cmbRising.SelectedValuePath = "Key";
            cmbRising.DisplayMemberPath = "Value";
            cmbRising.ItemsSource = _currentOption.DicRising;
            // The list must be in place before SelectedValue is set, because the value is looked
            // up among the items' Key properties; an unmatched value leaves the combo empty.
            cmbRising.SelectedValue = _currentOption.SelectedRisingOption;//filling the combobox according to the current work mode

            // Short Pulse
            cmbShortPulse.SelectedValuePath = "Key";
            cmbShortPulse.DisplayMemberPath = "Value";
            cmbShortPulse.ItemsSource = _currentOption.DicShortPulse;
            cmbShortPulse.SelectedValue = _currentOption.SelectedShortPulseOption;//filling the combobox according to the current work mode

            // Long Pulse
            cmbLongPulse.SelectedValuePath = "Key";
            cmbLongPulse.DisplayMemberPath = "Value";
            cmbLongPulse.ItemsSource = _currentOption.DicLongPulse;
            cmbLongPulse.SelectedValue = _currentOption.SelectedLongPulseOption;//filling the combobox according to the current work mode

            // Very Long Pulse
            cmbVeryLongPulse.SelectedValuePath = "Key";
            cmbVeryLongPulse.DisplayMemberPath = "Value";
            cmbVeryLongPulse.ItemsSource = _currentOption.DicVeryLongPulse;
            // Last of the four rows; after this each combo reflects the option's stored command
            // where one of its keys matches.
            cmbVeryLongPulse.SelectedValue = _currentOption.SelectedVeryLongPulseOption;//filling the combobox according to the current work mode
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {

        }

        /// <summary>
        /// Each read returns a new default instance.
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            get
            {
                return new FENTATIA.Model.Common.EditorUiRequirements();
            }
        }
        /// <summary>
        /// A null SelectedValue cannot be unboxed into the enum, so an empty selection is skipped.
        /// </summary>
        private void cmbRising_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cmbRising.SelectedValue == null)
            {
                return;
            }

            if (cmbRising.SelectedValue == null)
            {
                return;
            }

            // Writes the selected key into the option; during BindOption this can store back the
            // value that was just read from it.
            _currentOption.SelectedRisingOption = (Model.Common.WorkModeEventCommands)cmbRising.SelectedValue;
        }

        private void cmbShortPulse_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cmbShortPulse.SelectedValue == null)
            {
                return;
            }

            if (cmbShortPulse.SelectedValue == null)
            {
                return;
            }

            _currentOption.SelectedShortPulseOption = (Model.Common.WorkModeEventCommands)cmbShortPulse.SelectedValue;
        }
        private void cmbLongPulse_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cmbLongPulse.SelectedValue == null)
            {
                return;
            }

            if (cmbLongPulse.SelectedValue == null)
            {
                return;
            }

            _currentOption.SelectedLongPulseOption = (Model.Common.WorkModeEventCommands)cmbLongPulse.SelectedValue;
        }
        private void cmbVeryLongPulse_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cmbVeryLongPulse.SelectedValue == null)
            {
                return;
            }

            if (cmbVeryLongPulse.SelectedValue == null)
            {
                return;
            }

            // The cast assumes the keys of DicVeryLongPulse hold WorkModeEventCommands values.
            _currentOption.SelectedVeryLongPulseOption = (Model.Common.WorkModeEventCommands)cmbVeryLongPulse.SelectedValue;
        }

        /// <summary>
        /// Editor actions are ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
