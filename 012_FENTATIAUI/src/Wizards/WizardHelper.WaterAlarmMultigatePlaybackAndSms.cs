/*
 * Builds the ordered wizard page lists for the water alarm, multigate, playback, SMS and mail
 * functions, and runs the add and edit dialogs for the first four over those lists. Each dialog
 * method follows the same path: it shows a wait cursor and registers handlers on the dialog
 * invoker. It then configures a Wizard3 with an icon, a title key and a subtitle key, creates the
 * function view model in Add or Edit modality, and stores a new WizardController in the shared
 * static _currentWizardController field. It hands that controller the pages from the matching
 * GetPages method and shows the dialog. A confirmed Add inserts the raw function into
 * CurrInstallation, a confirmed Edit updates it, and a cancelled Add deletes the signals the draft
 * consumed. The handlers are unregistered before the result, or null, is returned.
 */
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.Mail001;
using FENTATIA.UI.Wizards.AddFunction.Playback001;
using FENTATIA.UI.Wizards.AddFunction.Sms001;
using FENTATIA.UI.Wizards.AddFunction.WaterAlarm001;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using System.Collections.Generic;
using WizardKeys = FENTATIA.Localization.Keys.Wizards;
using FunctionKeys = FENTATIA.Localization.Keys.Function;

namespace FENTATIA.UI.Wizards
{
    /// <summary>
    /// Сервис помощник, который последовательно выстраивает все Шаги-Страницы
    /// для Мастера - Wizard3
    /// </summary>
    public static partial class WizardHelper
    {
        #region FnWaterAlarm001
        /// <summary>
        /// Puts three signal-link pages first (alarm input, alarm status output, feedback), then
        /// the reset-alarm page carrying the force-on and force-off child pages, then the signal
        /// status page, and the location page last. Each page gets the member of vModel it edits,
        /// and SetupPages receives the list in this order.
        /// </summary>
        private static IList<WizardStepPage> GetPages_WaterAlarm001(FnWaterAlarm001 vModel)
        {
            var pagesResult = new List<WizardStepPage>();

            // The two trailing false flags are the same on every signal link in this method, while
            // the playback pages pass true for the first flag on their calendar and function-input
            // pages.
            pagesResult.Add(new SignalLink(vModel.AlarmSignal, UILabels.AlarmSignals.ToLocalizationKey(), false, false));
            pagesResult.Add(new SignalLink(vModel.FeedbacksAlarmStatus, UILabels.AlarmStatusOutput.ToLocalizationKey(), false, false));
            pagesResult.Add(new SignalLink(vModel.FeedbacksFeedback, CommonEntries.FeedbackSignals, false, false));

            // Unlike the signal links, this page is built with its third argument set to true and
            // is kept in a local, so child pages can be attached to it before it goes into the
            // list.
            FunctionSignalsWithTwoIntRange step = new FunctionSignalsWithTwoIntRange(
                vModel.StopAutomation,
                UILabels.ResetAlarm.ToLocalizationKey(),
                true
                );
            // OverrideOn and OverrideOff are added as children of the reset page, not to
            // pagesResult, so they reach the wizard only through step.
            step.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.ForceAlarmOn.ToLocalizationKey(), true));
            step.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.ForceAlarmOff.ToLocalizationKey(), true));

            // Added after both children are attached, so the list holds the reset page once, with
            // its two children.
            pagesResult.Add(step);
            // The status page takes no view-model member, unlike every other page in this list.
            pagesResult.Add(new FunctionSignalStatus());
            // The location page gets RawFunction itself rather than a sub-member, which lets it
            // act on the function object that is later inserted or updated.
            pagesResult.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pagesResult;
        }

        /// <summary>
        /// Выполняет сбор информации Шагов-Страниц Мастера.
        /// По завершению сбора, диалог будет закрыт и возращена новая определенная функция
        /// </summary>
        /// <returns>Определенная пользователем функция или NULL</returns>
        public static IFunction AddFunctionWaterAlarm001(ILocation parent)
        {
            // The wait cursor covers only the construction of the wizard and its pages. It is
            // cleared just before ShowDialog, so the user does not see it while the dialog is
            // open.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // Every path through this method reaches the matching UnregisterInvokerHandlers call
            // after the dialog closes, whether the user confirms or cancels.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The third constructor argument is true in every Add method and false in every Edit
            // method. The second argument is false in all of them.
            var wzFormParameters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxwateralarm-80x80.png", false, true);
            wzFormParameters.WizardTitle = WizardKeys.Function.AddFunction.WizardTitle;
            wzFormParameters.WizardSubTitle = FunctionKeys.Alarm.Water.FunctionType;

            // In Add modality the view model is built from the parent location. Its
            // CurrentFunction is what the pages are bound to, and its RawFunction is what gets
            // inserted.
            var wzModel = new AddFunction.WaterAlarm001.FnViewModel(parent, Model.Common.Modalities.Add);
            // _currentWizardController is a static field shared by all the wizard methods of this
            // class. Each call replaces it, and after ShowDialog the result is read back from this
            // field, not from the local wzModel.
            _currentWizardController = new WizardController(wzFormParameters, wzModel);
            _currentWizardController.SetupPages(GetPages_WaterAlarm001(wzModel.CurrentFunction));

            // Stays null on cancel, and also when Insert returns something that is not an
            // IFunction, because the as cast yields null instead of throwing.
            IFunction resultFunction = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool, and only true counts as confirmation. Both false
            // and null take the cancel branch.
            if (_currentWizardController.ShowDialog() == true)
            {
                // An explicit cast, so it throws InvalidCastException if WzModel is not the water
                // alarm view model type.
                var info = (AddFunction.WaterAlarm001.FnViewModel)_currentWizardController.WzModel;
                // Insert receives the raw function with null as its second argument. Edit methods
                // call Update instead.
                resultFunction = CurrInstallation.Insert(info.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                // Only the Add path does this. The draft was never inserted, so the signals
                // recorded as consumed by its raw function are removed through the static
                // Installation helper.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wzModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return resultFunction;
        }

        /// <summary>
        /// Выполняет сбор информации Шагов-Страниц Мастера.
        /// По завершению сбора, диалог будет закрыт и возращена редактируемая функция
        /// </summary>
        /// <param name="function">Определенная функция</param>
        /// <returns>Определенная пользователем функция или NULL</returns>
        public static IFunction EditFunctionWaterAlarm001(IFunction function)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var wzFormParameters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxwateralarm-80x80.png", false, false);
            wzFormParameters.WizardTitle = WizardKeys.Function.EditFunction.WizardTitle;
            wzFormParameters.WizardSubTitle = FunctionKeys.Alarm.Water.FunctionType;

            // In Edit modality the view model wraps the existing function instead of a parent
            // location. The same GetPages method then builds the same page set as for Add.
            var wzModel = new AddFunction.WaterAlarm001.FnViewModel(function, Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(wzFormParameters, wzModel);
            _currentWizardController.SetupPages(GetPages_WaterAlarm001(wzModel.CurrentFunction));

            IFunction resultFunction = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var info = (AddFunction.WaterAlarm001.FnViewModel)_currentWizardController.WzModel;
                // Update receives the raw function, the view model's AdditionaInfo and two false
                // flags. A cancelled edit takes no branch here, so there is no signal cleanup,
                // unlike Add.
                resultFunction = CurrInstallation.Update(info.CurrentFunction.RawFunction, info.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return resultFunction;
        }

        #endregion

        #region FnMultigate001

        /// <summary>
        /// The multigate wizard has a port-mode page, input and output signal links, the status
        /// page and the location page. It has no reset page and no force children.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Multigate001(FnMultigate001 vModel)
        {
            var pagesResult = new List<WizardStepPage>();

            // Step_40 edits PortMode under the gate-function label and is the first page of this
            // wizard.
            pagesResult.Add(new AddFunction.Multigate001.Step_40(vModel.PortMode, UILabels.GateFunction.ToLocalizationKey()));
            pagesResult.Add(new SignalLink(vModel.Inputs, CommonEntries.InputSignals, false, false));
            pagesResult.Add(new SignalLink(vModel.Outputs, CommonEntries.OutputSignals, false, false));
            pagesResult.Add(new FunctionSignalStatus());
            pagesResult.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pagesResult;
        }
        #endregion

        #region FnPlayback001
        /// <summary>
        /// Формирует коллекцию страниц
        /// </summary>
        /// <param name="vModel">Определенная функция</param>
        /// <returns>Список страниц, действие которых характерно для мастера сбора информации о функции воспроизведения сценариев</returns>
        private static IList<WizardStepPage> GetPages_Playback001(FnPlayback001 vModel)
        {
            var pagesResult = new List<WizardStepPage>();

            // The playback pages start with three signal links: play/stop triggers, the functions
            // to play back, and feedback.
            pagesResult.Add(new SignalLink(vModel.PlayStop, UILabels.PlayStopSignals.ToLocalizationKey(), false, false));
            pagesResult.Add(new SignalLink(vModel.Outputs, UILabels.FunctionsToPlayback.ToLocalizationKey(), false, false));
            pagesResult.Add(new SignalLink(vModel.Feedback, CommonEntries.FeedbackSignals, false, false));
            // Calendar page for Scheduler, with the first flag true. The signal links around it
            // pass false.
            pagesResult.Add(new CalendarV2(vModel.Scheduler, CommonEntries.Calendars, true, false));
            // The function-input link for FunctionStateSetNumber also passes true as its first
            // flag, the same as the calendar page.
            pagesResult.Add(new SignalLink(vModel.FunctionStateSetNumber, CommonEntries.FunctionInputs, true, false));

            // The same reset-plus-children structure as the water alarm, here labelled stop
            // automation, with force play and force stop as children.
            FunctionSignalsWithTwoIntRange step = new FunctionSignalsWithTwoIntRange(
                vModel.StopAutomation,
                UILabels.StopAutomation.ToLocalizationKey(),
                true
                );
            step.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.ForcePlay.ToLocalizationKey(), true));
            step.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.ForceStop.ToLocalizationKey(), true));

            // Added only after both children are attached, then followed by the status and
            // location pages.
            pagesResult.Add(step);

            pagesResult.Add(new FunctionSignalStatus());
            pagesResult.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pagesResult;
        }

        /// <summary>
        /// Выполняет сбор информации Шагов-Страниц Мастера.
        /// По завершению сбора, диалог будет закрыт и возращена новая определенная функция
        /// </summary>
        /// <returns>Определенная пользователем функция или NULL</returns>
        public static IFunction AddFunctionMultigate001(ILocation parent)
        {
            // Follows the water alarm add path step for step. Only the icon, the subtitle key and
            // the view-model type differ.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var wzFormParameters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmultigate-80x80.png", false, true);
            wzFormParameters.WizardTitle = WizardKeys.Function.AddFunction.WizardTitle;
            wzFormParameters.WizardSubTitle = FunctionKeys.LogicGates.FunctionType;

            var wzModel = new AddFunction.Multigate001.FnViewModel(parent, Model.Common.Modalities.Add);
            _currentWizardController = new WizardController(wzFormParameters, wzModel);
            _currentWizardController.SetupPages(GetPages_Multigate001(wzModel.CurrentFunction));

            IFunction resultFunction = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                // The cast targets the multigate view model. A different model in WzModel would
                // throw here.
                var info = (AddFunction.Multigate001.FnViewModel)_currentWizardController.WzModel;
                resultFunction = CurrInstallation.Insert(info.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                // Cancelling a new multigate deletes the signals its draft consumed, the same as
                // the other Add methods.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wzModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return resultFunction;
        }

        public static IFunction AddFunctionPlayback001(ILocation parent)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The playback wizard uses its own icon resource. The title and the Add flag match the
            // other Add methods.
            var wzFormParameters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsimulatedhabitation-80x80.png", false, true);
            wzFormParameters.WizardTitle = WizardKeys.Function.AddFunction.WizardTitle;
            wzFormParameters.WizardSubTitle = FunctionKeys.Playback.FunctionType;

            var wzModel = new AddFunction.Playback001.FnViewModel(parent, Model.Common.Modalities.Add);
            _currentWizardController = new WizardController(wzFormParameters, wzModel);
            // Pages come from GetPages_Playback001, bound to the playback view model's
            // CurrentFunction.
            _currentWizardController.SetupPages(GetPages_Playback001(wzModel.CurrentFunction));

            IFunction resultFunction = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var info = (AddFunction.Playback001.FnViewModel)_currentWizardController.WzModel;
                resultFunction = CurrInstallation.Insert(info.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                // Cleanup on cancel, matching the other Add paths.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wzModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return resultFunction;
        }

        /// <summary>
        /// Выполняет сбор информации Шагов-Страниц Мастера.
        /// По завершению сбора, диалог будет закрыт и возращена редактируемая функция
        /// </summary>
        /// <param name="function">Определенная функция</param>
        /// <returns>Определенная пользователем функция или NULL</returns>
        public static IFunction EditFunctionMultigate001(IFunction function)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The multigate edit uses the same icon as multigate add, with the third argument
            // false.
            var wzFormParameters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmultigate-80x80.png", false, false);
            wzFormParameters.WizardTitle = WizardKeys.Function.EditFunction.WizardTitle;
            wzFormParameters.WizardSubTitle = FunctionKeys.LogicGates.FunctionType;

            var wzModel = new AddFunction.Multigate001.FnViewModel(function, Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(wzFormParameters, wzModel);
            _currentWizardController.SetupPages(GetPages_Multigate001(wzModel.CurrentFunction));

            IFunction resultFunction = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var info = (AddFunction.Multigate001.FnViewModel)_currentWizardController.WzModel;
                // The update call matches the water alarm edit: AdditionaInfo with two false
                // flags. Cancel leaves the function untouched here.
                resultFunction = CurrInstallation.Update(info.CurrentFunction.RawFunction, info.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return resultFunction;
        }

        public static IFunction EditFunctionPlayback001(IFunction function)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The playback edit mirrors the playback add, with Edit title and modality, and no
            // cleanup on cancel.
            var wzFormParameters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsimulatedhabitation-80x80.png", false, false);
            wzFormParameters.WizardTitle = WizardKeys.Function.EditFunction.WizardTitle;
            wzFormParameters.WizardSubTitle = FunctionKeys.Playback.FunctionType;

            var wzModel = new AddFunction.Playback001.FnViewModel(function, Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(wzFormParameters, wzModel);
            _currentWizardController.SetupPages(GetPages_Playback001(wzModel.CurrentFunction));

            IFunction resultFunction = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var info = (AddFunction.Playback001.FnViewModel)_currentWizardController.WzModel;
                // The result is null if the dialog was not confirmed or if Update does not return
                // an IFunction.
                resultFunction = CurrInstallation.Update(info.CurrentFunction.RawFunction, info.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return resultFunction;
        }

        #endregion

        #region FnSms001

        /// <summary>
        /// The SMS wizard has a GSM configuration page, send and receive signal links, and the
        /// location page. It has no status page and no reset page.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Sms001(FnSms001 vModel)
        {
            var pagesResult = new List<WizardStepPage>();

            // Step_10 from the Sms001 namespace edits GsmConfiguration and comes before the signal
            // links.
            pagesResult.Add(new AddFunction.Sms001.Step_10(vModel.GsmConfiguration, UILabels.GsmConfiguration.ToLocalizationKey()));
            pagesResult.Add(new SignalLink(vModel.SendSms, UILabels.SendSms.ToLocalizationKey(), false, false));
            pagesResult.Add(new SignalLink(vModel.ReceiveSms, UILabels.ReceiveSms.ToLocalizationKey(), false, false));
            pagesResult.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pagesResult;
        }

        /// <summary>
        /// Same add flow as the other functions, with the SMS icon, the SMS subtitle key and the
        /// Sms001 view model.
        /// </summary>
        public static IFunction AddFunctionSms001(ILocation parent)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var wzFormParameters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/sms-80x80.png", false, true);
            wzFormParameters.WizardTitle = WizardKeys.Function.AddFunction.WizardTitle;
            wzFormParameters.WizardSubTitle = FunctionKeys.Sms.FunctionType;

            var wzModel = new AddFunction.Sms001.FnViewModel(parent, Model.Common.Modalities.Add);
            _currentWizardController = new WizardController(wzFormParameters, wzModel);
            _currentWizardController.SetupPages(GetPages_Sms001(wzModel.CurrentFunction));

            IFunction resultFunction = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var info = (AddFunction.Sms001.FnViewModel)_currentWizardController.WzModel;
                resultFunction = CurrInstallation.Insert(info.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                // A cancelled SMS add removes the signals consumed by the draft raw function.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wzModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return resultFunction;
        }

        /// <summary>
        /// Same edit flow, ending in Update with AdditionaInfo. The result is null when the dialog
        /// is not confirmed.
        /// </summary>
        public static IFunction EditFunctionSms001(IFunction function)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var wzFormParameters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/sms-80x80.png", false, false);
            wzFormParameters.WizardTitle = WizardKeys.Function.EditFunction.WizardTitle;
            wzFormParameters.WizardSubTitle = FunctionKeys.Sms.FunctionType;

            var wzModel = new AddFunction.Sms001.FnViewModel(function, Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(wzFormParameters, wzModel);
            _currentWizardController.SetupPages(GetPages_Sms001(wzModel.CurrentFunction));

            IFunction resultFunction = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var info = (AddFunction.Sms001.FnViewModel)_currentWizardController.WzModel;
                // Cast to the Sms001 view model before reading CurrentFunction and AdditionaInfo.
                resultFunction = CurrInstallation.Update(info.CurrentFunction.RawFunction, info.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return resultFunction;
        }

        #endregion

        #region FnMail001
        /// <summary>
        /// The mail pages are an address page, one trigger signal link and the location page. No
        /// dialog method in this class calls this builder.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Mail001(FnMail001 vModel)
        {
            var pagesResult = new List<WizardStepPage>();

            // The mail Step_10 is bound to the member named GsmConfiguration, but it is labelled
            // with the add-addresses key.
            pagesResult.Add(new AddFunction.Mail001.Step_10(vModel.GsmConfiguration, UILabels.AddAddresses.ToLocalizationKey()));
            // SendMail holds the triggering signals and is the only signal link in this wizard.
            pagesResult.Add(new SignalLink(vModel.SendMail, UILabels.TriggeringSignals.ToLocalizationKey(), false, false));
            pagesResult.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pagesResult;
        }
        #endregion
    }
}
