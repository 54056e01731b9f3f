/*
 * Edits an integer DALI smart-light parameter through a check list of enable-automation choices,
 * OptEnableAutomation, and sends the edited value to the controller when the send button is
 * pressed. The constructor picks the choice set from the parameter's system name. Bind then loads
 * that set and the parameter's current value into the check list and subscribes to change events
 * on both the parameter and the ParameterManager. Later changes to CurrentValue refresh the check
 * list, and changes to edit permission enable or disable the whole control. Each Bind must be
 * followed by Unbind, because Bind adds event handlers that only Unbind removes.
 */
using System;
using System.Collections.Generic;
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
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.SharedUIConverter;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ParameterEditors
{
    /// <summary>
    /// Interaction logic for RangeValuedIntDaliDisableAutomationsWithButtonEditor.xaml
    /// </summary>
    public partial class RangeValuedIntDaliDisableAutomationsWithButtonEditor : UserControl, IParameterEditor
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of this editor.
        /// </summary>
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set by Bind and read by the event handlers and the send button; it stays null until Bind
        /// runs.
        /// </summary>
        IParameterRangeValued<int> _boundedParameter;

        /// <summary>
        /// Fetched through GetInstance on every access instead of being stored; it supplies the
        /// edit permission and the event that reports changes to it.
        /// </summary>
        static private ParameterManager PManager
        {
            get { return ParameterManager.GetInstance(); }
        }

        /// <summary>
        /// Each instance holds the set built for its own parameter, and Bind passes that set to the
        /// check list.
        /// </summary>
        private Dictionary<SmartLightEnableAutomationSet, String> AvailableAutomations { get; set; }

        /// <summary>
        /// Editor for Int ranged valued parameters which holds its value 
        /// on a special mode, data, with its options.
        /// </summary>
        public RangeValuedIntDaliDisableAutomationsWithButtonEditor(string parName)
        {
            InitializeComponent();
            // Must run before Bind, which reads AvailableAutomations; the name passed here, not
            // the parameter bound later, decides which choice set is shown.
            SetupAvailableAutomations(parName);

            // Sets only the starting enabled state; later permission changes reach the control
            // only after Bind subscribes to PManager.
            this.IsEnabled = PManager.AllowUserToEditParameters;

        }

        private void SetupAvailableAutomations(string parName)
        {
            // Starts as an empty dictionary, so a name that matches no case below leaves the check
            // list with no choices rather than a null set.
            AvailableAutomations = new Dictionary<SmartLightEnableAutomationSet, string>();
            switch (parName)
            {
                // The four day and night enable parameters use the SetScene choice set.
                case "smartlight_day_time_off_enable":
                case "smartlight_day_time_on_enable":
                case "smartlight_night_time_off_enable":
                case "smartlight_night_time_on_enable":
                    AvailableAutomations =
                        LightDaliHelper.GetInstance().GetEnableAutomation(LightDaliHelper.FunctionStep.SetScene);
                    break;
                // All sixteen RTC on and off enable parameters share the TimerScene choice set.
                case "smartlight_rtc0on_enable":
                case "smartlight_rtc1on_enable":
                case "smartlight_rtc2on_enable":
                case "smartlight_rtc3on_enable":
                case "smartlight_rtc4on_enable":
                case "smartlight_rtc5on_enable":
                case "smartlight_rtc6on_enable":
                case "smartlight_rtc7on_enable":
                case "smartlight_rtc0off_enable":
                case "smartlight_rtc1off_enable":
                case "smartlight_rtc2off_enable":
                case "smartlight_rtc3off_enable":
                case "smartlight_rtc4off_enable":
                case "smartlight_rtc5off_enable":
                case "smartlight_rtc6off_enable":
                case "smartlight_rtc7off_enable":
                    AvailableAutomations =
                        LightDaliHelper.GetInstance().GetEnableAutomation(LightDaliHelper.FunctionStep.TimerScene);
                    break;
            }
        }

        public void Bind(IParameter parameterToEdit)
        {
            IParameterRangeValued<int> bounded = parameterToEdit as IParameterRangeValued<int>;
            // Unbind removes this subscription; binding a second time without Unbind would attach
            // the handler twice, and it would then run twice per event.
            PManager.PropertyChanged += PManager_PropertyChanged;
            _boundedParameter = bounded;

            // The check list receives both the choice set and the stored value, so it can mark
            // which choices are already set.
            OptEnableAutomation.SetupData(AvailableAutomations, _boundedParameter.CurrentValue);

            // The XAML bindings read from the DataContext; Unbind sets it back to null.
            this.DataContext = _boundedParameter;
            if (_boundedParameter != null)
            {
                // From here on, changes to CurrentValue made elsewhere are pushed into the check
                // list.
                _boundedParameter.PropertyChanged += toBeBound_PropertyChanged;
            }
        }

        public void Unbind()
        {
            // Removes the handler Bind added; the parameter reference itself is kept.
            _boundedParameter.PropertyChanged -= toBeBound_PropertyChanged;
            this.DataContext = null;
            PManager.PropertyChanged -= PManager_PropertyChanged;
        }

        private void PManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the edit permission matters here; every other ParameterManager property change
            // is ignored.
            if (e.PropertyName != nameof(ParameterManager.AllowUserToEditParameters))
            {
                return;
            }
            if (PManager.AllowUserToEditParameters == true)
            {
                // Both branches pass the new permission to IsEnabled through
                // Dispatcher.InvokeIfRequired, the same path the parameter handler uses for its UI
                // updates.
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
            // The log entry is made before the check list is refreshed below, so SaveData still
            // returns the list's previous state and can be reported as the old value. The "0:00"
            // custom format writes 125 as "1:25" and 5 as "0:05".
            Dispatcher.InvokeIfRequired(() => LogController.AddLogTrace(_logger,
                $"Notify changed parameter with id: {_boundedParameter.UId} and name: {_boundedParameter.Name}. " +
                $"Its new value: {_boundedParameter.CurrentValue.ToString("0:00")}. " +
                $"Its old value: {OptEnableAutomation.SaveData()}", "UI", "Control", "Parameter", "Developer"));

            // Only the current value is reloaded, so the choice set stays as Bind loaded it.
            Dispatcher.InvokeIfRequired(() => OptEnableAutomation.SetupDataCurrentValue(_boundedParameter.CurrentValue));
        }

        private void BtnSendParameter_OnClick(object sender, RoutedEventArgs e)
        {
            // Permission is checked again here, so a click does nothing whenever editing is not
            // allowed.
            if (PManager.AllowUserToEditParameters == false)
            {
                return;
            }

            // The command carries the parameter's UId together with the check list's data, not the
            // model's CurrentValue.
            Param_SetValue setParValue = new Param_SetValue();
            setParValue.ParamId = _boundedParameter.UId;
            // The check list's state is sent, as invariant-culture text.
            setParValue.ParamData = OptEnableAutomation.SaveData().ToString(CultureInfo.InvariantCulture);

            (Installation.GetInstance()
                .CommunicationManager).SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(setParValue));
            // After the command is sent, the installation is flagged as needing compilation and
            // the configuration as changed.
            Installation.GetInstance().IsNecessaryCompiling = true;
            ConfigurationModel.Instance.SetIsChanged(true);

            // The trace reports CurrentValue as read from the model, not the data that was just
            // sent.
            LogController.AddLogTrace(_logger,
                $"User has changed parameter with id: {_boundedParameter.UId} and name: {_boundedParameter.Name}. " +
                $"Its new value {_boundedParameter.CurrentValue.ToString("0:00")} sent to the controller", "UI", "Control", "Parameter", "Developer");
        }
    }
}
