/*
 * Edits an OptionIglassTemdis whose fields are bound in XAML through this control's DataContext.
 * The code-behind sets that context, localises the captions and toggles two optional groups. It
 * also copies two slider values, as whole numbers, into text boxes. BindOption makes the option
 * the DataContext and shows the buzzer-slider choice and the three window-backlight-sensitivity
 * elements only when the option's flags say so. It then refreshes both text boxes, and afterwards
 * each slider's EditValueChanged handler refreshes its own box.
 */
using NLog;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;


namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per IglassTemdisModule.xaml
    /// </summary>

    public partial class IglassTemdisModule : UserControl, IEditor
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option being edited, which is also the DataContext while bound.
        /// </summary>
        private OptionIglassTemdis _currentOption;

        #endregion

        #region Constructors

        /// <summary>
        /// Costruttore NEW
        /// </summary>
        public IglassTemdisModule()
        {
            this.InitializeComponent();
            LocalizeComponent();
        }

        #endregion

        #region IEditor implements

        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        /// <summary>
        /// Clearing the DataContext detaches the XAML bindings that resolve through it, so the
        /// controls stop writing to the option.
        /// </summary>
        public void Unbind()
        {
            _currentOption = null;
            this.DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Any other type, null included, is only logged as a warning; the previous binding stays.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            OptionIglassTemdis objOption = objToEdit as OptionIglassTemdis;
            if (objOption != null)
            {
                this.BindOption(objOption);
            }
            else
            {
                Logger.Warn("OptionIglassTemdis: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionIglassTemdis optionTemModule)
        {
            _currentOption = optionTemModule;
            // Setting the DataContext lets the XAML bindings pick up the option's values.
            this.DataContext = optionTemModule;
            // BindOption is public and can be passed null. The DataContext is then cleared, the
            // visibilities keep their last state, and only the text boxes are refreshed.
            if (_currentOption != null)
            {
                // Collapsed rather than Hidden, so a hidden element takes no layout space.
                rbBuzzerSliderEnabled.Visibility = _currentOption.BuzzerSliderEnabledIsVisible ? Visibility.Visible : Visibility.Collapsed;
                // The chained assignment gives the label, the slider and its text box the same
                // visibility.
                lblWindowBacklightSensitivity.Visibility = sliderWindowBacklightSensitivity.Visibility = TbBoxWindowBacklightSensitivity.Visibility = _currentOption.WindowBacklightSensitivityIsVisible ? Visibility.Visible : Visibility.Collapsed;
            }
            // The text boxes are filled only here and in the slider handlers, so they are
            // refreshed explicitly after each bind.
            this.UpdateSliderValues();
            this.UpdateSliderValuesWindowBacklightSensitivity();
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        /// <summary>
        /// Called only from the constructor, so captions are set once in the language active at
        /// creation. Yes/no controls take their text through YesCaption, labels through Content.
        /// </summary>
        private void LocalizeComponent()
        {
            this.rbBuzzerEnabled.YesCaption = UILabels.EnableBuzzer.Localize();
            this.rbEnableAutoBuzzer.YesCaption = UILabels.EnableAutoBuzzer.Localize();
            this.lblTimeoutBackLight.Content = UILabels.BackLightTimeoutS.Localize();
            this.rbEnableDisplayAutoOff.YesCaption = UILabels.EnableDisplayAutoOff.Localize();
            this.rbEnableLedFunctionAutoOff.YesCaption = UILabels.EnableLedFunctionAutoOff.Localize();
            this.rbEnableLedUserAutoOff.YesCaption = UILabels.EnableLedUserAutoOff.Localize();
            this.rbEnableBacklightAutoOff.YesCaption = UILabels.EnableBacklightAutoOff.Localize();
            this.rbSetBacklightOnOff.YesCaption = UILabels.SetBacklightOnOff.Localize();
            this.lblWindowBacklightSensitivity.Content = UILabels.WindowBackLightSensitivity.Localize();
            this.rbWeight.YesCaption = UILabels.Weight.Localize();
            this.rbFxStatusOnOffLed.YesCaption = UILabels.FxStatusOnOffLed.Localize();
            this.rbChangeSetValue.YesCaption = UILabels.ChangeSetValue.Localize();
            this.rbBuzzerSliderEnabled.YesCaption = UILabels.EnableSliderBuzzer.Localize();
        }

        /// <summary>
        /// Handles the EditValueChanged event of the sliderTimeoutBackLight control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Xpf.Editors.EditValueChangedEventArgs"/> instance containing the event data.</param>
        private void SliderTimeoutBackLight_OnEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            UpdateSliderValues();
        }

        private void SliderWindowBacklightSensitivity_OnEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            UpdateSliderValuesWindowBacklightSensitivity();
        }

        /// <summary>
        /// Shows the timeout slider's value, a whole number of seconds, in its text box.
        /// </summary>
        private void UpdateSliderValues()
        {
            // Convert.ToUInt32 rounds to the nearest integer, ties to even, so 12.5 shows as 12
            // and 13.5 as 14. A negative slider value would throw OverflowException. The invariant
            // culture keeps the digits free of culture-specific formatting.
            TbBoxTimeoutBackLight.Text = Convert.ToUInt32(sliderTimeoutBackLight.Value).ToString(CultureInfo.InvariantCulture);
        }

        private void UpdateSliderValuesWindowBacklightSensitivity()
        {
            // Uses the same rounding and formatting as the timeout text box, for example 7.5 shows
            // as 8.
            TbBoxWindowBacklightSensitivity.Text = Convert.ToUInt32(sliderWindowBacklightSensitivity.Value).ToString(CultureInfo.InvariantCulture);
        }

        public EditorUiRequirements UiRequirements
        {
            get
            {
                return EditorUiRequirements.None;
            }
        }

        /// <summary>
        /// No editor actions are handled; any action is ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
    }
}
