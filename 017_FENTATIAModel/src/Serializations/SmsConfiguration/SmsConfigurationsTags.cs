using FENTATIA.DataAccess;
using FENTATIA.Localization;
namespace FENTATIA.Model.Serializations.SmsConfiguration
{
    /// <summary>
    /// Lista dei tag XML validi per la gestione dei file di configurazione
    /// </summary>
    internal enum SmsConfigurationsTags : int
    {
        /// <summary>
        /// Declared on one line, yet values still run from 0 in order: sms_list is 0 and mail is
        /// 23.
        /// </summary>
        sms_list, password, sms, object_id, account_id, user_cmd, cmd_action,
        notification_msg, cmd_filters, notifications, accept_from, notify_to,
        dialup_before_send, cmd_actions, write_action, write_actions, read_actions,
        read_action, notification, notification_list, object_ids, notification_mask,
        mail_list, mail
    }
}
