/*
 * Builds the full option set of an SMS/mail function in one pass: each option is created with an
 * id from the shared id helper, owned by the function id fxId, and then handed to the option
 * manager. The string constants are both the system names given to the options and the keys other
 * code uses to find them again, so renaming one changes the lookup key. Ids are drawn in list
 * order, so inserting or reordering entries shifts the ids of every later option.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail
{
    /// <summary>
    /// Option system names of the SMS/mail function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class SmsMailOptionHelper
    {
        /// <summary>
        /// Status, Action, Printf, Icon and UserNote carry the same strings as in the switch and
        /// system helpers, so a name only picks out an option together with its owning function.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string MailReceiver = "MailReceiver";
        public const string SmsReceiver = "SmsReceiver";
        public const string Header = "Header";
        public const string Footer = "Footer";
        public const string GetCmd = "GetCmd";
        public const string CmdTxt = "CmdTxt";
        public const string CmdMarker = "CmdMarker";
        public const string CmdAckText = "CmdAckText";
        public const string CmdAckMode = "CmdAckMode";
        public const string TimerDelay = "TimerDelay";
        public const string SendNext = "SendNext";
        public const string LocalCmds = "LocalCmds";
        public const string LocalTriggers = "LocalTriggers";
        public const string LocalMessage = "LocalMessage";

        /// <summary>
        /// fxId is the owner id of all nineteen options; the directly constructed ones take their
        /// ids from uidHlp.GetNewId(false) as the list initializer runs, and the helper-made ones
        /// receive the same uidHlp.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Action ranges 0 to 4 and CmdAckMode 0 to 2; Printf is a hex value labelled with the
            // log-enable key; TimerDelay reaches 86399 s, one second under a day; Icon starts as
            // SmsMail0. Mail and SMS each get their own ReceiverParameter, and the three local
            // groups are built without a localization key.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new SmsMailStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                FunctionOptionHelper.GetOptionInt(Action, fxId, uidHlp, 0, 4, 0, FormatEnum.Int, "", Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "SmsMail0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                new ReceiverParameter(uidHlp.GetNewId(false), fxId, MailReceiver, Localization.Keys.Function.SmsMail.Parameters.MailReceiver),
                new ReceiverParameter(uidHlp.GetNewId(false), fxId, SmsReceiver, Localization.Keys.Function.SmsMail.Parameters.SmsReceiver),
                FunctionOptionHelper.GetOptionString(Header, fxId, uidHlp, string.Empty, Localization.Keys.Function.SmsMail.Parameters.Header),
                FunctionOptionHelper.GetOptionString(Footer, fxId, uidHlp, string.Empty, Localization.Keys.Function.SmsMail.Parameters.Footer),
                FunctionOptionHelper.GetOptionString(GetCmd, fxId, uidHlp, string.Empty, Localization.Keys.Function.SmsMail.Parameters.GetCmd),
                FunctionOptionHelper.GetOptionString(CmdTxt, fxId, uidHlp, string.Empty, Localization.Keys.Function.SmsMail.Parameters.CmdTxt),
                FunctionOptionHelper.GetOptionString(CmdMarker, fxId, uidHlp, string.Empty, Localization.Keys.Function.SmsMail.Parameters.CmdMarker),
                FunctionOptionHelper.GetOptionString(CmdAckText, fxId, uidHlp, string.Empty, Localization.Keys.Function.SmsMail.Parameters.CmdAckText),
                FunctionOptionHelper.GetOptionInt(CmdAckMode, fxId, uidHlp, 0, 2, 0, FormatEnum.Int, "", Localization.Keys.Function.SmsMail.Parameters.CmdAckMode),
                FunctionOptionHelper.GetOptionInt(TimerDelay, fxId, uidHlp, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.SmsMail.Parameters.TimerDelay),
                FunctionOptionHelper.GetOptionBool(SendNext, fxId, uidHlp, false, Localization.Keys.Function.SmsMail.Parameters.SendNext),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCmds),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalTriggers),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalMessage),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // Options reach the manager in list order, the Status option first.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
