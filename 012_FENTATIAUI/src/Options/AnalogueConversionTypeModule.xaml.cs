/*
 * Edits the scaling of one analogue signal option. Two spin edits hold the option's standard
 * minimum and maximum, two hold the user-entered minimum and maximum, and a combo box picks the
 * measure unit. Bind checks the type of the edited object and passes it to BindOption, which sets
 * labels, limits and values first and attaches the handlers only afterwards. For an output module
 * the standard and user values trade controls, so each handler checks IsInputModule to read the
 * right one, and each raises StateChanged after writing to the option. Unbind detaches those
 * handlers and clears the bound state; it dereferences the current option, so it needs a prior
 * bind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using Newtonsoft.Json.Linq;
using NLog;
using NLog.Filters;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Remote;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using LocalizationExtensions = FENTATIA.UI.Extensions.LocalizationExtensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Modulo per rappresentare una opzione di UWP.Model.Options.OptionAnalogue
    /// </summary>
    public partial class AnalogueConversionTypeModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The option being edited. It is null before the first bind and after Unbind. Every
        /// spin-edit handler reads it without a null check; only the measure-unit handler checks
        /// it.
        /// </summary>
        private OptionAnalogueSignal _currentOption;
        /// <summary>
        /// Created empty on each bind and cleared on Unbind; the combo box is filled from a
        /// separate dictionary built in BindOption.
        /// </summary>
        private Dictionary<MeasureUnits, string> _measureUnits;
        /// <summary>
        /// Set while the measure-unit handler writes to the option and the spin edits, so a
        /// SelectionChanged raised meanwhile is ignored instead of re-entering.
        /// </summary>
        private bool isUpdating = false;

        /// <summary>
        /// Costruttore
        /// </summary>
        public AnalogueConversionTypeModule()
        {
            InitializeComponent();
            LocalizeComponent();
        }


        /// <summary>
        /// Elemento bindato
        /// </summary>
        public IEditable BoundElement => _currentOption;

        /// <summary>
        ///     Scollega l'opzione dai relativi controlli
        /// </summary>
        public void Unbind()
        {
            // Uses the same IsInputModule test as BindOption, so each handler is removed from the
            // control it was attached to; in an output module the handlers sit on the swapped
            // controls.
            if (_currentOption.IsInputModule)
            {
                cmbMeasureUnits.SelectionChanged -= cmbMeasureUnits_SelectionChanged;
                sldOptionMin.EditValueChanged -= sldOptionMin_EditValueChanged;
                sldOptionMax.EditValueChanged -= sldOptionMax_EditValueChanged;
                sldOptionMinUser.EditValueChanged -= sldOptionMinUser_EditValueChanged;
                sldOptionMaxUser.EditValueChanged -= sldOptionMaxUser_EditValueChanged;
            }
            else
            {
                cmbMeasureUnits.SelectionChanged -= cmbMeasureUnits_SelectionChanged;
                sldOptionMinUser.EditValueChanged -= sldOptionMin_EditValueChanged;
                sldOptionMaxUser.EditValueChanged -= sldOptionMax_EditValueChanged;
                sldOptionMin.EditValueChanged -= sldOptionMinUser_EditValueChanged;
                sldOptionMax.EditValueChanged -= sldOptionMaxUser_EditValueChanged;
            }


            cmbMeasureUnits.ItemsSource = null;
            _measureUnits.Clear();
            // Any handler still attached after this point would throw on the null option, which is
            // why the handlers are detached first.
            _currentOption = null;
            DataContext = null;
            // ClearAllBindings affects only properties of this control itself, not those of its
            // child controls.
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        ///     Collega l'opzione analogica al suo contenuto.
        /// </summary>
        /// <param name="objToEdit">
        ///     L'opzione da collegare all'UI.
        /// </param>
        public void Bind(IEditable objToEdit)
        {
            // A null argument, or one that is not an OptionAnalogueSignal, falls to the warning
            // branch and leaves the current binding untouched.
            var optionAnalogueOutFailState = objToEdit as OptionAnalogueSignal;

            if (optionAnalogueOutFailState != null)
            {
                BindOption(optionAnalogueOutFailState);
            }
            else
            {
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        ///     Collega l'opzione del segnale analogico ai controlli di conversione.
        /// </summary>
        /// <param name="optionAnalogueOutFailState">
        ///     L'opzione da collegare all'UI.
        /// </param>
        public void BindOption(OptionAnalogueSignal optionAnalogueOutFailState)
        {
            // Stored first because every later step reads it; a null argument throws at the
            // IsInputModule check below.
            _currentOption = optionAnalogueOutFailState;

            lblHeaderTextMeasureUnit.Content = LocalizationExtensions.Localize(UILabels.UnitOfMeasure);
            // The two headers are chosen by direction: InputRange then Range for an input module,
            // Range then OutputRange for an output one.
            if (_currentOption.IsInputModule)
            {
                lblHeaderTextMin.Content = LocalizationExtensions.Localize(UILabels.InputRange);
                lblHeaderTextMax.Content = LocalizationExtensions.Localize(UILabels.Range);
            }
            else
            {
                lblHeaderTextMin.Content = LocalizationExtensions.Localize(UILabels.Range);
                lblHeaderTextMax.Content = LocalizationExtensions.Localize(UILabels.OutputRange);

            }

            if (_currentOption.IsInputModule)
            {

                // Setto le caratteristiche dei controlli per i valori non convertiti

                sldOptionMin.MinValue = Convert.ToDecimal(_currentOption.MinInputRange);
                // Both standard spin edits share the option's input range as limits. For example,
                // with MinInputRange 4 and MaxInputRange 20, each accepts 4 to 20.
                // Convert.ToDecimal throws OverflowException for a NaN or infinite range.
                sldOptionMax.MinValue = Convert.ToDecimal(_currentOption.MinInputRange);
                sldOptionMin.MaxValue = Convert.ToDecimal(_currentOption.MaxInputRange);
                sldOptionMax.MaxValue = Convert.ToDecimal(_currentOption.MaxInputRange);

                // Setto i valori standard

                sldOptionMin.Value = Convert.ToDecimal(_currentOption.Min_Value);
                // Values are loaded before any handler is attached below, so these assignments
                // neither write back to the option nor raise StateChanged.
                sldOptionMax.Value = Convert.ToDecimal(_currentOption.Max_Value);

                // Setto i valori utente se esistono

                if (_currentOption.Min_value_by_User != null)
                {
                    // The user values are nullable. When one is null, its spin edit is cleared
                    // here and nothing is written back until it is edited.
                    sldOptionMinUser.Value = Convert.ToDecimal((double)_currentOption.Min_value_by_User);
                }
                else
                {
                    sldOptionMinUser.EditValue = null;
                }

                if (_currentOption.Max_value_by_User != null)
                {
                    // The cast to double unwraps the nullable, which the check above guarantees
                    // has a value.
                    sldOptionMaxUser.Value = Convert.ToDecimal((double)_currentOption.Max_value_by_User);
                }
                else
                {
                    sldOptionMaxUser.EditValue = null;
                }



                // Aggiungo il contesto
                DataContext = optionAnalogueOutFailState;

                // Aggancio gli eventi
                cmbMeasureUnits.SelectionChanged += cmbMeasureUnits_SelectionChanged;
                // In an input module each handler listens on the control that matches its name;
                // the output branch puts the same handlers on the swapped controls.
                sldOptionMin.EditValueChanged += sldOptionMin_EditValueChanged;
                sldOptionMax.EditValueChanged += sldOptionMax_EditValueChanged;
                sldOptionMinUser.EditValueChanged += sldOptionMinUser_EditValueChanged;
                sldOptionMaxUser.EditValueChanged += sldOptionMaxUser_EditValueChanged;

                // Popolo la combo box delle unità di misura
                _measureUnits = new Dictionary<MeasureUnits, string>();
                // NotSet is never offered. The list is built fresh here and is separate from
                // _measureUnits. A code that has several names is offered once.
                var items = Enum.GetValues(typeof(MeasureUnits)).Cast<MeasureUnits>().Distinct()
                    .Where(elemento => elemento != MeasureUnits.NotSet)
                    .ToDictionary(elemento => elemento, elemento => FENTATIA.Extensions.LocalizationExtensions.Localize(elemento));


                // Items are KeyValuePair entries, so the Key path selects by unit and the Value
                // path shows the localized name.
                cmbMeasureUnits.SelectedValuePath = "Key";
                cmbMeasureUnits.DisplayMemberPath = "Value";
                cmbMeasureUnits.ItemsSource = items;
                // SelectionChanged is already attached, so selecting the stored unit here runs
                // cmbMeasureUnits_SelectionChanged. It writes the same unit back, applies it to
                // the user spin edits and raises StateChanged. If the stored unit is not in the
                // list, for example NotSet, nothing is selected and the handler does nothing.
                cmbMeasureUnits.SelectedValue = _currentOption.MeasureUnitRaw;
            }
            else // Modulo di uscita
            {   // Setto le caratteristiche dei controlli per i valori non convertiti

                // Output module: the standard limits and values go into the user-named spin edits,
                // and the user values into the plain ones, the reverse of the input layout.
                sldOptionMinUser.MinValue = Convert.ToDecimal(_currentOption.MinInputRange);
                sldOptionMaxUser.MinValue = Convert.ToDecimal(_currentOption.MinInputRange);
                sldOptionMinUser.MaxValue = Convert.ToDecimal(_currentOption.MaxInputRange);
                sldOptionMaxUser.MaxValue = Convert.ToDecimal(_currentOption.MaxInputRange);

                // Setto i valori standard

                sldOptionMinUser.Value = Convert.ToDecimal(_currentOption.Min_Value);
                sldOptionMaxUser.Value = Convert.ToDecimal(_currentOption.Max_Value);

                // Setto i valori utente se esistono

                if (_currentOption.Min_value_by_User != null)
                {
                    sldOptionMin.Value = Convert.ToDecimal((double)_currentOption.Min_value_by_User);
                }
                else
                {
                    sldOptionMin.EditValue = null;
                }

                if (_currentOption.Max_value_by_User != null)
                {
                    sldOptionMax.Value = Convert.ToDecimal((double)_currentOption.Max_value_by_User);
                }
                else
                {
                    sldOptionMax.EditValue = null;
                }



                // Aggiungo il contesto
                DataContext = optionAnalogueOutFailState;

                // Aggancio gli eventi
                cmbMeasureUnits.SelectionChanged += cmbMeasureUnits_SelectionChanged;
                // Each handler is attached to the control that now shows its value, so
                // sldOptionMin_EditValueChanged listens on sldOptionMinUser, and so on.
                sldOptionMinUser.EditValueChanged += sldOptionMin_EditValueChanged;
                sldOptionMaxUser.EditValueChanged += sldOptionMax_EditValueChanged;
                sldOptionMin.EditValueChanged += sldOptionMinUser_EditValueChanged;
                sldOptionMax.EditValueChanged += sldOptionMaxUser_EditValueChanged;

                // Popolo la combo box delle unità di misura
                _measureUnits = new Dictionary<MeasureUnits, string>();
                // Ppm is also left out here, so an output option stored with Ppm matches no item
                // and the combo shows no selection. Distinct matters because ToDictionary throws
                // on a repeated key.
                var items = Enum.GetValues(typeof(MeasureUnits)).Cast<MeasureUnits>().Distinct()
                     .Where(elemento => elemento != MeasureUnits.NotSet && elemento != MeasureUnits.Ppm) // Gli ppm sono esclusi
                     .ToDictionary(elemento => elemento, elemento => FENTATIA.Extensions.LocalizationExtensions.Localize(elemento));

                cmbMeasureUnits.SelectedValuePath = "Key";
                cmbMeasureUnits.DisplayMemberPath = "Value";
                cmbMeasureUnits.ItemsSource = items;
                cmbMeasureUnits.SelectedValue = _currentOption.MeasureUnitRaw;

            }
        }

        /// <summary>
        ///     Notifica il cambiamento di stato dell'editor.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Empty; the header texts are set in BindOption instead.
        /// </summary>
        private void LocalizeComponent()
        {
        }

        /// <summary>
        /// Raised after each change the handlers push into the option; with no subscriber nothing
        /// happens.
        /// </summary>
        private void NotifyStateChanged()
        {
            StateChanged?.Invoke(this, new StateChangedEventArgs());
        }

        /// <summary>
        /// Writes the standard minimum from whichever spin edit shows it: sldOptionMin for an input
        /// module, or sldOptionMinUser for an output module, where this handler is attached to that
        /// control.
        /// </summary>
        private void sldOptionMin_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currentOption.IsInputModule)
            {
                // The spin edit's decimal Value is converted to the option's double.
                _currentOption.Min_Value = Convert.ToDouble(sldOptionMin.Value);
            }
            else
            {
                _currentOption.Min_Value = Convert.ToDouble(sldOptionMinUser.Value);
            }

            NotifyStateChanged();
        }

        /// <summary>
        /// Same pattern as the minimum handler, for the standard maximum: sldOptionMax in an input
        /// module, sldOptionMaxUser in an output module.
        /// </summary>
        private void sldOptionMax_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currentOption.IsInputModule)
            {
                _currentOption.Max_Value = Convert.ToDouble(sldOptionMax.Value);
            }
            else
            {
                _currentOption.Max_Value = Convert.ToDouble(sldOptionMaxUser.Value);
            }

            NotifyStateChanged();
        }

        /// <summary>
        /// Sets the user minimum, reading sldOptionMin in an output module, the control it listens
        /// to there. Once written, the user value is no longer null, so the next bind fills the box
        /// instead of clearing it.
        /// </summary>
        private void sldOptionMinUser_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currentOption.IsInputModule)
            {
                _currentOption.Min_value_by_User = Convert.ToDouble(sldOptionMinUser.Value);
            }
            else
            {
                _currentOption.Min_value_by_User = Convert.ToDouble(sldOptionMin.Value);
            }

            NotifyStateChanged();
        }

        /// <summary>
        /// Same pattern for the user maximum: sldOptionMaxUser in an input module, sldOptionMax in
        /// an output module.
        /// </summary>
        private void sldOptionMaxUser_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currentOption.IsInputModule)
            {
                _currentOption.Max_value_by_User = Convert.ToDouble(sldOptionMaxUser.Value);
            }
            else
            {
                _currentOption.Max_value_by_User = Convert.ToDouble(sldOptionMax.Value);
            }

            NotifyStateChanged();
        }
        /// <summary>
        /// Applies the chosen unit to the option and passes it to the two spin edits that show the
        /// user values.
        /// </summary>
        private void cmbMeasureUnits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            var comboBox = sender as ComboBox;
            // Skips a cleared selection and any call nested inside an update already running here.
            if (comboBox != null && comboBox.SelectedItem != null && !isUpdating)
            {
                // Reached before isUpdating is set, so returning here leaves the flag false.
                if (_currentOption == null) return;

                isUpdating = true;
                var selectedItem = comboBox.SelectedItem;

                // Imposto la enum dell'unità di misura

                if (_currentOption != null && selectedItem != null)
                {
                    // MeasureUnit and MeasureUnitRaw both receive the selected key; the spin edits
                    // below read MeasureUnitRaw.
                    _currentOption.MeasureUnit = ((KeyValuePair<MeasureUnits, string>)selectedItem).Key;
                }
                if (_currentOption != null && selectedItem != null)
                {
                    _currentOption.MeasureUnitRaw = ((KeyValuePair<MeasureUnits, string>)selectedItem).Key;
                }

                // Imposto sugli spin edit l'unità di misura

                if (_currentOption != null)
                {
                    // Only the spin edits holding the user values get the unit: the user-named
                    // ones for an input module, the plain ones for an output module. Each is
                    // passed its current Value together with the new unit.
                    if (_currentOption.IsInputModule)
                    {
                        // Minimo
                        MeasureUnitConversionHelper.SetDevExpressSpinEditForCurrentMeasureUnit(sldOptionMinUser,
                            sldOptionMinUser.Value,
                            _currentOption.MeasureUnitRaw);
                        // Massimo
                        MeasureUnitConversionHelper.SetDevExpressSpinEditForCurrentMeasureUnit(sldOptionMaxUser,
                            sldOptionMaxUser.Value,
                            _currentOption.MeasureUnitRaw);
                    }
                    else
                    {
                        // Minimo
                        MeasureUnitConversionHelper.SetDevExpressSpinEditForCurrentMeasureUnit(sldOptionMin,
                            sldOptionMin.Value,
                            _currentOption.MeasureUnitRaw);
                        // Massimo
                        MeasureUnitConversionHelper.SetDevExpressSpinEditForCurrentMeasureUnit(sldOptionMax,
                            sldOptionMax.Value,
                            _currentOption.MeasureUnitRaw);
                    }
                }

                // Raised while isUpdating is still true, so a subscriber that changes the
                // selection does not re-enter this handler.
                NotifyStateChanged();

                // Imposto il flag
                isUpdating = false;
            }
        }

        /// <summary>
        ///     Definisce i requisiti di UI dell'editor.
        /// </summary>
        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        /// <summary>
        ///     Invoca l'azione specificata se supportata.
        /// </summary>
        /// <param name="action">
        ///     L'azione da eseguire.
        /// </param>
        public void Execute(IEditorAction action)
        {
        }
    }
}
