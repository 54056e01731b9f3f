/*
 * Lets the user pick a WorkModeEventCommands value for each of four events of an
 * OptionPushButtonType2OnlyToggleWorkMode: rising edge, short pulse, long pulse and very long
 * pulse. Bind forwards only that option type to BindOption, which stores it, labels the four rows
 * from localization key entries and fills each combo box from the matching key/value list on the
 * option, preselecting the stored command. Each selection handler writes its combo's chosen key
 * back into the matching option property. Unbind empties the four lists and forgets the option.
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

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for PushButtonType2OnlyToggleWorkMode.xaml
    /// </summary>
    public partial class PushButtonType2OnlyToggleWorkMode : UserControl, IEditor
    {
        /// <summary>
        /// Option under edit; null before the first successful Bind and after Unbind, and
        /// BoundElement returns it as is.
        /// </summary>
        OptionPushButtonType2OnlyToggleWorkMode _currentOption;

        public PushButtonType2OnlyToggleWorkMode()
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
        /// Lists are emptied before the option is dropped; selection changes this raises carry a
        /// null SelectedValue, which every handler ignores.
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
        /// A null argument or any other IEditable fails the as cast; that case only logs a warning
        /// and leaves any earlier binding in place.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            OptionPushButtonType2OnlyToggleWorkMode option = objToEdit as OptionPushButtonType2OnlyToggleWorkMode;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("OptionPushButtonType2OnlyToggleWorkMode: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// The option is assigned before any combo is filled, so selection events raised during
        /// filling write into this option rather than a null field.
        /// </summary>
        public void BindOption(OptionPushButtonType2OnlyToggleWorkMode optionPushButtonType2OnlyToggleWorkMode)
        {
            _currentOption = optionPushButtonType2OnlyToggleWorkMode;

            lblRising.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.Rising;
            lblShortPulse.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.ShortPulse;
            lblLongPulse.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.LongPulse;
            lblVeryLongPulse.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.ActionOn.VeryLongPulse;


            // Rising
            cmbRising.SelectedValuePath = "Key";
            cmbRising.DisplayMemberPath = "Value";
            // Each combo shows the Value of its items and reports the Key as SelectedValue; the
            // list is set before SelectedValue so the stored command can be matched against the
            // keys.
            cmbRising.ItemsSource = _currentOption.DicRising;
            cmbRising.SelectedValue = _currentOption.SelectedRisingOption;//filling the combobox according to the current work mode

            //Short Pulse
            cmbShortPulse.SelectedValuePath = "Key";
            cmbShortPulse.DisplayMemberPath = "Value";
            cmbShortPulse.ItemsSource = _currentOption.DicShortPulse;
            // If the stored short-pulse command is missing from DicShortPulse, nothing is selected
            // and the option keeps its stored value, since the handler ignores a null selection.
            cmbShortPulse.SelectedValue = _currentOption.SelectedShortPulseOption;//filling the combobox according to the current work mode

            //Long Pulse
            cmbLongPulse.SelectedValuePath = "Key";
            cmbLongPulse.DisplayMemberPath = "Value";
            cmbLongPulse.ItemsSource = _currentOption.DicLongPulse;
            cmbLongPulse.SelectedValue = _currentOption.SelectedLongPulseOption;//filling the combobox according to the current work mode

            //Very Long Pulse
            cmbVeryLongPulse.SelectedValuePath = "Key";
            cmbVeryLongPulse.DisplayMemberPath = "Value";
            cmbVeryLongPulse.ItemsSource = _currentOption.DicVeryLongPulse;
            cmbVeryLongPulse.SelectedValue = _currentOption.SelectedVeryLongPulseOption;//filling the combobox according to the current work mode
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {

        }

        /// <summary>
        /// A new default EditorUiRequirements is built on every read.
        /// </summary>
        public FENTATIA.Model.Common.EditorUiRequirements UiRequirements
        {
            get
            {
                return new FENTATIA.Model.Common.EditorUiRequirements();
            }
        }

        /// <summary>
        /// Unboxing a null SelectedValue into WorkModeEventCommands would throw, so a cleared
        /// selection returns early.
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

            // The key of the chosen item is written straight into the option; the combo's items
            // come from DicShortPulse, so the value arriving here is one of its keys.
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

        /// <summary>
        /// Same pattern as the other handlers, for the very-long-pulse command.
        /// </summary>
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

            _currentOption.SelectedVeryLongPulseOption = (Model.Common.WorkModeEventCommands)cmbVeryLongPulse.SelectedValue;
        }

        /// <summary>
        /// Editor actions have no effect on this control.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }


        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
