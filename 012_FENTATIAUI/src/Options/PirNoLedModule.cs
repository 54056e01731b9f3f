/*
 * Hosts the editor for an OptionPirNoLedModule option as a WPF user control. The constructor
 * builds the controls and fills their labels and tooltips once. Bind accepts only an editable of
 * that option type, stores it and makes it the DataContext so the XAML bindings display and edit
 * its values, then shows or collapses the alarm group from the option's flag. Unbind detaches
 * everything again, while the StateChanged event is declared but never raised here and Execute
 * ignores every action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Modulo PirNoLedModule
    /// </summary>
    public partial class PirNoLedModule : UserControl, IEditor
    {
        /// <summary>
        /// L'oggetto logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option currently being edited; null before the first successful bind and after
        /// Unbind, and read by BoundElement and the visibility update.
        /// </summary>
        private OptionPirNoLedModule _currentOption;

        /// <summary>
        /// Costruttore del modulo
        /// </summary>
        public PirNoLedModule()
        {
            // Must run before LocalizeComponent, because that method writes to the named controls
            // that InitializeComponent creates.
            InitializeComponent();
            LocalizeComponent();
        }

        #region IEditor

        /// <summary>
        /// Ottiene l'editabile associato all'editor
        /// </summary>
        public FENTATIA.ObjectModel.Interfaces.IEditable BoundElement
        {
            // Yields null whenever no option is bound.
            get { return _currentOption; }
        }

        /// <summary>
        /// Annullamento del binding dell'editor per l'oggetto
        /// </summary>
        public void Unbind()
        {
            // Clearing the field makes BoundElement report that nothing is bound.
            _currentOption = null;
            // Dropping the DataContext detaches the XAML bindings that resolve against it, so the
            // last option stops receiving edits.
            this.DataContext = null;
            // Also removes any binding set directly on this control's own properties.
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Binding dell'editor per l'oggetto.
        /// </summary>
        /// <param name="objToEdit">The obj to edit.</param>
        public void Bind(FENTATIA.ObjectModel.Interfaces.IEditable objToEdit)
        {
            // The cast gives null both for a null argument and for any other editable type, so
            // both cases take the warning branch.
            OptionPirNoLedModule option = objToEdit as OptionPirNoLedModule;

            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                // Only logs, and leaves any option bound earlier still bound and displayed.
                Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Evento di variazione dello stato dell'editor
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        #region IPirNoLedModule

        /// <summary>
        /// Binding dell'editor per l'opzione
        /// </summary>
        /// <param name="optionDimModule"></param>
        public void BindOption(OptionPirNoLedModule optionDimModule)
        {
            // The field is set before the visibility update because that method reads it; passing
            // null here would throw there.
            _currentOption = optionDimModule;
            this.DataContext = optionDimModule;
            UpdateVisibilityForRevision();
        }

        /// <summary>
        /// Text is assigned once, at construction, so it reflects the language in effect when the
        /// control is created.
        /// </summary>
        private void LocalizeComponent()
        {
            lblpirPulses.Content = UILabels.PulsesNumberIPresence.Localize();
            lblPresenceWindow.Content = UILabels.TimeWindowPresence.Localize();
            lblPresenceThreshold.Content = UILabels.SensitivityPresence.Localize();
            lblpirPulses1.Content = UILabels.PulsesNumberIMovment.Localize();
            lblPresenceWindow1.Content = UILabels.TimeWindowMovment.Localize();
            lblPresenceThreshold1.Content = UILabels.SensitivityMovment.Localize();

            tbPresenceA.ToolTip = UILabels.AModePresence.Localize();
            tbPresenceB.ToolTip = UILabels.BModePresence.Localize();
            tbMovementA.ToolTip = UILabels.AModeMovment.Localize();
            tbMovementB.ToolTip = UILabels.BModeMovment.Localize();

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
        }

        /// <summary>
        /// Runs on every BindOption, so switching to an option whose alarm flag differs shows or
        /// hides the alarm group accordingly; Collapsed also frees the group's layout space.
        /// </summary>
        private void UpdateVisibilityForRevision()
        {
            grbBoxAlarm.Visibility = _currentOption.IsAlarmOptionEnabled ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        /// <summary>
        /// Requisiti UI
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            // This editor asks its host for no extra UI support.
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Accepts any action and performs nothing.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
    }
}
