/*
 * Checks each FxSmsMail function against the workspace mail and modem settings. Compile lists the
 * matching functions and runs CompileFx on each, which logs errors when settings are absent, when
 * an enabled channel's settings fail ValidateMailParams or ValidateModemParams, when an enabled
 * channel has no receivers, and when neither channel is enabled. Every finding is an error, and
 * checking goes on to the end.
 */
using System.Linq;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.Model.Compile.Functions
{
    /// <summary>
    /// Compile des Funktionen.
    /// </summary>
    public static class CompileSmsMail
    {
        #region Compile

        /// <summary>
        /// The matches are copied to a list before any function is compiled.
        /// </summary>
        public static void Compile()
        {
            foreach (var fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxSmsMail").ToList())
            {
                CompileFx(fun);
            }
        }

        /// <summary>
        /// Returns false for missing settings; otherwise checks all four fields without stopping
        /// early and fails if any is null or empty, e.g. a filled server, user and sender with an
        /// empty password gives false.
        /// </summary>
        private static bool ValidateMailParams(DataMail mailParams)
        {
            // check present
            var isValid = true;
            if (mailParams == null)
                return false;

            // check server
            if (mailParams.ServerSMTP == null || mailParams.ServerSMTP.Length == 0)
                isValid = false;

            // check username
            if (mailParams.Username == null || mailParams.Username.Length == 0)
                isValid = false;

            // check password
            if (mailParams.Password == null || mailParams.Password.Length == 0)
                isValid = false;

            // check email address
            if (mailParams.SenderMail == null || mailParams.SenderMail.Length == 0)
                isValid = false;

            return isValid;
        }

        /// <summary>
        /// Valid unless the settings are missing or the mode is disabled; an APN is required only
        /// when Activation is above 0, so Activation 0 with no APN still passes.
        /// </summary>
        private static bool ValidateModemParams(DataModem modemParams)
        {
            // check present
            var isValid = true;
            if (modemParams == null)
                return false;

            // check mode
            if (modemParams.Mode == (int)FENTATIA.ObjectModel.Settings.DataEnum.ModemModeEnum.A00_Disable)
                isValid = false;

            // check APN is present if activation is set
            if (modemParams.Activation > 0)
            {
                // check APN
                if (modemParams.APN == null || modemParams.APN.Length == 0)
                    isValid = false;
            }

            return isValid;
        }

        private static void CompileFx(IFunction iFun)
        {
            var fun = FunHelper.GetAsPredefinedFunction(iFun) as FnSmsMail;

            if (fun == null)
                return;

            //
            // Mail Sender
            //
            if (MailParams == null)
                LogHelper.LogError(FunctionsWarnings.IncompleteMailSettings, fun.RawFunction);

            // Settings are validated only when mail receiving is enabled, while the null check
            // above logs whether or not it is.
            if (fun.MailReceiver.ReceiverEnable.CurrentValue && !ValidateMailParams(MailParams))
                LogHelper.LogError(FunctionsWarnings.IncompleteMailSettings, fun.RawFunction);

            // check mail list
            if (fun.MailReceiver.ReceiverEnable.CurrentValue && !fun.MailReceiver.Receivers.Items.Any())
                    LogHelper.LogError(FunctionsWarnings.EmptyMailList, fun.RawFunction);

            //
            // Sms sender
            //
            if (ModemParams == null)
                LogHelper.LogError(FunctionsWarnings.IncompleteSmsSettings, fun.RawFunction);

            if (fun.SmsReceiver.ReceiverEnable.CurrentValue && !ValidateModemParams(ModemParams))
                LogHelper.LogError(FunctionsWarnings.IncompleteSmsSettings, fun.RawFunction);

            // check sms list
            if (fun.SmsReceiver.ReceiverEnable.CurrentValue && !fun.SmsReceiver.Receivers.Items.Any())
                LogHelper.LogError(FunctionsWarnings.EmptySmsList, fun.RawFunction);

            // With both channels disabled, both empty-list errors are logged, so at least one of
            // mail or SMS must be enabled for the function to compile without these errors.
            if (!fun.MailReceiver.ReceiverEnable.CurrentValue && !fun.SmsReceiver.ReceiverEnable.CurrentValue)
            {
                LogHelper.LogError(FunctionsWarnings.EmptyMailList, fun.RawFunction);
                LogHelper.LogError(FunctionsWarnings.EmptySmsList, fun.RawFunction);
            }
        }

        #endregion

        #region Accessing

        private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
        /// <summary>
        /// The workspace and both settings objects are fetched again on every access, so CompileFx
        /// reads MailParams and ModemParams more than once per function.
        /// </summary>
        private static WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;
        private static DataMail MailParams => WorkSpace.GetMailSettings();
        private static DataModem ModemParams => WorkSpace.GetModemSettings();

        #endregion
    }
}
