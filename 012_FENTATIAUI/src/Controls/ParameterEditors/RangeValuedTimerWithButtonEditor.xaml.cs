/*
 * Edits an integer timer parameter through the DeValue editor and sends the edited value to the
 * controller when the send button is pressed. In Bind, and on every change to CurrentValue,
 * DateTimeToIntConverter turns the stored integer into DeValue's edit value. When sending, the
 * converter turns the edit value back into an integer. Bind subscribes to the parameter and to the
 * ParameterManager for changes in edit permission, and Unbind removes both subscriptions. Bind,
 * Unbind and the send button each check for a null parameter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NLog;
using FENTATIA.Model.Parameters;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.SharedUIConverter;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ParameterEditors
{
    /// <summary>
    /// Interaction logic for RangeValuedTimerWithButtonEditor.xaml
    /// </summary>
    public partial class RangeValuedTimerWithButtonEditor : UserControl, IParameterEditor
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        IParameterRangeValued<int> _boundedParameter;

        static private ParameterManager PManager
        {
            get { return ParameterManager.GetInstance(); }
        }

        /// <summary>
        /// One converter instance, created in the constructor, serves both directions: Convert for
        /// display and ConvertBack for sending.
        /// </summary>
        private DateTimeToIntConverter DateTimeToIntCnv { get; set; }

        /// <summary>
        /// Editor for Int ranged valued parameters which holds its value 
        /// on a special mode, timer, with its options.
        /// </summary>
        public RangeValuedTimerWithButtonEditor()
        {
            InitializeComponent();
            // Must exist before Bind, which needs it to fill DeValue.
            DateTimeToIntCnv = new DateTimeToIntConverter();
            this.IsEnabled = PManager.AllowUserToEditParameters;
        }

        public void Bind(IParameter parameterToEdit)
        {
            // The as cast gives null when the parameter is not IParameterRangeValued<int>; the
            // null checks here, in Unbind and in the send handler cover that case.
            IParameterRangeValued<int> bounded = parameterToEdit as IParameterRangeValued<int>;
            // This subscription is added even when no int parameter is bound, so Unbind must still
            // be called to remove it.
            PManager.PropertyChanged += PManager_PropertyChanged;
            _boundedParameter = bounded;
            this.DataContext = _boundedParameter;
            if (_boundedParameter != null)
            {
                // DeValue is refreshed only when a parameter is bound; with null, it keeps
                // whatever it showed before.
                DeValue.EditValue = DateTimeToIntCnv.Convert(_boundedParameter.CurrentValue, null, null, CultureInfo.InvariantCulture);
                _boundedParameter.PropertyChanged += toBeBound_PropertyChanged;
            }
        }

        public void Unbind()
        {
            // Bind can store null, so the handler is removed only when a parameter exists.
            if (_boundedParameter != null)
                _boundedParameter.PropertyChanged -= toBeBound_PropertyChanged;
            this.DataContext = null;
            PManager.PropertyChanged -= PManager_PropertyChanged;
        }

        private void PManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every other ParameterManager property change is ignored.
            if (e.PropertyName != nameof(ParameterManager.AllowUserToEditParameters))
            {
                return;
            }
            if (PManager.AllowUserToEditParameters == true)
            {
                Dispatcher.InvokeIfRequired(() => this.IsEnabled = true);
            }
            else
            {
                Dispatcher.InvokeIfRequired(() => this.IsEnabled = false);
            }
        }

        private void toBeBound_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(_boundedParameter.CurrentValue))
            {
                return;
            }
            // The log entry is made before DeValue is refreshed below, so EditValue still holds
            // the previous display value. The "0:00" format writes 125 as "1:25".
            Dispatcher.InvokeIfRequired(() => LogController.AddLogTrace(_logger,
                $"Notify changed parameter with id: {_boundedParameter.UId} and name: {_boundedParameter.Name}. " +
                $"Its new value: {_boundedParameter.CurrentValue.ToString("0:00")}. " +
                $"Its old value: {DeValue.EditValue}", "UI", "Control", "Parameter", "Developer"));

            // Uses the same conversion as Bind, so the display follows changes to the model made
            // elsewhere.
            Dispatcher.InvokeIfRequired(() => DeValue.EditValue = DateTimeToIntCnv.Convert(_boundedParameter.CurrentValue, null, null, CultureInfo.InvariantCulture));
        }

        private void BtnSendParameter_OnClick(object sender, RoutedEventArgs e)
        {
            if (PManager.AllowUserToEditParameters == false)
            {
                return;
            }
            // Nothing is sent when no int parameter is bound.
            if (_boundedParameter == null)
            {
                return;
            }

            Param_SetValue setParValue = new Param_SetValue();
            setParValue.ParamId = _boundedParameter.UId;
            // DeValue's edit value is converted back to an integer and sent as invariant-culture
            // integer text.
            int editedValue = Convert.ToInt32(DateTimeToIntCnv.ConvertBack(DeValue.EditValue, typeof(int), null, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            setParValue.ParamData = editedValue.ToString(CultureInfo.InvariantCulture);

            (Installation.GetInstance()
                .CommunicationManager).SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(setParValue));
            // As in the other editors, the installation is flagged for compilation and the
            // configuration as changed.
            Installation.GetInstance().IsNecessaryCompiling = true;
            ConfigurationModel.Instance.SetIsChanged(true);

            // The trace logs the model's CurrentValue, not editedValue.
            LogController.AddLogTrace(_logger,
                $"User has changed parameter with id: {_boundedParameter.UId} and name: {_boundedParameter.Name}. " +
                $"Its new value {_boundedParameter.CurrentValue.ToString("0:00")} sent to the controller", "UI", "Control", "Parameter", "Developer");
        }
    }
}
