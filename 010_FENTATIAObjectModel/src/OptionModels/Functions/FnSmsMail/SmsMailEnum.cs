using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail
{
    /// <summary>
    /// Labels of the SMS/mail function: actions, states, flags, acknowledge modes and test results.
    /// The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class SmsMailEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            None = 0,
            Enable = 1,
            Disable = 2,
            MailTest = 3,
            SmsTest = 4,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Disabled = 1,
            S02_Enabled = 2,
            S03_Sending = 3,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Switch = 0x1,
        }

        // Values of the CmdAckMode option: how a received command is acknowledged (1 = with CmdAckText)
        public enum AckMode
        {
            M00_None = 0,
            M01_Text = 1,
            M02_Command = 2,
        }

        // Results of a mail or SMS test; 3 while the test runs
        public enum TestResult
        {
            T00_None = 0,
            T01_Ok = 1,
            T02_Failed = 2,
            T03_Running = 3,
        }

        private static IDictionary<int, string> _MapAction;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapFlag;
        private static IDictionary<int, string> _MapAckMode;
        private static IDictionary<int, string> _MapTestResult;

        // Returns the action map (action id -> label key); None has an empty label
        public static IDictionary<int, string> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                _MapAction.Add((int)Action.None, string.Empty);
                _MapAction.Add((int)Action.Enable, Localization.Keys.Function.SmsMail.Action.Enable);
                _MapAction.Add((int)Action.Disable, Localization.Keys.Function.SmsMail.Action.Disable);
                _MapAction.Add((int)Action.MailTest, Localization.Keys.Function.SmsMail.Action.MailTest);
                _MapAction.Add((int)Action.SmsTest, Localization.Keys.Function.SmsMail.Action.SmsTest);
            }

            return _MapAction;
        }

        // Returns the label of an action; the action of a command, when given, takes precedence over act
        public static string GetActionString(int act = 0, BaseAction cmd = null)
        {
            int id = act;
            if (cmd is ActionInt ai)
            {
                id = ai.Action;
            }
            else if (cmd is ActionWithArgument aa)
            {
                id = aa.Action;
            }

            IDictionary<int, string> map = GetMapAction();
            return map.ContainsKey(id) ? map[id] : string.Empty;
        }

        // Returns the state map (state -> label key)
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Disabled, Localization.Keys.Function.SmsMail.State.S01_Disabled);
                _MapState.Add((int)State.S02_Enabled, Localization.Keys.Function.SmsMail.State.S02_Enabled);
                _MapState.Add((int)State.S03_Sending, Localization.Keys.Function.SmsMail.State.S03_Sending);
            }

            return _MapState;
        }

        // Returns the label of a state; an unknown state gives its number
        public static string GetStateString(int state)
        {
            IDictionary<int, string> map = GetMapState();
            return map.ContainsKey(state) ? map[state] : state.ToString();
        }

        // Returns the text of a single flag; any other value gives its number
        public static string GetFlagString(int flag)
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Switch, Localization.Keys.Function.SmsMail.Flag.Switch.Localize());
            }

            return _MapFlag.ContainsKey(flag) ? _MapFlag[flag] : flag.ToString();
        }

        // Returns the acknowledge mode map (CmdAckMode value -> label key)
        public static IDictionary<int, string> GetMapAckMode()
        {
            if (_MapAckMode == null)
            {
                _MapAckMode = new Dictionary<int, string>();
                _MapAckMode.Add((int)AckMode.M00_None, Localization.Keys.Function.SmsMail.AckMode.M00_None);
                _MapAckMode.Add((int)AckMode.M01_Text, Localization.Keys.Function.SmsMail.AckMode.M01_Text);
                _MapAckMode.Add((int)AckMode.M02_Command, Localization.Keys.Function.SmsMail.AckMode.M02_Command);
            }

            return _MapAckMode;
        }

        // Returns the text of a test result; an unknown result gives its number
        public static string GetTestResultString(int result)
        {
            if (_MapTestResult == null)
            {
                _MapTestResult = new Dictionary<int, string>();
                _MapTestResult.Add((int)TestResult.T00_None, Localization.Keys.Function.SmsMail.TestResult.T00_None.Localize());
                _MapTestResult.Add((int)TestResult.T01_Ok, Localization.Keys.Function.SmsMail.TestResult.T01_Ok.Localize());
                _MapTestResult.Add((int)TestResult.T02_Failed, Localization.Keys.Function.SmsMail.TestResult.T02_Failed.Localize());
                _MapTestResult.Add((int)TestResult.T03_Running, Localization.Keys.Function.SmsMail.TestResult.T03_Running.Localize());
            }

            return _MapTestResult.ContainsKey(result) ? _MapTestResult[result] : result.ToString();
        }
    }
}
