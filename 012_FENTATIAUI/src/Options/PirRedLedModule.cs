/*
 * Hosts the editor for an OptionPirRedLedModule option as a WPF user control, with presence,
 * movement and alarm settings plus LED selection and LED intensity choices. The constructor
 * creates the controls and sets their localized labels and tooltips once. Bind casts the incoming
 * editable to this option type, stores it, makes it the DataContext for the XAML bindings and then
 * shows or hides the intensity buttons, the intensity label and the alarm group according to the
 * option's flags. Unbind clears the option, the DataContext and the bindings, while the
 * StateChanged event is declared but never raised here and Execute performs no action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Modulo PirRedLedModule
    /// </summary>
    public partial class PirRedLedModule : UserControl, IEditor
    {
        /// <summary>
        /// L'oggetto logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option under edit; null until a successful bind and again after Unbind, and
        /// dereferenced by the visibility update.
        /// </summary>
        private OptionPirRedLedModule _currentOption;

        /// <summary>
        /// Costruttore del modulo
        /// </summary>
        public PirRedLedModule()
        {
            // Creates the named controls that LocalizeComponent then fills, so the two calls must
            // stay in this order.
            InitializeComponent();
            LocalizeComponent();
        }

        #region IEditor

        /// <summary>
        /// Ottiene l'editabile associato all'editor
        /// </summary>
        public FENTATIA.ObjectModel.Interfaces.IEditable BoundElement
        {
            // Returns null while no option is bound.
            get { return _currentOption; }
        }

        /// <summary>
        /// Annullamento del binding dell'editor per l'oggetto
        /// </summary>
        public void Unbind()
        {
            // Removing the DataContext detaches the XAML bindings, so the old option is no longer
            // updated by the controls.
            this.DataContext = null;
            _currentOption = null;
            // Clears bindings set directly on this control's own properties as well.
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Binding dell'editor per l'oggetto.
        /// </summary>
        /// <param name="objToEdit">The obj to edit.</param>
        public void Bind(FENTATIA.ObjectModel.Interfaces.IEditable objToEdit)
        {
            // A null argument and an editable of a different type both become null here and fall
            // through to the warning.
            OptionPirRedLedModule option = objToEdit as OptionPirRedLedModule;

            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                // Only logs; whatever option was bound before stays bound.
                Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Evento di variazione dello stato dell'editor
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        #region IPirRedLEdModule

        /// <summary>
        /// Binding dell'editor per l'opzione
        /// </summary>
        /// <param name="optionDimModule"></param>
        public void BindOption(OptionPirRedLedModule optionDimModule)
        {
            // Assigned before the visibility update, which reads the field and would throw if the
            // argument were null.
            _currentOption = optionDimModule;
            this.DataContext = optionDimModule;
            UpdateVisibilityForRevision();
        }

        /// <summary>
        /// Runs only from the constructor, so later changes of UI language are not picked up by an
        /// existing instance.
        /// </summary>
        private void LocalizeComponent()
        {
            lblpirPulses.Content = UILabels.PulsesNumberIPresence.Localize();
            lblPresenceWindow.Content = UILabels.TimeWindowPresence.Localize();
            lblPresenceThreshold.Content = UILabels.SensitivityPresence.Localize();
            lblblueLedOtions.Content = UILabels.RedLed.Localize();
            lblpirPulses1.Content = UILabels.PulsesNumberIMovment.Localize();
            lblPresenceWindow1.Content = UILabels.TimeWindowMovment.Localize();
            lblPresenceThreshold1.Content = UILabels.SensitivityMovment.Localize();
            tbblueLedNone.ToolTip = UILabels.RedLedOff.Localize();
            tbblueLedMovment.ToolTip = UILabels.RedLedMovment.Localize();
            tbblueLedPresence.ToolTip = UILabels.RedLedPresence.Localize();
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
            // The intensity label is localized here, but its visibility is decided per option in
            // UpdateVisibilityForRevision.
            lblLedIntensity.Content = UILabels.LedIntensity.Localize();
            tbLowIntensity.ToolTip = UILabels.LowIntensity.Localize();
            tbHighIntensity.ToolTip = UILabels.HighIntensity.Localize();
            tbAutoIntensity.ToolTip = UILabels.AutoIntensity.Localize();
        }

        /// <summary>
        /// Each intensity button follows its own flag, so an option may offer any subset of low,
        /// high and automatic intensity.
        /// </summary>
        private void UpdateVisibilityForRevision()
        {
            tbAutoIntensity.Visibility = _currentOption.IsAutoIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            tbHighIntensity.Visibility = _currentOption.IsHighIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            tbLowIntensity.Visibility = _currentOption.IsLowIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            // The label follows the high-intensity flag: with only low intensity enabled, for
            // example, the low button is visible while this label is collapsed.
            lblLedIntensity.Visibility = _currentOption.IsHighIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            // Collapsed rather than Hidden, so the alarm group also gives up its layout space when
            // the option has no alarm settings.
            grbBoxAlarm.Visibility = _currentOption.IsAlarmOptionEnabled ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        /// <summary>
        /// Requisiti UI
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            // The host is asked for no additional UI support by this editor.
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Every action is accepted and ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
    }
}
