/*
 * Edits an integer DALI smart-light option parameter through an option-set control, OptOptionSet,
 * and sends the chosen options to the controller when the send button is pressed. The constructor
 * stores the parameter's system name. Bind maps that name to a light function step and asks
 * LightDaliHelper for the options available for that step. Bind loads those options and the
 * current value into OptOptionSet and subscribes to changes on both the parameter and the
 * ParameterManager. Unbind removes both handlers, drops the parameter and clears the option set.
 * Edit permission is applied to the inner grid, grdMain, rather than to the whole control.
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
    /// Interaction logic for RangeValuedIntDaliOptionsWithButtonEditor.xaml
    /// </summary>
    public partial class RangeValuedIntDaliOptionsWithButtonEditor : UserControl, IParameterEditor
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Null before Bind and again after Unbind.
        /// </summary>
        IParameterRangeValued<int> _boundedParameter;

        static private ParameterManager PManager
        {
            get { return ParameterManager.GetInstance(); }
        }

        /// <summary>
        /// Editor for Int ranged valued parameters which holds its value 
        /// on a special mode, data, with its options.
        /// </summary>
        public RangeValuedIntDaliOptionsWithButtonEditor(string parameterSystemName)
        {
            InitializeComponent();

            // Kept for Bind, which works out the function step from it on every call.
            ParameterSystemName = parameterSystemName;

            // Sets only the starting state; Bind overwrites it.
            grdMain.IsEnabled = PManager.AllowUserToEditParameters;
        }

        string ParameterSystemName { get; set; }
        public void Bind(IParameter parameterToEdit)
        {

            // grdMain stays enabled while the options load; the last line of Bind sets it back to
            // the edit permission.
            grdMain.IsEnabled = true;

            IParameterRangeValued<int> bounded = parameterToEdit as IParameterRangeValued<int>;

            // Both flags stay true, so GetAvailableOptionSet is always asked for main and remote
            // options together.
            bool isMain = true;
            bool isRemote = true;
            if (parameterToEdit.Provider is IFunction)
            {
                var fn = parameterToEdit.Provider as IFunction;
                var preFn = PredefinedFunctionHelper.GetAsPredefinedFunction(fn) as FENTATIA.Model.PredefinedFunctions.FnSmartLight;
            }

            // A system name that matches no case below leaves the step as Undefined, and Undefined
            // is still passed to GetAvailableOptionSet.
            LightDaliHelper.FunctionStep fnStep = LightDaliHelper.FunctionStep.Undefined;

            switch (ParameterSystemName)
            {
                // Scenes s2 to s5 use the Scene step.
                case "smartlight_s2_option_par":
                case "smartlight_s3_option_par":
                case "smartlight_s4_option_par":
                case "smartlight_s5_option_par":
                    fnStep = LightDaliHelper.FunctionStep.Scene;
                    break;
                // Both room-presence options, on and off, use the RPresence step.
                case "smartlight_room_presence_on_option":
                case "smartlight_room_presence_off_option":
                    fnStep = LightDaliHelper.FunctionStep.RPresence;
                    break;
                case "smartlight_energy_save_action0_option":
                case "smartlight_energy_save_action1_option":
                    fnStep = LightDaliHelper.FunctionStep.EnergySave;
                    break;
                case "smartlight_day_time_on_option":
                case "smartlight_day_time_off_option":
                case "smartlight_night_time_on_option":
                case "smartlight_night_time_off_option":
                    fnStep = LightDaliHelper.FunctionStep.SetScene;
                    break;
                // Every sequence slot from 1a to 8b maps to the Sequence step.
                case "smartlight_sequence_option_1a":
                case "smartlight_sequence_option_1b":
                case "smartlight_sequence_option_2a":
                case "smartlight_sequence_option_2b":
                case "smartlight_sequence_option_3a":
                case "smartlight_sequence_option_3b":
                case "smartlight_sequence_option_4a":
                case "smartlight_sequence_option_4b":
                case "smartlight_sequence_option_5a":
                case "smartlight_sequence_option_5b":
                case "smartlight_sequence_option_6a":
                case "smartlight_sequence_option_6b":
                case "smartlight_sequence_option_7a":
                case "smartlight_sequence_option_7b":
                case "smartlight_sequence_option_8a":
                case "smartlight_sequence_option_8b":
                    fnStep = LightDaliHelper.FunctionStep.Sequence;
                    break;
                // RTC on and off options 0 to 7 share the TimerScene step, the same step the
                // disable-automations editor uses for its RTC enable parameters.
                case "smartlight_rtc0on_option":
                case "smartlight_rtc1on_option":
                case "smartlight_rtc2on_option":
                case "smartlight_rtc3on_option":
                case "smartlight_rtc4on_option":
                case "smartlight_rtc5on_option":
                case "smartlight_rtc6on_option":
                case "smartlight_rtc7on_option":
                case "smartlight_rtc0off_option":
                case "smartlight_rtc1off_option":
                case "smartlight_rtc2off_option":
                case "smartlight_rtc3off_option":
                case "smartlight_rtc4off_option":
                case "smartlight_rtc5off_option":
                case "smartlight_rtc6off_option":
                case "smartlight_rtc7off_option":
                    fnStep = LightDaliHelper.FunctionStep.TimerScene;
                    break;

            }

            // The option set is fetched anew on every Bind, after Unbind has emptied the control's
            // previous collection.
            Dictionary<SmartLightOptionSet, String> availableOptions =
            LightDaliHelper.GetInstance().GetAvailableOptionSet(fnStep, isMain, isRemote);

            // Unbind removes this subscription; two calls to Bind without Unbind between them
            // would subscribe twice.
            PManager.PropertyChanged += PManager_PropertyChanged;
            _boundedParameter = bounded;
            // OptOptionSet receives both the available options and the current value, so it can
            // show which options the value selects.
            OptOptionSet.SetupData(availableOptions, _boundedParameter.CurrentValue);
            this.DataContext = _boundedParameter;
            if (_boundedParameter != null)
            {
                _boundedParameter.PropertyChanged += toBeBound_PropertyChanged;
            }
            // Applies the edit permission after loading, replacing the true value set at the start
            // of Bind.
            grdMain.IsEnabled = PManager.AllowUserToEditParameters;
        }

        public void Unbind()
        {
            _boundedParameter.PropertyChanged -= toBeBound_PropertyChanged;
            if (_boundedParameter != null)
            {
                _boundedParameter.PropertyChanged -= toBeBound_PropertyChanged;
            }
            // Clearing the reference means the handlers and the send button have no parameter
            // until the next Bind.
            _boundedParameter = null;
            this.DataContext = null;
            // Empties the option collection, so the control shows no options until the next Bind
            // loads a set.
            OptOptionSet.AvailableOptionsSet.Clear();
            PManager.PropertyChanged -= PManager_PropertyChanged;
        }

        private void PManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every other ParameterManager property change is ignored.
            if (e.PropertyName != nameof(ParameterManager.AllowUserToEditParameters))
            {
                return;
            }
            // This handler writes grdMain directly, without going through the dispatcher.
            grdMain.IsEnabled = PManager.AllowUserToEditParameters;
        }

        private void toBeBound_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(_boundedParameter.CurrentValue))
            {
                return;
            }
            // Only the selection is refreshed from CurrentValue; the available options stay as
            // Bind loaded them.
            Dispatcher.InvokeIfRequired(() => OptOptionSet.SetupDataCurrentValue(_boundedParameter.CurrentValue));
        }

        private void BtnSendParameter_OnClick(object sender, RoutedEventArgs e)
        {
            // A click does nothing without edit permission.
            if (PManager.AllowUserToEditParameters == false)
            {
                return;
            }

            Param_SetValue setParValue = new Param_SetValue();
            setParValue.ParamId = _boundedParameter.UId;
            // The command carries the on-screen option data as invariant-culture text, not the
            // model's CurrentValue.
            setParValue.ParamData = OptOptionSet.SaveData().ToString(CultureInfo.InvariantCulture);
            
            (Installation.GetInstance()
                .CommunicationManager).SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(setParValue));
            // The installation is flagged for compilation and the configuration as changed; no
            // trace is logged for this send.
            Installation.GetInstance().IsNecessaryCompiling = true;
            ConfigurationModel.Instance.SetIsChanged(true);
        }
    }
}
