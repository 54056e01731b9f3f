/*
 * Edits an analogue output option through four radio buttons, each standing for a unit and a
 * range: 0-20 or 4-20 mA, and 0-10 or 2-10 V. Bind makes the option the DataContext and checks the
 * button that matches the option. While it does this, _isBinding makes the Checked handlers return
 * early. When the user clicks a button, its handler writes the unit and the range into the option
 * and raises StateChanged. Unbind copies the range of the checked button back into the option
 * before it drops the option and clears the bindings.
 */
using System.Windows;
using System.Windows.Data;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for DuplineAnalogueOutputOptionModule.xaml
    /// </summary>
    public partial class DuplineAnalogueOutputOptionModule : IEditor
    {
        /// <summary>
        /// True while code, not the user, changes the buttons or the bindings, so the Checked
        /// handlers neither touch the option nor raise StateChanged.
        /// </summary>
        private bool _isBinding;
        /// <summary>
        /// The option being edited. BoundElement returns it, and it is null after Unbind.
        /// </summary>
        private OptionAnalogueSignal _currentOption;

        public DuplineAnalogueOutputOptionModule()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        public event System.EventHandler<StateChangedEventArgs> StateChanged;

        public void Unbind()
        {
            // Set for the whole teardown, so that a Checked event raised while the bindings are
            // cleared does not write to the option.
            _isBinding = true;
            System.Threading.Thread.Sleep(20);
            // Only Min_Value and Max_Value are written back; the unit is left alone. For example,
            // with 4-20 mA checked they become 4 and 20. If no button is checked, the option keeps
            // its values.
            if (rbAmpereOut0_20.IsChecked != null && (rbAmpereOut0_20.IsChecked.Value))
            {
                _currentOption.Min_Value = 0;
                _currentOption.Max_Value = 20;
            } else if (rbAmpereOut4_20.IsChecked != null && (rbAmpereOut4_20.IsChecked.Value))
            {
                 _currentOption.Min_Value = 4;
                _currentOption.Max_Value = 20;
            } else if (rbVoltOut0_10.IsChecked != null && (rbVoltOut0_10.IsChecked.Value))
            {
                _currentOption.Min_Value = 0;
                _currentOption.Max_Value = 10;
            } else if (rbVoltOut2_10.IsChecked != null && (rbVoltOut2_10.IsChecked.Value))
            {
                 _currentOption.Min_Value = 2;
                _currentOption.Max_Value = 10;
            }
            // BindOption set the DataContext of both the control and the radio button grid, so
            // both are cleared here.
            DataContext = null;
            grdRadioButtons.DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
            _isBinding = false;
        }

        public void Bind(IEditable objToEdit)
        {
            // An object of any other type is ignored without a log entry, and the earlier binding
            // stays in place.
            if (objToEdit is OptionAnalogueSignal)
            {
                BindOption(objToEdit as OptionAnalogueSignal);
            }
        }

        /// <summary>
        /// Checks the button of the option's range (0-20 or 4-20 mA for current, 0-10 or 2-10 V
        /// otherwise); the Checked events raised meanwhile are ignored.
        /// </summary>
        private void BindOption(OptionAnalogueSignal option)
        {
            _isBinding = true;
            _currentOption = option;
            DataContext = option;
            grdRadioButtons.DataContext = option;
            // The button is chosen from MeasureUnitRaw and Min_Value alone; Max_Value is never
            // read. Any unit other than Ampere counts as voltage. For example, VoltDC with a
            // minimum of 2 checks 2-10 V, and Ampere with a minimum of 4 checks 4-20 mA. A minimum
            // such as 1 leaves every button unchecked.
            bool ampere = option.MeasureUnitRaw == FENTATIA.Common.MeasureUnits.Ampere;
            rbAmpereOut0_20.IsChecked = ampere && option.Min_Value == 0;
            rbAmpereOut4_20.IsChecked = ampere && option.Min_Value == 4;
            rbVoltOut0_10.IsChecked = !ampere && option.Min_Value == 0;
            rbVoltOut2_10.IsChecked = !ampere && option.Min_Value == 2;
            _isBinding = false;
        }

        private void LocalizeComponent()
        {
            lblOutputType.Content = UILabels.OutputType.Localize();
            // These tooltips are fixed text, while the label above is localized.
            rbVoltOut0_10.ToolTip = "0-10 V";
            rbVoltOut2_10.ToolTip = "2-10 V";
            rbAmpereOut0_20.ToolTip = "0-20 mA";
            rbAmpereOut4_20.ToolTip = "4-20 mA";
        }

        private  void NotifyStateChanged()
        {
            // When nobody has subscribed, nothing is raised.
            if (StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs());
            }
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.Standard;

        /// <summary>
        /// Every action is ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }

        private void rbVoltOut0_10_Checked(object sender, RoutedEventArgs e)
        {
            if (_isBinding) return;
            // Sets MeasureUnitRaw and MeasureUnit to the same value, so picking a range also
            // switches between voltage and current. BindOption reads MeasureUnitRaw to choose the
            // button again.
            _currentOption.MeasureUnitRaw = _currentOption.MeasureUnit = FENTATIA.Common.MeasureUnits.VoltDC;
            if ( _currentOption != null ) _currentOption.Min_Value= 0;
            if ( _currentOption != null ) _currentOption.Max_Value = 10;
            // Raised only after the unit and both limits are updated, so listeners see a
            // consistent option.
            NotifyStateChanged();
        }

        private void rbVoltOut2_10_Checked(object sender, RoutedEventArgs e)
        {
            if (_isBinding) return;
            // Same steps as the 0-10 V handler, with a minimum of 2.
            _currentOption.MeasureUnitRaw = _currentOption.MeasureUnit = FENTATIA.Common.MeasureUnits.VoltDC;
            if ( _currentOption != null ) _currentOption.Min_Value= 2;
            if ( _currentOption != null ) _currentOption.Max_Value = 10;
            NotifyStateChanged();
        }

        private void rbAmpereOut0_20_Checked(object sender, RoutedEventArgs e)
        {
            if (_isBinding) return;
            // Switches the option to current, using the same pattern as the voltage handlers.
            _currentOption.MeasureUnitRaw = _currentOption.MeasureUnit = FENTATIA.Common.MeasureUnits.Ampere;
            if ( _currentOption != null ) _currentOption.Min_Value= 0;
            if ( _currentOption != null ) _currentOption.Max_Value = 20;
            NotifyStateChanged();
        }

        private void rbAmpereOut4_20_Checked(object sender, RoutedEventArgs e)
        {
            if (_isBinding) return;
            _currentOption.MeasureUnitRaw = _currentOption.MeasureUnit = FENTATIA.Common.MeasureUnits.Ampere;
            if ( _currentOption != null ) _currentOption.Min_Value= 4;
            if ( _currentOption != null ) _currentOption.Max_Value = 20;
            NotifyStateChanged();
        }
    }
}
