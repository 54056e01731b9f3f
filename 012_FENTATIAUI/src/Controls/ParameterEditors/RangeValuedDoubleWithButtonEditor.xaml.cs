/*
 * Lets the user edit a double range-valued parameter in a spinner and send it to the controller
 * with a button. Bind copies the parameter's bounds and current value into the spinner and
 * subscribes to both the parameter's and the parameter manager's PropertyChanged; Unbind removes
 * both subscriptions. CurrentValue notifications refresh the spinner and the event-state label on
 * the control's dispatcher. Editing turns the spinner yellow until a send clears it, and each send
 * also marks the installation as needing compiling and the configuration as changed.
 */
using System;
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
    /// Interaction logic for RangeValuedDoubleWithButtonEditor.xaml
    /// </summary>
    public partial class RangeValuedDoubleWithButtonEditor : IParameterEditor
    {
        /// <summary>
        /// Read through GetInstance on every access rather than kept in a field.
        /// </summary>
        private ParameterManager PManager => ParameterManager.GetInstance();

        /// <summary>
        /// When true, Bind switches the spinner to whole steps of 1 with no fractional part; only
        /// the flag-taking constructor can set it.
        /// </summary>
        private readonly bool _removeFloatValue;

        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A call with no arguments resolves to this overload rather than the optional-parameter
        /// one, so _removeFloatValue stays false.
        /// </summary>
        public RangeValuedDoubleWithButtonEditor()
        {
            InitializeComponent();
            IsEnabled = PManager.AllowUserToEditParameters;

        }

        public RangeValuedDoubleWithButtonEditor(bool removeFloatValue = false)
        {
            InitializeComponent();
            IsEnabled = PManager.AllowUserToEditParameters;
            _removeFloatValue = removeFloatValue;
        }
        /// <summary>
        /// Null when Bind received a parameter that is not IParameterRangeValued&lt;double&gt;; the
        /// send handler then returns early and no parameter subscription exists.
        /// </summary>
        private IParameterRangeValued<double> _boundedParameter;

        /// <summary>
        /// Each call adds a handler to the manager, so every Bind should be matched by an Unbind
        /// before binding again, or the handler runs more than once.
        /// </summary>
        public void Bind(IParameter parameterToEdit)
        {
            if (_removeFloatValue)
            {
                spnValue.Increment = 1;
                spnValue.IsFloatValue = false;
            }
            PManager.PropertyChanged += PManager_PropertyChanged;

            // Hidden first so the unit label only shows when one of the temperature branches below
            // turns it on.
            lblTemperatureMUnit.Visibility = Visibility.Collapsed;

            _boundedParameter = parameterToEdit as IParameterRangeValued<double>;
            this.DataContext = _boundedParameter;

            if (_boundedParameter != null)
            {
                // The double bounds and value are converted to the spinner's decimal type with the
                // invariant culture.
                spnValue.MinValue = Convert.ToDecimal(_boundedParameter.MinValue, CultureInfo.InvariantCulture);
                spnValue.MaxValue = Convert.ToDecimal(_boundedParameter.MaxValue, CultureInfo.InvariantCulture);

                spnValue.Value = Convert.ToDecimal(_boundedParameter.CurrentValue, CultureInfo.InvariantCulture);

                // Removed again in Unbind; without that the parameter keeps a reference to this
                // control.
                _boundedParameter.PropertyChanged += toBeBound_PropertyChanged;
            }

            // When a state-label getter exists, temperature units only show the unit label, and
            // every other unit gets the getter's text for the current value.
            if (_boundedParameter != null && _boundedParameter.EventStateLabelGetter != null)
            {
                if (parameterToEdit.MeasureUnit == MeasureUnits.UNIT_GAS_TEMP_C)
                {
                    lblTemperatureMUnit.Visibility = Visibility.Visible;
                    lblTemperatureMUnit.Content = "°C";
                }
                else if (parameterToEdit.MeasureUnit == MeasureUnits.UNIT_GAS_TEMP_F)
                {
                    lblTemperatureMUnit.Visibility = Visibility.Visible;
                    lblTemperatureMUnit.Content = "°F";
                }
                else
                {
                    lblEventState.Content = _boundedParameter.EventStateLabelGetter(_boundedParameter.CurrentValue);
                }
            }

            // Runs whether or not a getter exists, so a temperature parameter with no getter still
            // shows its unit.
            if (parameterToEdit.MeasureUnit == MeasureUnits.UNIT_GAS_TEMP_C )
            {
                lblTemperatureMUnit.Visibility = Visibility.Visible;
                lblTemperatureMUnit.Content = "°C";
            }
            else if (parameterToEdit.MeasureUnit == MeasureUnits.UNIT_GAS_TEMP_F)
            {
                lblTemperatureMUnit.Visibility = Visibility.Visible;
                lblTemperatureMUnit.Content = "°F";
            }
        }

        /// <summary>
        /// After a Bind with a parameter of another type, _boundedParameter is null here and only
        /// the manager handler is removed.
        /// </summary>
        public void Unbind()
        {
            if (_boundedParameter != null)
                _boundedParameter.PropertyChanged -= toBeBound_PropertyChanged;

            this.DataContext = null;
            PManager.PropertyChanged -= PManager_PropertyChanged;
        }

        /// <summary>
        /// Only AllowUserToEditParameters matters; revoking permission also clears the yellow
        /// highlight, so no edit still looks pending while the control is disabled.
        /// </summary>
        private void PManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ParameterManager.AllowUserToEditParameters))
            {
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
        }

        /// <summary>
        /// Any unsent edit is overwritten with the parameter's CurrentValue, but the yellow
        /// background is left as it was.
        /// </summary>
        private void toBeBound_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentValue")
            {
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    LogController.AddLogTrace(_logger, $"Notify changed parameter with id: {_boundedParameter.UId} and name: {_boundedParameter.Name}. Its new value: {_boundedParameter.CurrentValue:0:00}. Its old value: {spnValue.Value}", "UI", "Control", "Parameter", "Developer");

                    if (_boundedParameter.EventStateLabelGetter != null)
                    {
                        if (_boundedParameter.MeasureUnit != MeasureUnits.UNIT_GAS_TEMP_C &&
                            _boundedParameter.MeasureUnit != MeasureUnits.UNIT_GAS_TEMP_F)
                        {
                            // The label is built from spnValue.Value as it is at this moment,
                            // before the assignment below writes the new CurrentValue into the
                            // spinner.
                            lblEventState.Content =
                                _boundedParameter.EventStateLabelGetter(Convert.ToDouble(spnValue.Value));
                        }

                    }

                    spnValue.Value = Convert.ToDecimal(_boundedParameter.CurrentValue, CultureInfo.InvariantCulture);
                });
            }
        }

        /// <summary>
        /// Yellow marks a value that has been edited but not yet sent; sending or losing edit
        /// permission sets it back to transparent.
        /// </summary>
        private void spnValue_Spin(object sender, SpinEventArgs e)
        {
            spnValue.Background = new SolidColorBrush(Colors.Yellow);
        }
        private void spnValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            spnValue.Background = new SolidColorBrush(Colors.Yellow);
        }

        /// <summary>
        /// The spinner's decimal is formatted with the invariant culture, so 12.5 is sent as
        /// "12.5"; the bound parameter's CurrentValue is not written here.
        /// </summary>
        private void BtnSendParameter_OnClick(object sender, RoutedEventArgs e)
        {
            if (_boundedParameter == null)
                return;

            var spinnerValue = spnValue.Value;

            var paramToChange = new Param_SetValue();
            paramToChange.ParamId = _boundedParameter.UId;
            paramToChange.ParamData = spinnerValue.ToString(CultureInfo.InvariantCulture).Replace(",", ".");

            var command = CommunicationManagerFactory.GetCommand_ParameterSetValue(paramToChange);
            Installation.GetInstance().CommunicationManager.SendCommand(command);

            spnValue.Background = new SolidColorBrush(Colors.Transparent);

            // Both flags are set after every send, even when the sent value equals the current
            // one.
            Installation.GetInstance().IsNecessaryCompiling = true;
            Model.Configurations.ConfigurationModel.Instance.SetIsChanged(true);
            LogController.AddLogTrace(_logger, $"User has changed parameter with id: {_boundedParameter.UId} and name: {_boundedParameter.Name}. Its new value {spinnerValue:0:00} sent to the controller", "UI", "Control", "Parameter", "Developer");
        }
    }
}
