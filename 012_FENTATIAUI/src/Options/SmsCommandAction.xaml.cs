/*
 * Editor for an SMS command action option. The grid lists the `SmsConfigurationOptions` entries in
 * `ObsActionsAdded`. Add opens `SmsSetupWindow` with no row and appends a new entry when the
 * dialog returns true. Edit opens the window with the focused row and copies the values back into
 * that same object. Remove deletes the focused row. The focus-change handler tracks
 * `CurrentSelectedRow` and enables Edit and Remove only while a row is focused. `IsMailStep`
 * widens the phone column and is passed both to the window and to the phone-number lookup.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Options;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using System.Windows.Markup;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.Windows.SmsSetup;
using NLog;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for SmsCommandAction.xaml
    /// </summary>
    public partial class SmsCommandAction : UserControl, FENTATIA.Model.Interfaces.IEditor, IComponentConnector
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        #region Private declarations
        private OptionSmsCommandAction _currentOption;
        #endregion Private declarations

        #region Constructor
        public SmsCommandAction()
        {
            InitializeComponent();

            // Button captions are localized once, after `InitializeComponent` has created the
            // buttons.
            this.btnAdd.Content = UILabels.Add.Localize();
            this.btnEdit.Content = UILabels.Edit.Localize();
            this.btnRemove.Content = UILabels.Delete.Localize();
        }
        #endregion Constructors

        #region Private properties
        /// <summary>
        /// Set only by the focus-change handler; null when no `SmsConfigurationOptions` row is
        /// focused. Edit and Remove act on this object.
        /// </summary>
        private SmsConfigurationOptions CurrentSelectedRow { get; set; }
        #endregion Private properties

        #region IEditor Implementation
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        /// <summary>
        /// Empties the grid's source before dropping the option, then removes every binding set on
        /// the grid and on the control itself.
        /// </summary>
        public void Unbind()
        {
            gridOptionsList.ItemsSource = null;
            _currentOption = null;
            this.DataContext = null;

            System.Windows.Data.BindingOperations.ClearAllBindings(gridOptionsList);
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            OptionSmsCommandAction optSmsCommandAction = objToEdit as OptionSmsCommandAction;
            if (optSmsCommandAction != null)
            {
                this.BindOption(optSmsCommandAction);
            }
            else
            {
                Logger.Warn("OptionTwoRangeValued: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// The option must not be null, since its members are read at once. The grid shows the
        /// option's own collection object, the same one that Add and Remove change.
        /// </summary>
        public void BindOption(OptionSmsCommandAction optionToBind)
        {
            _currentOption = optionToBind;
            gridOptionsList.ItemsSource = _currentOption.ObsActionsAdded;
            lblHeaderText.Content = optionToBind.DisplayName;

            if (_currentOption.IsMailStep)
            {
                // Mail steps set the phone column to 120 wide; for other steps the width is left
                // as it was.
                colTelephoneNumberToDisplay.Width = 120;
            }

            // The initial button state follows whatever row the grid has focused right after the
            // source is set.
            if (gridOptionsList.GetFocusedRow() is SmsConfigurationOptions)
            {
                btnEdit.IsEnabled = true;
                btnRemove.IsEnabled = true;
            }
            else
            {
                btnEdit.IsEnabled = false;
                btnRemove.IsEnabled = false;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion UserControl Implementation

        #region Private methods

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // A null row tells the window it is creating a new entry. The phone numbers come from
            // `GetAvailablePhoneNumbers(IsMailStep, true)`.
            SmsSetupWindow window = new SmsSetupWindow(
                                        _currentOption.Owner,
                                        OptionSmsCommandAction.GetAvailablePhoneNumbers(_currentOption.IsMailStep, true),
                                        _currentOption.IsOutgoingSms, null,
                                        _currentOption.IsMailStep);

            // `IsInvalidSignal` is read right after construction; when it is set, no dialog is
            // shown and nothing is added.
            if (window.IsInvalidSignal)
            {
                return;
            }

            // `ShowDialog` returns a nullable bool, so only an explicit true adds the entry.
            if (window.ShowDialog() == true)
            {
                var smsConfigurationOptions = new SmsConfigurationOptions
                {
                    MessageText = window.MessageText,
                    ParameterId = window.ParameterId,
                    SelectedIndexAction = window.SelectedIndexAction,
                    SelectedCommandValue = window.SelectedCommandValue,
                    SelectedActionString = window.SelectedActionString,
                    SelectedActionStringToDisplay = window.SelectedActionStringToDisplay,
                    FxId = window.FxId,
                    TelephoneNumber = window.TelephoneNumber,
                    TelephoneNumberToDisplay = window.TelephoneNumberToDisplay
                };

                _currentOption.ObsActionsAdded.Add(smsConfigurationOptions);
            }
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Same setup as Add, but the focused row is passed so the window can start from its
            // values. That row may be null.
            SmsSetupWindow window = new SmsSetupWindow(_currentOption.Owner, OptionSmsCommandAction.GetAvailablePhoneNumbers(_currentOption.IsMailStep, true),
                _currentOption.IsOutgoingSms, CurrentSelectedRow, _currentOption.IsMailStep);

            if (window.IsInvalidSignal)
            {
                return;
            }

            if (window.ShowDialog() == true)
            {
                // The dialog can still open when no row is focused; in that case its result is
                // dropped here.
                if (CurrentSelectedRow == null) return;

                CurrentSelectedRow.MessageText = window.MessageText;
                CurrentSelectedRow.ParameterId = window.ParameterId;
                CurrentSelectedRow.SelectedIndexAction = window.SelectedIndexAction;
                CurrentSelectedRow.SelectedCommandValue = window.SelectedCommandValue;
                CurrentSelectedRow.SelectedActionStringToDisplay = window.SelectedActionStringToDisplay;
                CurrentSelectedRow.SelectedActionString = window.SelectedActionString;
                CurrentSelectedRow.FxId = window.FxId;
                CurrentSelectedRow.TelephoneNumber = window.TelephoneNumber;
                CurrentSelectedRow.TelephoneNumberToDisplay = window.TelephoneNumberToDisplay;
                
                // The fields were changed on an object the grid already shows, so its source is
                // reset to make the grid rebuild from the collection.
                gridOptionsList.ItemsSource = null;
                gridOptionsList.ItemsSource = _currentOption.ObsActionsAdded;
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no row is focused.
            if (CurrentSelectedRow != null)
            {
                _currentOption.ObsActionsAdded.Remove(CurrentSelectedRow);
            }
        }

        private void viewOptionsList_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // Any focused item that is not `SmsConfigurationOptions` is treated as no selection,
            // which disables Edit and Remove.
            SmsConfigurationOptions row = gridOptionsList.GetFocusedRow() as SmsConfigurationOptions;
            this.CurrentSelectedRow = row;
            
            if (row == null)
            {
                btnEdit.IsEnabled = false;
                btnRemove.IsEnabled = false;
            }
            else
            {
                btnEdit.IsEnabled = true;
                btnRemove.IsEnabled = true;
            }
        }

        #endregion Private methods


        #region IEditor Members
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {

        }
        #endregion IEditor Members
    }
}
