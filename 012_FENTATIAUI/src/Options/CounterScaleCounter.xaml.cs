/*
 * Edits an OptionAnalogueSignal through three controls: a spin editor for the pulse weight, four
 * radio buttons for the point digit (multipliers 1, 0.1, 0.01 and 0.001) and a combo box for the
 * unit of measure. Bind accepts only that option type and hands it to BindOption, which fills the
 * controls while _isSetupUi is set and only then attaches the change handlers. Each handler writes
 * the new value to the option, copies it to the owner's AnalogInfo when the owner is an ISignal,
 * and raises StateChanged. Unbind detaches those handlers, so each Bind should be paired with an
 * Unbind to keep one subscription per handler.
 */
using System.Linq;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using DevExpress.Xpf.Editors;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for CounterScaleCounter.xaml
    /// </summary>
    public partial class CounterScaleCounter : UserControl, IEditor
    {
        /// <summary>
        ///     The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     The binded option model
        /// </summary>
        private OptionAnalogueSignal _currentOption;

        /// <summary>
        ///     indicate whether the ui is setupping
        /// </summary>
        private bool _isSetupUi;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CounterScaleCounter" /> class.
        /// </summary>
        public CounterScaleCounter()
        {
            InitializeComponent();
            // Labels are localized once here, not on each bind.
            LocalizeComponent();
        }

        #region Implementation of IEditor

        /// <summary>
        ///     Gets the bound element.
        /// </summary>
        /// <value>
        ///     The bound element.
        /// </value>
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        /// <summary>
        ///     Sblocca questo UserControl dall'elemento corrente e lo prepara all'uso
        ///     per un altro elemento, assicura la pulizia di tutti i DP.
        /// </summary>
        public void Unbind()
        {
            // Handlers are detached before the data context is cleared, so clearing the combo box
            // source below does not write back into an option.
            rdbAA.Checked -= OnRowChecked;
            rdbAB.Checked -= OnRowChecked;
            rdbAC.Checked -= OnRowChecked;
            rdbAD.Checked -= OnRowChecked;
            spinWeight.EditValueChanged -= sldOptionOne_EditValueChanged;
            cmbMeasureUnits.SelectionChanged -= cmbMeasureUnits_SelectionChanged;

            // Dropping the source here lets the next BindOption build a fresh unit list.
            cmbMeasureUnits.ItemsSource = null;

            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        ///     Binds the specified object to edit gettin the user input.
        /// </summary>
        /// <param name="objToEdit">The object to edit.</param>
        public void Bind(IEditable objToEdit)
        {
            // Any other IEditable leaves the current binding and controls as they were and only
            // logs a warning.
            OptionAnalogueSignal optionAnalogChannel = objToEdit as OptionAnalogueSignal;
            if (optionAnalogChannel != null)
            {                
                BindOption(optionAnalogChannel);
                return;
            }

            if (Logger != null)
            {
                Logger.Warn("OptionTwoRangeValued: richiesto bind di elemento non di tipo opzione.");
            }
        }

        #endregion

        #region Implementation of INotifyStateChanged/

        /// <summary>
        ///     Occurs when the is state changes.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        /// <summary>
        ///     Shows the option's point digit (its multiplier), pulse weight and unit, then attaches
        ///     the handlers that write the user's changes back.
        /// </summary>
        private void BindOption(OptionAnalogueSignal option)
        {
            // While this flag is true every handler returns at once, so filling the controls below
            // never writes back into the option or raises StateChanged.
            _isSetupUi = true;
            _currentOption = option;
            DataContext = option;

            // Exact equality picks the button: a Multiplier of 0.01 checks only rdbAC. A value
            // outside the four leaves every button unchecked.
            rdbAA.IsChecked = option.Multiplier == 1;
            rdbAB.IsChecked = option.Multiplier == 0.1;
            rdbAC.IsChecked = option.Multiplier == 0.01;
            rdbAD.IsChecked = option.Multiplier == 0.001;
            // Spin limits must be set before Value, or a weight above the editor's current maximum
            // could be clamped.
            UpdateLayoutOnValueChanged();
            spinWeight.Value = (decimal)option.PulseWeight;

            // Keys are enum values and values are their localized text. Distinct drops repeated
            // values from aliased enum names, which ToDictionary would otherwise reject as
            // duplicate keys.
            var items = Enum.GetValues(typeof(MeasureUnits)).Cast<MeasureUnits>().Distinct()
                .ToDictionary(unit => unit, unit => FENTATIA.Extensions.LocalizationExtensions.Localize(unit));
            cmbMeasureUnits.ItemsSource = items;
            // Selects the entry whose key equals the option's stored unit.
            cmbMeasureUnits.SelectedItem = items.FirstOrDefault(o => o.Key == option.MeasureUnitRaw);

            // Handlers are attached only after all values are in place, so later Checked,
            // EditValueChanged and SelectionChanged events come from the user.
            rdbAA.Checked += OnRowChecked;
            rdbAB.Checked += OnRowChecked;
            rdbAC.Checked += OnRowChecked;
            rdbAD.Checked += OnRowChecked;
            spinWeight.EditValueChanged += sldOptionOne_EditValueChanged;
            cmbMeasureUnits.SelectionChanged += cmbMeasureUnits_SelectionChanged;
            _isSetupUi = false;
        }

        /// <summary>
        ///     Localizes the component.
        /// </summary>
        private void LocalizeComponent()
        {
            lblHeaderText.Content = UILabels.PulsesWeight.Localize();
            lblHeaderText2.Content = UILabels.PointDigit.Localize();
            lblMeasureUnit.Content = UILabels.UnitOfMeasure.Localize();
        }

        /// <summary>
        /// Updates the layout on value changed.
        /// </summary>
        private void UpdateLayoutOnValueChanged()
        {
            // The pulse weight is limited to whole numbers from 0 to 255 with a step of 1. The
            // limits stay the same whatever multiplier is chosen.
            const int maxValue = 255;
            spinWeight.IsFloatValue = false;
            spinWeight.Increment = 1;
            spinWeight.MinValue = 0;
            spinWeight.MaxValue = maxValue;
        }

        /// <summary>
        ///     Notifies the state changed.
        /// </summary>
        private void NotifyStateChanged()
        {
            if (StateChanged != null)
            {
                // Args carry no data; listeners only learn that the option changed.
                StateChanged(this, new StateChangedEventArgs());
            }
        }

        private void sldOptionOne_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Ignores the Value assignment made while BindOption fills the controls.
            if (_isSetupUi)
            {
                return;
            }

            if (_currentOption != null)
            {
                // The spin editor holds a decimal, so the weight is converted to double for the
                // option, then mirrored to the owning signal's AnalogInfo.
                _currentOption.PulseWeight = (double)spinWeight.Value;
                if (_currentOption != null)
                {
                    var owner = _currentOption.Owner as ISignal;
                    if (owner != null && owner.AnalogInfo != null)
                    {
                        owner.AnalogInfo.PulseWeight = _currentOption.PulseWeight;
                    }
                }
            }

            // Raised even when no option is bound.
            NotifyStateChanged();
        }

        private void OnRowChecked(object sender, RoutedEventArgs e)
        {
            if (_isSetupUi)
            {
                return;
            }

            // The buttons are tested in order AA, AB, AC, AD and the first checked one sets the
            // multiplier; if none is checked the multiplier is left unchanged.
            if (rdbAA.IsChecked.HasValue && rdbAA.IsChecked.Value)
            {
                _currentOption.Multiplier = 1;
            }
            else if (rdbAB.IsChecked.HasValue && rdbAB.IsChecked.Value)
            {
                _currentOption.Multiplier = 0.1;
            }
            else if (rdbAC.IsChecked.HasValue && rdbAC.IsChecked.Value)
            {
                _currentOption.Multiplier = 0.01;
            }
            else if (rdbAD.IsChecked.HasValue && rdbAD.IsChecked.Value)
            {
                _currentOption.Multiplier = 0.001;
            }

            if (_currentOption != null)
            {
                var owner = _currentOption.Owner as ISignal;
                if (owner != null && owner.AnalogInfo != null)
                {
                    // The owning signal's AnalogInfo receives the same multiplier, so both copies
                    // agree.
                    owner.AnalogInfo.Multiplier = _currentOption.Multiplier;
                }
            }

            // The spin limits are reapplied after the multiplier changes.
            UpdateLayoutOnValueChanged();
            NotifyStateChanged();
        }

        private void cmbMeasureUnits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_isSetupUi)
            {
                return;
            }

            // Only a ComboBox sender is handled; any other sender is ignored.
            var box = sender as ComboBox;

            if (box == null)
            {
                return;
            }

            if (_currentOption == null)
            {
                return;
            }                     

            // Both branches store the unit in MeasureUnitRaw and raise StateChanged. Only an
            // ISignal owner with AnalogInfo also gets MeasureUnit.
            var owner = _currentOption.Owner as ISignal;
            if (owner != null && owner.AnalogInfo != null)
            {
                // The cast holds because the items source is a Dictionary<MeasureUnits, string>,
                // whose items are KeyValuePair entries.
                _currentOption.MeasureUnitRaw = ((KeyValuePair<MeasureUnits, string>)box.SelectedItem).Key;
                owner.AnalogInfo.MeasureUnit = ((KeyValuePair<MeasureUnits, string>)box.SelectedItem).Key;

                NotifyStateChanged();
            }
            else
            {
                _currentOption.MeasureUnitRaw = ((KeyValuePair<MeasureUnits, string>)box.SelectedItem).Key;
                NotifyStateChanged();
            }
        }

        #region Implementation of IEditor

        /// <summary>
        ///     Gets the UI requirements for this editor.
        /// </summary>
        /// <value>
        ///     The UI requirements.
        /// </value>
        public EditorUiRequirements UiRequirements
        {
            // This editor asks the host for no extra UI, and Execute ignores every action.
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        ///     Executes the specified action.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            // Not used.
        }

        #endregion

    }
}
