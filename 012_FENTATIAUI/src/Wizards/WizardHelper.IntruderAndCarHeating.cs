/*
 * Builds and runs the modal wizards that add or edit an intruder siren, a secondary intruder zone
 * and a car heating function, and assembles the step pages for a roller blind without tilt. Each
 * Add or Edit method runs the same sequence: show a wait cursor, register the dialog invoker
 * handlers, build a Wizard3 window and a view model in Add or Edit mode, and store a new
 * WizardController in the static _currentWizardController field, overwriting the previous one. It
 * then loads pages from the matching GetPages method, clears the cursor and blocks on ShowDialog.
 * A confirmed dialog writes the function through CurrInstallation, with Insert when adding and
 * Update when editing. A cancelled add deletes the signals the new function consumed, and the
 * handlers are unregistered before every return.
 */
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.Rollerblind002;

namespace FENTATIA.UI.Wizards
{
   public static partial class WizardHelper
   {
      //
      // Intruder Siren
      //

      private static IList<WizardStepPage> GetPages_IntruderSiren001(FnIntruderSiren001 vModel)
      {
         // Pages are added one by one, and the order of the additions is the order handed to
         // SetupPages.
         var stepPages = new List<WizardStepPage>();

         // The siren configuration step gets the Outputs collection itself, so what it changes is
         // the same object linked again on the siren output page below.
         stepPages.Add(new AddFunction.IntruderSiren001.Step_10(vModel.Outputs, UILabels.SirenConfiguration.ToLocalizationKey()));
         // Alarm-only signals and trigger signals each get their own link page, and both pass
         // false for the two flags.
         stepPages.Add(new SharedSteps.SignalLink(vModel.AlarmOnlySignals, UILabels.FxAlarmSignals.ToLocalizationKey(), false, false));
         stepPages.Add(new SharedSteps.SignalLink(vModel.TriggerSignals, UILabels.TriggerSignals.ToLocalizationKey(), false, false));
         // The same Outputs object that Step_10 configures is also shown as a plain signal link
         // for the siren output.
         stepPages.Add(new SharedSteps.SignalLink(vModel.Outputs, UILabels.SirenOutput.ToLocalizationKey(), false, false));
         // The reset page takes its label straight from the localization key tree rather than
         // converting a UILabels value, and it is the only page in this list whose third argument
         // is true.
         stepPages.Add(new SharedSteps.SignalLink(vModel.ResetSignals, FENTATIA.Localization.Keys.Wizards.CommonEntries.ResetSignals, true, false));
         // These last two pages, signal status and current location, close every page list in this
         // file; the location step receives the raw function, not the wrapper model.
         stepPages.Add(new SharedSteps.FunctionSignalStatus());
         stepPages.Add(new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction));

         return stepPages;
      }

      /// <summary>
      /// Edits an existing siren function and returns the object that CurrInstallation.Update gives
      /// back, or null when the dialog is not confirmed. The wait cursor covers only the setup and
      /// is cleared before ShowDialog, because the dialog blocks until the user closes it.
      /// </summary>
      private static IFunction EditFunctionIntruderSiren001(IFunction function)
      {
         // Cursor
         Mouse.OverrideCursor = Cursors.Wait;

         // Register global dialog service
         WizardHelper.RegisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // Create the wizard screen
         var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsiren-80x80.png", false, true);

         // Title and subtitle are localization keys, not display text: the generic edit-function
         // title plus the siren function type.
         wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
         wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Alarm.Siren.FunctionType;

         // Create the specific model
         var viewModel = new AddFunction.IntruderSiren001.FnViewModel(function, Modalities.Edit);

         // Create the wizard model
         _currentWizardController = new WizardController(wizard, viewModel);

         // Create the wizard steps
         _currentWizardController.SetupPages(GetPages_IntruderSiren001(viewModel.CurrentFunction));

         // Return value
         IFunction returnValue = null;

         // Cursor
         Mouse.OverrideCursor = null;

         // Show the wizard
         if (_currentWizardController.ShowDialog() == true)
         {
            // Get the viewmodel
            var vModel = _currentWizardController.WzModel as AddFunction.IntruderSiren001.FnViewModel;

            // Update installation
            returnValue = CurrInstallation.Update(vModel.CurrentFunction.RawFunction, vModel.AdditionaInfo, false, false) as IFunction;
         }

         // Remove dialog global service
         WizardHelper.UnregisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // On the cancel path returnValue is still null, and the handlers registered at the start
         // have already been removed on both paths.
         return returnValue;
      }

      //
      // Intruder Secondary
      //

      private static IFunction EditFunctionIntruderSecondary002(IFunction function)
      {
         // Cursor
         Mouse.OverrideCursor = Cursors.Wait;

         // Register global dialog service
         WizardHelper.RegisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // Create the wizard screen
         var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png", false, false);

         // The zone wizard uses the same subtitle key for edit and add; only the title key tells
         // the two modes apart.
         wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
         wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Alarm.IntruderAlarm.Zone.FunctionType;

         // Create the specific model
         var viewModel = new AddFunction.IntruderSec002.FnViewModel(function, Modalities.Edit);

         // Create the wizard model
         _currentWizardController = new WizardController(wizard, viewModel);

         // Create the wizard steps
         _currentWizardController.SetupPages(GetPages_IntruderSecondary002(viewModel.CurrentFunction));

         // Return value
         IFunction returnValue = null;

         // Cursor
         Mouse.OverrideCursor = null;

         // Show the wizard
         if (_currentWizardController.ShowDialog() == true)
         {
            // Get the viewmodel
            var vModel = _currentWizardController.WzModel as AddFunction.IntruderSec002.FnViewModel;

            // Update installation
            returnValue = CurrInstallation.Update(vModel.CurrentFunction.RawFunction, vModel.AdditionaInfo, false, false) as IFunction;
         }

         // Remove dialog global service
         WizardHelper.UnregisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // Callers get null unless ShowDialog returned true and Update produced an IFunction.
         return returnValue;
      }

      /// <summary>
      /// Creates a secondary intruder zone under the given location. The view model is built from
      /// the parent in Add mode, so the function exists while the wizard runs but is only inserted
      /// into the installation when the dialog is confirmed.
      /// </summary>
      public static IFunction AddFunctionIntruderSecondary002(ILocation parent)
      {
         // Cursor
         Mouse.OverrideCursor = Cursors.Wait;

         // Register global dialog service
         WizardHelper.RegisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // Create the wizard screen
         var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxIntruderSecondary.png", false, true);

         // The add title key is used here, while the subtitle matches the edit wizard for the same
         // function type.
         wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
         wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Alarm.IntruderAlarm.Zone.FunctionType;

         // Create the specific model
         var viewModel = new AddFunction.IntruderSec002.FnViewModel(parent, Modalities.Add);

         // Create the wizard model
         _currentWizardController = new WizardController(wizard, viewModel);

         // Create the wizard steps
         _currentWizardController.SetupPages(GetPages_IntruderSecondary002(viewModel.CurrentFunction));

         // Return value
         IFunction returnValue = null;

         // Cursor
         Mouse.OverrideCursor = null;

         // Show the wizard
         if (_currentWizardController.ShowDialog() == true)
         {
            // Get the viewmodel
            var vModel = _currentWizardController.WzModel as AddFunction.IntruderSec002.FnViewModel;

            // Update installation
            returnValue = CurrInstallation.Insert(vModel.CurrentFunction.RawFunction, null) as IFunction;
         }
         else // User hit Cancel, we need to delete already created object in the form
         {
            // This uses the local viewModel, not WzModel, so the cleanup still reaches the
            // function built before the dialog opened; it removes the signals that function
            // consumed, because Insert never ran for it.
            Installation.DeleteFunctionConsumedSignals(viewModel.CurrentFunction.RawFunction);
         }

         // Remove dialog global service
         WizardHelper.UnregisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // Returns the inserted function on confirmation, otherwise null after the cleanup above.
         return returnValue;
      }

      /// <summary>
      /// Every feedback link page here gets its own child AlarmOutputOptions page, so each feedback
      /// output keeps separate options.
      /// </summary>
      private static IList<WizardStepPage> GetPages_IntruderSecondary002(FnIntruderSec002 vModel)
      {
         var stepPages = new List<WizardStepPage>();

         // Alarm signals use the two-integer-range step instead of a plain link, with the flag
         // false.
         stepPages.Add(new SharedSteps.FunctionSignalsWithTwoIntRange(vModel.AlarmSignals, UILabels.AlarmSignals.ToLocalizationKey(), false));
         
         // The first feedback link is paired with Feedbacks_FeedbackOptions; the child options
         // page gets true and false as its flag arguments.
         var feedbacksStep = new SharedSteps.SignalLink(vModel.FeedbacksFeedback, UILabels.Feedback1.ToLocalizationKey(), false, false);
         feedbacksStep.AddChildStepPage(new SharedSteps.AlarmOutputOptions(vModel.Feedbacks_FeedbackOptions, true, FENTATIA.Localization.Keys.Wizards.CommonEntries.Options, false));
         stepPages.Add(feedbacksStep);
         
         // The second feedback link is bound to the alarm status and paired with its own options
         // object.
         var feedbackStep = new SharedSteps.SignalLink(vModel.FeedbacksAlarmStatus, UILabels.Feedback2.ToLocalizationKey(), false, false);
         feedbackStep.AddChildStepPage(new SharedSteps.AlarmOutputOptions(vModel.Feedbacks_AlarmStatusOptions, true, FENTATIA.Localization.Keys.Wizards.CommonEntries.Options, false));
         stepPages.Add(feedbackStep);
         
         // The buzzer link follows the same pattern with Feedbacks_BuzzerOptions.
         var feedbacksBuzzerStep = new SharedSteps.SignalLink(vModel.FeedbacksBuzzer, UILabels.Buzzer.ToLocalizationKey(), false, false);
         feedbacksBuzzerStep.AddChildStepPage(new SharedSteps.AlarmOutputOptions(vModel.Feedbacks_BuzzerOptions, true, FENTATIA.Localization.Keys.Wizards.CommonEntries.Options, false));
         stepPages.Add(feedbacksBuzzerStep);
         
         // Stress lights take a two-integer-range page with no child options page.
         stepPages.Add(new SharedSteps.FunctionSignalsWithTwoIntRange(vModel.FeedbacksStressLight, UILabels.StressLights.ToLocalizationKey(), false));
         // Force armed and force disarmed use the dedicated override steps, each with the flag
         // true.
         stepPages.Add(new SharedSteps.OverrideOn(vModel.OverrideOn, UILabels.ForceArmed.ToLocalizationKey(), true));
         stepPages.Add(new SharedSteps.OverrideOff(vModel.OverrideOff, UILabels.ForceDisarmed.ToLocalizationKey(), true));
         stepPages.Add(new SharedSteps.FunctionSignalStatus());
         stepPages.Add(new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction));

         return stepPages;
      }

      //
      // Car Heating
      //

      private static IList<WizardStepPage> GetPages_CarHeating001(FnCarHeating001 vModel)
      {
         // A collection initializer supplies the first three fixed pages; the rest are appended
         // below because some carry child pages.
         var stepPages = new List<WizardStepPage>
                            {
                               new SharedSteps.FunctionSignalsWithTwoIntRange(vModel.ManualInput, UILabels.OnOffSignals.ToLocalizationKey(), false),
                               new SharedSteps.SignalLink(vModel.Outputs, FENTATIA.Localization.Keys.Wizards.CommonEntries.ControlledOutputs, false, false),
                               new SharedSteps.SignalLink(vModel.Feedback, FENTATIA.Localization.Keys.Wizards.CommonEntries.FeedbackSignals, false, false)
                            };

         // The sensor step and the setpoint step both receive vModel.Temperature, so the setpoint
         // and pre-setting time page edits the same object the sensor page configures.
         var temperatureSensor = new AddFunction.CarHeating001.Step_TemperatureSensor(vModel.Temperature, UILabels.OutdoorTemperatureSensor.ToLocalizationKey(), false);
         var setpointAndPreSettingTime = new AddFunction.CarHeating001.Step_Temperature(vModel.Temperature, UILabels.SetpointAndPreSettingTime.ToLocalizationKey());
         
         // The setpoint page is attached as a child of the sensor page rather than added to the
         // top-level list.
         temperatureSensor.AddChildStepPage(setpointAndPreSettingTime);
         stepPages.Add(temperatureSensor);
         // The calendar page is bound to the function's Scheduler and passes false for both flags.
         stepPages.Add(new SharedSteps.CalendarV2(vModel.Scheduler, FENTATIA.Localization.Keys.Wizards.CommonEntries.Calendars, false, false));

         // The stop-automation page carries the force-on and force-off pages as children, so they
         // appear under it and not as separate top-level steps.
         var stopAutomation = new SharedSteps.FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UILabels.StopAutomation.ToLocalizationKey(), true);
         stopAutomation.AddChildStepPage(new SharedSteps.OverrideOn(vModel.OverrideOn, UILabels.ForceOutputOn.ToLocalizationKey(), true));
         stopAutomation.AddChildStepPage(new SharedSteps.OverrideOff(vModel.OverrideOff, UILabels.ForceOutputOff.ToLocalizationKey(), true));
         
         // The parent is added only after both children are attached.
         stepPages.Add(stopAutomation);
         stepPages.Add(new SharedSteps.FunctionSignalStatus());
         stepPages.Add(new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction));

         return stepPages;
      }

      /// <summary>
      /// Adds a car heating function under the parent location. It follows the same add sequence as
      /// the secondary zone: Insert on confirmation, deletion of consumed signals on cancel.
      /// </summary>
      public static IFunction AddFunctionCarHeating001(ILocation parent)
      {
         // Cursor
         Mouse.OverrideCursor = Cursors.Wait;

         // Register global dialog service
         WizardHelper.RegisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // Create the wizard screen
         var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxcarheating-80x80.png", false, true);

         // Add title plus the car heating function type as subtitle, both as localization keys.
         wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
         wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.CarHeating.FunctionType;

         // Create the specific model
         var viewModel = new AddFunction.CarHeating001.FnViewModel(parent, Modalities.Add);

         // Create the wizard model
         _currentWizardController = new WizardController(wizard, viewModel);

         // Create the wizard steps
         _currentWizardController.SetupPages(GetPages_CarHeating001(viewModel.CurrentFunction));

         // Return value
         IFunction returnValue = null;

         // Cursor
         Mouse.OverrideCursor = null;

         // Show the wizard
         if (_currentWizardController.ShowDialog() == true)
         {
            // Get the viewmodel
            var vModel = _currentWizardController.WzModel as AddFunction.CarHeating001.FnViewModel;

            // Update installation
            returnValue = CurrInstallation.Insert(vModel.CurrentFunction.RawFunction, null) as IFunction;
         }
         else // User hit Cancel, we need to delete already created object in the form
         {
            // As in the zone wizard, the cleanup runs on the view model created before ShowDialog.
            Installation.DeleteFunctionConsumedSignals(viewModel.CurrentFunction.RawFunction);
         }

         // Remove dialog global service
         WizardHelper.UnregisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // Null here means the wizard was cancelled and the function was not inserted.
         return returnValue;
      }

      /// <summary>
      /// Edits an existing car heating function through the same page list as the add wizard, but
      /// commits with Update and does no cleanup on cancel.
      /// </summary>
      public static IFunction EditFunctionCarHeating001(IFunction function)
      {
         // Cursor
         Mouse.OverrideCursor = Cursors.Wait;

         // Register global dialog service
         WizardHelper.RegisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // Create the wizard screen
         var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxcarheating-80x80.png", false, false);

         // Edit title with the same car heating subtitle used when adding.
         wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
         wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.CarHeating.FunctionType;

         // Create the specific model
         var viewModel = new AddFunction.CarHeating001.FnViewModel(function, Modalities.Edit);

         // Create the wizard model
         _currentWizardController = new WizardController(wizard, viewModel);

         // Create the wizard steps
         _currentWizardController.SetupPages(GetPages_CarHeating001(viewModel.CurrentFunction));

         // Return value
         IFunction returnValue = null;

         // Cursor
         Mouse.OverrideCursor = null;

         // Show the wizard
         if (_currentWizardController.ShowDialog() == true)
         {
            // Get the viewmodel
            var vModel = _currentWizardController.WzModel as AddFunction.CarHeating001.FnViewModel;

            // Update installation
            returnValue = CurrInstallation.Update(vModel.CurrentFunction.RawFunction, vModel.AdditionaInfo, false, false) as IFunction;
         }

         // Remove dialog global service
         WizardHelper.UnregisterInvokerHandlers(WizardHelper.ConfigurationModel.Dialog.DialogInvoker);

         // The result is the object returned by Update cast to IFunction, or null on cancel.
         return returnValue;
      }

      //
      // RollerBlind
      //

      private static IList<WizardStepPage> GetPages_RollerblindNoTilt002(FnRollerblind002 viewModel)
      {
         // The roller blind pages come from the roller blind step types imported above plus the
         // shared steps; this method only builds the list.
         var stepPages = new List<WizardStepPage>();

         // Up and down commands are two separate link pages, each with both flags false.
         stepPages.Add(new SharedSteps.SignalLink(viewModel.UpSignal, UILabels.UpSignals.ToLocalizationKey(), false, false));
         stepPages.Add(new SharedSteps.SignalLink(viewModel.DownSignal, UILabels.DownSignals.ToLocalizationKey(), false, false));

         // The controlled output step and its child motor options step get the same
         // ControlledOutput object, so motor settings attach to the outputs chosen here.
         var controlledOutput = new Step_ControlledOutput(viewModel.ControlledOutput, FENTATIA.Localization.Keys.Wizards.CommonEntries.ControlledOutputs);
         
         controlledOutput.AddChildStepPage(new Step_MotorOptions(viewModel.ControlledOutput));
         stepPages.Add(controlledOutput);
         
         stepPages.Add(new SharedSteps.SignalLink(viewModel.Feedbacks, FENTATIA.Localization.Keys.Wizards.CommonEntries.FeedbackSignals, false, false));
         // Control signals, and most pages after this one, pass true as the third argument; the
         // earlier pages pass false.
         stepPages.Add(new SharedSteps.SignalLink(viewModel.SignalsControl, UILabels.Signals.ToLocalizationKey(), true, false));

         // The wind speed options child edits the same WindSpeed object as its parent link page.
         var windSpeed = new SharedSteps.SignalLink(viewModel.WindSpeed, UILabels.WindSensors.ToLocalizationKey(), true, false);
         windSpeed.AddChildStepPage(new Step_WindSpeedOptions(viewModel.WindSpeed, UILabels.WindSpeed.ToLocalizationKey(), true));
         stepPages.Add(windSpeed);

         // The lux link is bound to LuxSignal, while its child settings page works on the separate
         // LuxOptions object.
         var luxSensor = new SharedSteps.SignalLink(viewModel.LuxSignal, UILabels.LuxSensor.ToLocalizationKey(), true, false);
         luxSensor.AddChildStepPage(new Step_LuxThresholds(viewModel.LuxOptions, UILabels.LuxsensorSettings.ToLocalizationKey(), true));
         stepPages.Add(luxSensor);

         // One page covers both the on-up and on-down signals, and it receives the digital-signal
         // label key twice, once cast to string.
         stepPages.Add(new Step_DigitalSignal(viewModel.SignalOnUp, viewModel.SignalOnDown, (string)UILabels.DigitalSignal.ToLocalizationKey(), UILabels.DigitalSignal.ToLocalizationKey(), true));
         stepPages.Add(new Step_RainSensor(viewModel.RainSignal, UILabels.RainSensors.ToLocalizationKey(), true));

         stepPages.Add(new SharedSteps.CalendarV2(viewModel.Scheduler, FENTATIA.Localization.Keys.Wizards.CommonEntries.Calendars, true, false));
         // Function inputs link to FunctionStateSetNumber and use a common localization key
         // instead of a UILabels value.
         stepPages.Add(new SharedSteps.SignalLink(viewModel.FunctionStateSetNumber, FENTATIA.Localization.Keys.Wizards.CommonEntries.FunctionInputs, true, false));
         stepPages.Add(new SharedSteps.SignalLink(viewModel.Emergency, UILabels.EmergencySignals.ToLocalizationKey(), true, false));

         // The disable-automation page holds the two override pages as children.
         var stopAutomationStep = new SharedSteps.FunctionSignalsWithTwoIntRange(viewModel.StopAutomation, UILabels.DisableAutomation.ToLocalizationKey(), true);
         // OverrideOff is labelled as forcing the non-safety position and OverrideOn as forcing
         // the safety position; both are plain link pages, unlike the dedicated override steps
         // used for car heating.
         stopAutomationStep.AddChildStepPage(new SharedSteps.SignalLink(viewModel.OverrideOff, UILabels.ForceNonSafetyPosition.ToLocalizationKey(), false, false));
         stopAutomationStep.AddChildStepPage(new SharedSteps.SignalLink(viewModel.OverrideOn, UILabels.ForceSafetyPosition.ToLocalizationKey(), false, false));
         
         stepPages.Add(stopAutomationStep);
         stepPages.Add(new SharedSteps.FunctionSignalStatus());
         stepPages.Add(new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(viewModel.RawFunction));

         // The caller receives the complete list, including parent pages that carry their
         // children.
         return stepPages;
      }
   }
}
