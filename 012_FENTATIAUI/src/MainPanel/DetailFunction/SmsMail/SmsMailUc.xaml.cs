/*
 * Shows and drives an SMS/mail detail function. SmsMailUc forwards the IDetailFunction calls to
 * whatever DetailFunctionBase its DataContext holds, and SmsMailViewModel is such a subclass. On
 * bind, the view model takes the FnSmsMail model. It turns commands from the view into an action
 * code, writes that code to the model's Action parameter and sends it to the controller. On each
 * live update it copies status values into bindable string properties. TestCompleted,
 * MailTestEnable and SmsTestEnable are recomputed in OnBind, Send and OnUpdateLive. A test send
 * clears them until a live update finds no result value of 3.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.FunctionManagers.FxSmsMail.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.UI.MainPanel.DetailFunction.SmsMail
{
    /// <summary>
    /// Interaction logic for SmsMailUc.xaml
    /// </summary>
    public partial class SmsMailUc : UserControl, IDetailFunction
    {
        public SmsMailUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null whenever DataContext is not a DetailFunctionBase. In that case the members below do
        /// nothing, or return -1, null or an empty string.
        /// </summary>
        public DetailFunctionBase ViewModel
        {
            get { return DataContext as DetailFunctionBase; }
        }

        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
        {
            ViewModel?.Bind(iFun, mainPanelViewModel);
        }

        public void Unbind()
        {
            ViewModel?.Unbind();
        }

        public int GetId()
        {
            if (ViewModel != null)
                return ViewModel.GetId();
            // -1 is the id reported when no view model is attached.
            return -1;
        }
        public void UpdateLive()
        {
            ViewModel?.UpdateLive();
        }
        public IList<int> GetSignalLinked()
        {
            // Null rather than an empty list when no view model is attached.
            return ViewModel?.GetSignalLinked();
        }
        public void UpdateLivelink(int id)
        {
            ViewModel?.UpdateLivelink(id);
        }
        public string GetTitle()
        {
            // The title comes from the view model's LinkedDetailTitle.
            if (ViewModel != null)
                return ViewModel.LinkedDetailTitle;
            return string.Empty;
        }
    }

    /// <summary>
    /// FnSmsMail Detail Function ViewModel
    /// </summary>
    public class SmsMailViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Set in OnBind and cleared in OnUnbind. OnCmdExexute, Send and OnUpdateLive dereference
        /// it directly, so they need a bind to have happened first.
        /// </summary>
        public FnSmsMail FxModel;

        /// <summary>
        /// Resolves the predefined function as FnSmsMail, seeds the test flags and the localized
        /// captions, then builds the action panel.
        /// </summary>
        protected override void OnBind(IFunction iFun)
        {
            // The result is cast with as, so FxModel is null when the function is not an
            // FnSmsMail.
            FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnSmsMail;

            // Starts with both tests off. Each test is then enabled only when its receiver is
            // enabled in the model, the same rule OnUpdateLive applies when no result reads 3.
            TestCompleted = true;
            MailTestEnable = false;
            SmsTestEnable = false;
            if (FxModel.MailReceiver.ReceiverEnable.CurrentValue)
            {
                MailTestEnable = true;
            }
            if (FxModel.SmsReceiver.ReceiverEnable.CurrentValue)
            {
                SmsTestEnable = true;
            }

            // The ...Txt properties hold the localized captions of the test fields and are set
            // only here. The matching values are filled by OnUpdateLive.
            MailTestResultTxt = FxModel.Status.MailTestResult.LocalizationKey.Localize();
            MailLastTestTxt = FxModel.Status.MailLastTest.LocalizationKey.Localize();
            SmsTestResultTxt = FxModel.Status.SmsTestResult.LocalizationKey.Localize();
            SmsLastTestTxt = FxModel.Status.SmsLastTest.LocalizationKey.Localize();

            // The action panel works on an ActionInt command, so the Custom case below can read
            // the chosen value back as an int action code.
            BaseAction actionCmd = new ActionInt();
            Action = new ActionPanelViewModel(actionCmd, FxModel.RawFunction.GetPartNumber(), FxModel, false);
            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            // Only the model reference is dropped; the bindable properties keep their last values
            // until the next bind or live update.
            FxModel = null;
        }

        /// <summary>
        /// Maps command parameters from the view to actions; an unrecognized parameter does
        /// nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSettingsEditor":
                    // Opens the settings editor modally over the main window for the bound model;
                    // ShowDialog blocks until the editor closes.
                    LiveEditorUc sv = new LiveEditorUc();
                    sv.BindFunction(FxModel);
                    sv.Owner = Application.Current.MainWindow;
                    sv.ShowDialog();
                    break;

                case "Enable":
                    Send(SmsMailEnum.Action.Enable);
                    break;

                case "Disable":
                    Send(SmsMailEnum.Action.Disable);
                    break;

                case "MailTest":
                    Send(SmsMailEnum.Action.MailTest);
                    break;

                case "SmsTest":
                    Send(SmsMailEnum.Action.SmsTest);
                    break;

                // Only a positive code is sent, so a missing panel, a command that is not an
                // ActionInt, or a code of 0 or below sends nothing. Example: a saved Action of 2
                // is cast and sent as SmsMailEnum.Action value 2.
                case "Custom":
                    if (Action != null)
                    {
                        var actionCmd = Action.SaveAndGetCommand() as ActionInt;
                        if (actionCmd != null)
                        {
                            if (actionCmd.Action > 0)
                            {
                                Send((SmsMailEnum.Action)actionCmd.Action);
                            }
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Writes the action code into the model's Action parameter content. It then asks
        /// OptManager to send that parameter to the controller by its id, so the value has to be
        /// set before the send.
        /// </summary>
        private void Send(SmsMailEnum.Action action)
        {
            // A test send clears TestCompleted and both test flags at once. They come back on a
            // later live update when neither result value is 3.
            if (action == SmsMailEnum.Action.MailTest || action == SmsMailEnum.Action.SmsTest)
            {
                TestCompleted = false;
                MailTestEnable = false;
                SmsTestEnable = false;
            }

            FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        
        #region Properties
        /// <summary>
        /// Every property in this region raises PropertyChanged only when the value differs
        /// (strings compared ordinally), so live updates that repeat equal values cause no view
        /// refresh.
        /// </summary>
        private string _state;
        public string State
        {
            get { return this._state; }
            set
            {
                if (!string.Equals(this._state, value, StringComparison.Ordinal))
                {
                    this._state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        private string _status;
        public string Status
        {
            get { return this._status; }
            set
            {
                if (!string.Equals(this._status, value, StringComparison.Ordinal))
                {
                    this._status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        private string _timerDelay;
        public string TimerDelay
        {
            get { return this._timerDelay; }
            set
            {
                if (!string.Equals(this._timerDelay, value, StringComparison.Ordinal))
                {
                    this._timerDelay = value;
                    OnPropertyChanged("TimerDelay");
                }
            }
        }

        private string _lastNotification;
        public string LastNotification
        {
            get { return this._lastNotification; }
            set
            {
                if (!string.Equals(this._lastNotification, value, StringComparison.Ordinal))
                {
                    this._lastNotification = value;
                    OnPropertyChanged("LastNotification");
                }
            }
        }

        private string _mailTestResult;
        public string MailTestResult
        {
            get { return this._mailTestResult; }
            set
            {
                if (!string.Equals(this._mailTestResult, value, StringComparison.Ordinal))
                {
                    this._mailTestResult = value;
                    OnPropertyChanged("MailTestResult");
                }
            }
        }

        private string _mailLastTest;
        public string MailLastTest
        {
            get { return this._mailLastTest; }
            set
            {
                if (!string.Equals(this._mailLastTest, value, StringComparison.Ordinal))
                {
                    this._mailLastTest = value;
                    OnPropertyChanged("MailLastTest");
                }
            }
        }

        private string _mailTestResultTxt;
        public string MailTestResultTxt
        {
            get { return this._mailTestResultTxt; }
            set
            {
                if (!string.Equals(this._mailTestResultTxt, value, StringComparison.Ordinal))
                {
                    this._mailTestResultTxt = value;
                    OnPropertyChanged("MailTestResultTxt");
                }
            }
        }

        private string _mailLastTestTxt;
        public string MailLastTestTxt
        {
            get { return this._mailLastTestTxt; }
            set
            {
                if (!string.Equals(this._mailLastTestTxt, value, StringComparison.Ordinal))
                {
                    this._mailLastTestTxt = value;
                    OnPropertyChanged("MailLastTestTxt");
                }
            }
        }

        private string _smsTestResult;
        public string SmsTestResult
        {
            get { return this._smsTestResult; }
            set
            {
                if (!string.Equals(this._smsTestResult, value, StringComparison.Ordinal))
                {
                    this._smsTestResult = value;
                    OnPropertyChanged("SmsTestResult");
                }
            }
        }

        private string _smsLastTest;
        public string SmsLastTest
        {
            get { return this._smsLastTest; }
            set
            {
                if (!string.Equals(this._smsLastTest, value, StringComparison.Ordinal))
                {
                    this._smsLastTest = value;
                    OnPropertyChanged("SmsLastTest");
                }
            }
        }

        private string _smsTestResultTxt;
        public string SmsTestResultTxt
        {
            get { return this._smsTestResultTxt; }
            set
            {
                if (!string.Equals(this._smsTestResultTxt, value, StringComparison.Ordinal))
                {
                    this._smsTestResultTxt = value;
                    OnPropertyChanged("SmsTestResultTxt");
                }
            }
        }

        private string _smsLastTestTxt;
        public string SmsLastTestTxt
        {
            get { return this._smsLastTestTxt; }
            set
            {
                if (!string.Equals(this._smsLastTestTxt, value, StringComparison.Ordinal))
                {
                    this._smsLastTestTxt = value;
                    OnPropertyChanged("SmsLastTestTxt");
                }
            }
        }

        /// <summary>
        /// Cleared by Send for test actions and by OnUpdateLive when a result reads 3; set again by
        /// OnBind and by live updates without a 3.
        /// </summary>
        private bool _testCompleted;
        public bool TestCompleted
        {
            get { return this._testCompleted; }
            set { if (this._testCompleted != value) { this._testCompleted = value; OnPropertyChanged("TestCompleted"); } }
        }

        private bool _mailTestEnable;
        public bool MailTestEnable
        {
            get { return this._mailTestEnable; }
            set { if (this._mailTestEnable != value) { this._mailTestEnable = value; OnPropertyChanged("MailTestEnable"); } }
        }

        private bool _smsTestEnable;
        public bool SmsTestEnable
        {
            get { return this._smsTestEnable; }
            set { if (this._smsTestEnable != value) { this._smsTestEnable = value; OnPropertyChanged("SmsTestEnable"); } }
        }
        #endregion


        /// <summary>
        /// Reads both raw test result values first, because they choose both the text shown and the
        /// state of the test flags below.
        /// </summary>
        protected override void OnUpdateLive()
        {
            var mailTestResultValue = FxModel.Status.MailTestResult.CurrentValue;
            var smsTestResultValue = FxModel.Status.SmsTestResult.CurrentValue;

            State = GetValueStr(FxModel.Status.State);
            TimerDelay = GetValueStr(FxModel.Status.TimerDelay);
            LastNotification = GetValueStr(FxModel.Status.LastNotification);

            MailLastTest = GetValueStr(FxModel.Status.MailLastTest);
            SmsLastTest = GetValueStr(FxModel.Status.SmsLastTest);

            // For result values 0 and 3, the text comes from SmsMailEnum.GetTestResultString. Any
            // other value shows the model's MailTestMessage instead, so a mail result of 2
            // displays that message.
            if (mailTestResultValue == 0 || mailTestResultValue == 3)
            {
                MailTestResult = SmsMailEnum.GetTestResultString(FxModel.Status.MailTestResult.CurrentValue);
            }
            else
            {
                MailTestResult = FxModel.Status.MailTestMessage.CurrentValue;
            }
            // Same rule for SMS: 0 or 3 maps through GetTestResultString, and any other value
            // shows SmsTestMessage.
            if (smsTestResultValue == 0 || smsTestResultValue == 3)
            {
                SmsTestResult = SmsMailEnum.GetTestResultString(FxModel.Status.SmsTestResult.CurrentValue);
            }
            else
            {
                SmsTestResult = FxModel.Status.SmsTestMessage.CurrentValue;
            }


            // A result of 3 on either channel blocks both tests. Otherwise the flags follow the
            // receivers' enable flags. Example: mail receiver enabled and SMS receiver disabled
            // give MailTestEnable true and SmsTestEnable false, with TestCompleted true.
            if (mailTestResultValue == 3 || smsTestResultValue == 3)
            {
                TestCompleted = false;
                MailTestEnable = false;
                SmsTestEnable = false;
            }
            else
            {
                TestCompleted = true;
                MailTestEnable = false;
                SmsTestEnable = false;
                if (FxModel.MailReceiver.ReceiverEnable.CurrentValue)
                {
                    MailTestEnable = true;
                }
                if (FxModel.SmsReceiver.ReceiverEnable.CurrentValue)
                {
                    SmsTestEnable = true;
                }
            }
        }
    }
}
