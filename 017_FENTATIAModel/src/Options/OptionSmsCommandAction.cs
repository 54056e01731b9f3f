using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FENTATIA.Model.AccessPolicies;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The SMS (or mail) actions of a consumed signal of the SMS and mail functions: each added
    /// action (SmsConfigurationOptions) names the recipient, the text and the function command.
    /// The send and receive kinds below are the ones a consumed signal holds.
    /// </summary>
    [Serializable]
    public class OptionSmsCommandAction : Option
    {
        public OptionSmsCommandAction(OptionFamilies family, IElement owner, bool isOutgoingSms)
            : base(family, owner)
        {
            IsOutgoingSms = isOutgoingSms;
        }

        public ObservableCollection<SmsConfigurationOptions> ObsActionsAdded { get; } = new ObservableCollection<SmsConfigurationOptions>();

        /// <summary>True for the mail function's steps: recipients are mail addresses.</summary>
        public bool IsMailStep { get; set; }

        /// <summary>True for actions the controller sends, false for the SMS it accepts.</summary>
        public bool IsOutgoingSms { get; set; }

        /// <summary>
        /// The recipients the setup window offers: the default administrator's mail addresses
        /// (mail step) or phone numbers, after the "all recipients" entry when asked for (the setup window stores its first entry as
        /// the key "all_recipients").
        /// </summary>
        public static IList<string> GetAvailablePhoneNumbers(bool isMailStep, bool withAllRecipients)
        {
            var admin = AccountManager.GetInstance().DefaultAmdinistrator;
            var ret = new List<string>();
            if (withAllRecipients)
                ret.Add(ModelLabels.AllRecipients.Localize());
            ret.AddRange(isMailStep ? admin.MailAddress : admin.PhoneNumbers);
            return ret;
        }

        public override void Reset()
        {
            ObsActionsAdded.Clear();
        }

        public override string GetAsTag()
        {
            return String.Empty;
        }
    }

    [Serializable]
    public class OptionSmsCommandActionSend : OptionSmsCommandAction
    {
        public OptionSmsCommandActionSend(IElement owner = null)
            : base(OptionFamilies.SmsActionOptionSend, owner, true)
        {
        }
    }

    [Serializable]
    public class OptionSmsCommandActionReceive : OptionSmsCommandAction
    {
        public OptionSmsCommandActionReceive(IElement owner = null)
            : base(OptionFamilies.SmsActionOptionReceive, owner, false)
        {
        }
    }
}
