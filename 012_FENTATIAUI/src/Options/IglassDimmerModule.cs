/*
 * Provides the editor panel for an OptionIglassDimmer. Bind accepts only that option type and
 * hands it to BindOption, which stores it as the DataContext and shows or hides controls from the
 * option's visibility flags. It then copies both slider values into their text boxes. For four
 * part numbers of the owning module, it also scans the module's first four output signals to
 * decide which adjustment toggles to show. The slider change handlers keep the text boxes in step
 * afterwards, and Unbind drops the option and clears the control's bindings.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using NLog;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <inheritdoc cref="UserControl" />
    /// <inheritdoc cref="IEditor" />
    public partial class IglassDimmerModule : UserControl, IEditor
    {
        /// <summary>
        /// Used only by Bind, to warn when it is given an object of the wrong type.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // Volatile object to edit
        private OptionIglassDimmer _currentOption;

        #region Constructor

        public IglassDimmerModule()
        {
            // Must run before LocalizeComponent, because it creates the named controls whose
            // captions LocalizeComponent sets.
            InitializeComponent();
            LocalizeComponent();
        }

        #endregion
        
        #region Public Properties

        /// <summary>
        /// Gets the bound element
        /// </summary>
        public IEditable BoundElement
        {
            // Null until an option is bound, after Unbind, or after BindOption is called with
            // null.
            get { return _currentOption; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Remove connection with the Option
        /// </summary>
        public void Unbind()
        {
            // The field and DataContext are cleared before the bindings, so the child controls
            // inherit a null DataContext.
            _currentOption = null;
            DataContext = null;
            // Removes bindings set on this control itself; bindings declared on child elements
            // stay but no longer have a source.
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Establish connection with the OptionIglassDimmer
        /// </summary>
        /// <param name="objToEdit">The Option to link</param>
        public void Bind(IEditable objToEdit)
        {
            // A null or differently typed argument only logs a warning, and whatever option was
            // bound before stays bound.
            if (objToEdit is OptionIglassDimmer option)
                BindOption(option);
            else
                Logger.Warn("OptionIglassDimmer: richiesto bind di elemento non di tipo opzione.");
        }

        /// <summary>
        /// Link the control with the Option
        /// </summary>
        /// <param name="optionDimModule">The Option to link</param>
        public void BindOption(OptionIglassDimmer optionDimModule)
        {
            _currentOption = optionDimModule;
            // XAML bindings on the child controls resolve against this option; null is accepted
            // and leaves them without a source.
            DataContext = optionDimModule;

            // With a null option, these controls keep the visibility they had from the XAML or
            // from the previous bind.
            if (_currentOption != null)
            {
                rbBuzzerSliderEnabled.Visibility = _currentOption.BuzzerSliderEnabledIsVisible ? Visibility.Visible : Visibility.Collapsed;
                // A chained assignment, so the label, slider and text box are always shown or
                // hidden together.
                lblWindowBacklightSensitivity.Visibility = sliderWindowBacklightSensitivity.Visibility = TbBoxWindowBacklightSensitivity.Visibility = _currentOption.WindowBacklightSensitivityIsVisible ? Visibility.Visible : Visibility.Collapsed;
            }

            // Refreshes the text boxes from the sliders when the DataContext changes, not only
            // after the user moves a slider.
            UpdateSliderValuesTimeoutBackLight();
            UpdateSliderValuesWindowBacklightSensitivity();

            // If there is no owner, or the owner is not an IModule, the adjustment toggles keep
            // their previous visibility.
            if (optionDimModule?.Owner != null && optionDimModule.Owner is IModule ownerModule)
            {
                // Only these four part numbers go through the interface scan below; for any other
                // module, the four adjustment toggles are left untouched.
                if (ownerModule.PartNumber == "SHG060BSLD" || ownerModule.PartNumber == "SHG060WSLD" || 
                    ownerModule.PartNumber == "SHG503BSLD" || ownerModule.PartNumber == "SHG503WSLD")
                {
                    // All flags start false, so a toggle becomes visible only if at least one
                    // interface selects its adjustment.
                    var enableAdjustment1 = false;
                    var enableAdjustment2 = false;
                    var enableAdjustment3 = false;
                    var enableAdjustment4 = false;

                    //Ci sono 4 interfacce 
                    var interface1 = ownerModule.ProvidedSignals[SignalDirections.Output][0];
                    // Work modes are compared by numeric value, so CurrentWorkMode only needs to
                    // share the number of In_Real_Digital_Dimmer_Interface, not its enum type.
                    if ((int)interface1.CurrentWorkMode == (int)SignalModalities.In_Real_Digital_Dimmer_Interface)
                    {
                        // SingleOrDefault throws if the interface has more than one
                        // dimmer interface option. No such option, or one of another class, gives
                        // null and sets no flag.
                        var dimmerOption = interface1.OptionsForCurrentWorkMode.SingleOrDefault(option => option.OptionFamily == OptionFamilies.Signal_DimmerInterfaceOptConsumeMode) as OptionIglassDimmerInterface;
                        // Each interface can set at most one flag, and flags are never reset, so
                        // results from the four interfaces add up. For example, if interface 1
                        // selects Adjustment2 and interface 3 selects Adjustment4, toggles 2 and 4
                        // are shown and toggles 1 and 3 are collapsed. A selection other than the
                        // four adjustments sets nothing.
                        if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment1)
                            enableAdjustment1 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment2)
                            enableAdjustment2 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment3)
                            enableAdjustment3 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment4)
                            enableAdjustment4 = true;
                    }

                    // Positions 0 to 3 are read directly, so for these part numbers the output
                    // signal collection must hold at least four entries.
                    var interface2 = ownerModule.ProvidedSignals[SignalDirections.Output][1];
                    // Same numeric work-mode test as for the first interface; an interface in any
                    // other mode contributes nothing.
                    if ((int)interface2.CurrentWorkMode == (int)SignalModalities.In_Real_Digital_Dimmer_Interface)
                    {
                        // Same lookup as for the first interface: it throws on more than one
                        // matching option and yields null for none or for a different class.
                        var dimmerOption = interface2.OptionsForCurrentWorkMode.SingleOrDefault(option => option.OptionFamily == OptionFamilies.Signal_DimmerInterfaceOptConsumeMode) as OptionIglassDimmerInterface;
                        if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment1)
                            enableAdjustment1 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment2)
                            enableAdjustment2 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment3)
                            enableAdjustment3 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment4)
                            enableAdjustment4 = true;
                    }

                    // The third interface follows the same rules and can only add flags.
                    var interface3 = ownerModule.ProvidedSignals[SignalDirections.Output][2];
                    if ((int)interface3.CurrentWorkMode == (int)SignalModalities.In_Real_Digital_Dimmer_Interface)
                    {
                        var dimmerOption = interface3.OptionsForCurrentWorkMode.SingleOrDefault(option => option.OptionFamily == OptionFamilies.Signal_DimmerInterfaceOptConsumeMode) as OptionIglassDimmerInterface;
                        if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment1)
                            enableAdjustment1 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment2)
                            enableAdjustment2 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment3)
                            enableAdjustment3 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment4)
                            enableAdjustment4 = true;
                    }

                    // The fourth interface is the last one read; any further output signals are
                    // ignored.
                    var interface4 = ownerModule.ProvidedSignals[SignalDirections.Output][3];
                    if ((int)interface4.CurrentWorkMode == (int)SignalModalities.In_Real_Digital_Dimmer_Interface)
                    {
                        var dimmerOption = interface4.OptionsForCurrentWorkMode.SingleOrDefault(option => option.OptionFamily == OptionFamilies.Signal_DimmerInterfaceOptConsumeMode) as OptionIglassDimmerInterface;
                        if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment1)
                            enableAdjustment1 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment2)
                            enableAdjustment2 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment3)
                            enableAdjustment3 = true;
                        else if (dimmerOption != null && dimmerOption.SelectedDimmerInterfaces == DimmerInterfaceOptions.Adjustment4)
                            enableAdjustment4 = true;
                    }

                    // Applied only after all four interfaces are checked, so each toggle reflects
                    // the combined result of every interface.
                    rbEnableAdjustment1.Visibility = enableAdjustment1 ? Visibility.Visible : Visibility.Collapsed;
                    rbEnableAdjustment2.Visibility = enableAdjustment2 ? Visibility.Visible : Visibility.Collapsed;
                    rbEnableAdjustment3.Visibility = enableAdjustment3 ? Visibility.Visible : Visibility.Collapsed;
                    rbEnableAdjustment4.Visibility = enableAdjustment4 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region IEditor

        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion

        #region Metodi privati

        /// <summary>
        /// Fills the Yes captions of the toggles and the label texts from UILabels keys; it is
        /// called from the constructor, once InitializeComponent has built the controls.
        /// </summary>
        private void LocalizeComponent()
        {
            // Only YesCaption is set on each toggle here.
            rbBuzzerEnabled.YesCaption = UILabels.EnableBuzzer.Localize();
            rbEnableAutoBuzzer.YesCaption = UILabels.EnableAutoBuzzer.Localize();
            lblTimeoutBackLight.Content = UILabels.BackLightTimeoutS.Localize();

            rbEnableAdjustment1.YesCaption = UILabels.EnableAdjustment1.Localize();
            rbEnableAdjustment2.YesCaption = UILabels.EnableAdjustment2.Localize();
            rbEnableAdjustment3.YesCaption = UILabels.EnableAdjustment3.Localize();

            rbEnableAdjustment4.YesCaption = UILabels.EnableAdjustment4.Localize();
            rbEnableDisplayAutoOff.YesCaption = UILabels.EnableDisplayAutoOff.Localize();
            rbEnableLedFunctionAutoOff.YesCaption = UILabels.EnableLedFunctionAutoOff.Localize();
            rbEnableLedUserAutoOff.YesCaption = UILabels.EnableLedUserAutoOff.Localize();
            rbEnableBacklightAutoOff.YesCaption = UILabels.EnableBacklightAutoOff.Localize();
            rbSetBacklightOnOff.YesCaption = UILabels.SetBacklightOnOff.Localize();
            lblWindowBacklightSensitivity.Content = UILabels.WindowBackLightSensitivity.Localize();
            rbBuzzerSliderEnabled.YesCaption = UILabels.EnableSliderBuzzer.Localize();
        }

        /// <summary>
        /// Re-reads the slider on each edit-value change, so the text box shows the slider's
        /// current value.
        /// </summary>
        private void SliderTimeoutBackLight_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateSliderValuesTimeoutBackLight();
        }


        /// <summary>
        /// Keeps the sensitivity text box in step with its slider; the box is hidden together with
        /// the slider when the option flag is off.
        /// </summary>
        private void SliderWindowBacklightSensitivity_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateSliderValuesWindowBacklightSensitivity();
        }

        /// <summary>
        /// Shows the timeout slider's value, a whole number of seconds, in its text box.
        /// </summary>
        private void UpdateSliderValuesTimeoutBackLight()
        {
            // Convert.ToUInt32 rounds a double to the nearest integer, with halves going to the
            // even neighbour: 12.5 shows "12" and 13.5 shows "14". A value below -0.5 throws
            // OverflowException. The invariant culture keeps the digits free of culture-specific
            // formatting.
            TbBoxTimeoutBackLight.Text = Convert.ToUInt32(sliderTimeoutBackLight.Value).ToString(CultureInfo.InvariantCulture);
        }

        private void UpdateSliderValuesWindowBacklightSensitivity()
        {
            // Same rounding and overflow rules as the timeout box: 7.5 shows "8" and 6.5 shows
            // "6".
            TbBoxWindowBacklightSensitivity.Text = Convert.ToUInt32(sliderWindowBacklightSensitivity.Value).ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region IEditor

        /// <summary>
        /// Gets the UI requirements
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            // A fixed value that does not depend on the bound option.
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Called when an action assigned to the editor is pressed.
        /// </summary>
        /// <param name="action">The editor action.</param>
        public void Execute(IEditorAction action)
        {
        }

        #endregion
    }
}
