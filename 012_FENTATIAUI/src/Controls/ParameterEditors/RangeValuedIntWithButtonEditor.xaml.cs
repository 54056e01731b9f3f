/*
 * Lets the user edit an int range-valued parameter in a spinner and send it to the controller with
 * a button. Bind loads the parameter's bounds and value into the spinner and subscribes to the
 * parameter's and the parameter manager's PropertyChanged; Unbind undoes both. CurrentValue
 * notifications refresh the spinner and the state label on the control's dispatcher, and manager
 * permission changes enable or disable the editor. A send scales minute values by 60, except
 * refresh_timeout, and marks the installation for compiling and the configuration as changed.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using NLog;
using FENTATIA.Model.Parameters;
using FENTATIA.Common;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ParameterEditors
{
    /// <summary>
    /// Interaction logic for RangeValuedIntWithButtonEditor.xaml
    /// </summary>
    public partial class RangeValuedIntWithButtonEditor : IParameterEditor
    {
        /// <summary>
        /// Static and read through GetInstance on every access.
        /// </summary>
        private static ParameterManager PManager => ParameterManager.GetInstance();

        /// <summary>
        /// When true, Bind sets an increment of 1 and turns off fractional input on the spinner.
        /// </summary>
        private readonly bool _removeFloatValue;

        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A call with no arguments resolves to this overload, so _removeFloatValue stays false.
        /// </summary>
        public RangeValuedIntWithButtonEditor()
        {
            InitializeComponent();
            IsEnabled = PManager.AllowUserToEditParameters;
            

        }
        public RangeValuedIntWithButtonEditor(bool removeFloatValue = false)
        {
            InitializeComponent();
            IsEnabled = PManager.AllowUserToEditParameters;
            _removeFloatValue = removeFloatValue;
        }
        /// <summary>
        /// Null when Bind got a parameter that is not IParameterRangeValued&lt;int&gt;; the send
        /// handler then returns early.
        /// </summary>
        private IParameterRangeValued<int> _boundedParameter;

        /// <summary>
        /// Adds a manager handler on each call, so every Bind should be paired with an Unbind
        /// before the next Bind.
        /// </summary>
        public void Bind(IParameter parameterToEdit)
        {
            if (_removeFloatValue)
            {
                spnValue.Increment = 1;
                spnValue.IsFloatValue = false;
            }
            PManager.PropertyChanged += PManager_PropertyChanged;

            lblTemperatureMUnit.Visibility = Visibility.Collapsed;

            _boundedParameter = parameterToEdit as IParameterRangeValued<int>;
            this.DataContext = _boundedParameter;

            if (_boundedParameter != null)
            {
                // The int values convert implicitly to the spinner's decimal properties.
                spnValue.MinValue = _boundedParameter.MinValue;
                spnValue.MaxValue = _boundedParameter.MaxValue;
                spnValue.Value = _boundedParameter.CurrentValue;

                _boundedParameter.PropertyChanged += toBeBound_PropertyChanged;

                // At bind time the state label is filled for every unit, temperature ones
                // included; the change handler skips temperature units.
                if (_boundedParameter.EventStateLabelGetter != null)
                {
                    lblEventState.Content = _boundedParameter.EventStateLabelGetter(_boundedParameter.CurrentValue);
                }
            }

            // The unit label shows only for the two temperature units and otherwise stays
            // collapsed from above.
            switch (parameterToEdit.MeasureUnit)
            {
                case MeasureUnits.UNIT_GAS_TEMP_C:
                    lblTemperatureMUnit.Visibility = Visibility.Visible;
                    lblTemperatureMUnit.Content = "°C";
                    break;
                case MeasureUnits.UNIT_GAS_TEMP_F:
                    lblTemperatureMUnit.Visibility = Visibility.Visible;
                    lblTemperatureMUnit.Content = "°F";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// After a Bind with a parameter that is not int range-valued, _boundedParameter is null
        /// here and only the manager handler is removed.
        /// </summary>
        public void Unbind()
        {
            if (_boundedParameter != null)
                _boundedParameter.PropertyChanged -= toBeBound_PropertyChanged;

            this.DataContext = null;
            PManager.PropertyChanged -= PManager_PropertyChanged;
        }

        /// <summary>
        /// On revoke, the yellow edit highlight is cleared before disabling so no pending edit
        /// remains marked.
        /// </summary>
        private void PManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ParameterManager.AllowUserToEditParameters))
                return;
            if (PManager.AllowUserToEditParameters)
            {
                this.Dispatcher.InvokeIfRequired(() => { this.IsEnabled = true; });
            }
            else
            {
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    spnValue.Background = new SolidColorBrush(Colors.Transparent);
                    this.IsEnabled = false;
                });
            }
        }

        /// <summary>
        /// The label is computed from the parameter's new CurrentValue, and the spinner is
        /// overwritten afterwards, discarding any unsent edit.
        /// </summary>
        private void toBeBound_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "CurrentValue")
                return;
            this.Dispatcher.InvokeIfRequired(() =>
            {
                LogController.AddLogTrace(_logger, $"Notify changed parameter with id: {_boundedParameter.UId} and name: {_boundedParameter.Name}. Its new value: {_boundedParameter.CurrentValue:0:00}. Its old value: {spnValue.Value}", "UI", "Control", "Parameter", "Developer");
                if (_boundedParameter.EventStateLabelGetter != null)
                {
                    if (_boundedParameter.MeasureUnit != MeasureUnits.UNIT_GAS_TEMP_C &&
                        _boundedParameter.MeasureUnit != MeasureUnits.UNIT_GAS_TEMP_F)
                    {
                        lblEventState.Content =
                            _boundedParameter.EventStateLabelGetter(_boundedParameter.CurrentValue);
                    }

                }

                spnValue.Value = _boundedParameter.CurrentValue;
            });
        }

        /// <summary>
        /// Returns without sending when edit permission is off or no int parameter is bound.
        /// </summary>
        private void BtnSendParameter_OnClick(object sender, RoutedEventArgs e)
        {
            if (!PManager.AllowUserToEditParameters)
                return;
            if (_boundedParameter == null)
                return;

            var spinnerValue = spnValue.Value;

            var paramToChange = new Param_SetValue();
            paramToChange.ParamId = _boundedParameter.UId;

            // A refresh_timeout value in minutes is sent unchanged; any other minute value is
            // multiplied by 60, so 5 is sent as "300"; all other units are sent as typed.
            if (_boundedParameter.ParameterSystemName == "refresh_timeout" && _boundedParameter.MeasureUnit == MeasureUnits.UNIT_MINUTE)
            {
                paramToChange.ParamData = spinnerValue.ToString(CultureInfo.InvariantCulture);
            }
           else if (_boundedParameter.MeasureUnit == MeasureUnits.UNIT_MINUTE)
            {
                paramToChange.ParamData = (spinnerValue * 60).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                paramToChange.ParamData = spinnerValue.ToString(CultureInfo.InvariantCulture);
            }

            var command = CommunicationManagerFactory.GetCommand_ParameterSetValue(paramToChange);
            Installation.GetInstance().CommunicationManager.SendCommand(command);

            // Clearing the background marks the value as sent.
            spnValue.Background = new SolidColorBrush(Colors.Transparent);

            // Both flags are set on every send, even when the sent value matches CurrentValue.
            Installation.GetInstance().IsNecessaryCompiling = true;
            Model.Configurations.ConfigurationModel.Instance.SetIsChanged(true);
            LogController.AddLogTrace(_logger, $"User has changed parameter with id: {_boundedParameter.UId} and name: {_boundedParameter.Name}. " +
                                               $"Its new value {spinnerValue:0:00} sent to the controller", "UI", "Control", "Parameter", "Developer");
        }

        /// <summary>
        /// Yellow marks an unsent edit from the spin buttons; key presses mark it the same way.
        /// </summary>
        private void spnValue_Spin(object sender, SpinEventArgs e)
        {
            spnValue.Background = new SolidColorBrush(Colors.Yellow);
        }

        private void spnValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            spnValue.Background = new SolidColorBrush(Colors.Yellow);
        }
    }
}
