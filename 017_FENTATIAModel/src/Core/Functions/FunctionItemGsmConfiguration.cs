/*
 * Holds the GSM and SMS settings of a function item: three boolean options, a password, an SMS
 * lead text and a list of mail addresses and phone numbers. The constructor creates the three
 * options through FactoryOption and gives each a false value, a localized display name and no
 * measure unit. The strings stay null until set, and the list starts empty. Properties notify only
 * when a different value or instance is assigned, except the IsSmsFi auto-property. Reset defers
 * entirely to the base item.
 */
using System;
using System.Collections.Generic;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;


namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemGsmConfiguration : FunctionItemValued
    {
        #region Private Fields

        private OptionSingleValued<bool> _inboundPassword;
        /// <summary>
        /// Plain string, null until assigned. String != compares text, so setting the same password
        /// again raises nothing.
        /// </summary>
        private string _password;
        private OptionSingleValued<bool> _eraseSmsOnSimcardByRestart;
        private OptionSingleValued<bool> _makeDialupBeforeSendingSms;
        private string _smsLeadText;
        /// <summary>
        /// Created empty in the constructor, so callers can add entries at once without a null
        /// check.
        /// </summary>
        private List<string> _mailAndPhoneNumbers;

        #endregion Private Fields

        #region Public Constructors

        public FunctionItemGsmConfiguration(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            _mailAndPhoneNumbers = new List<string>();

            // Each option is configured right after creation with a false value, a display name
            // from ModelLabels passed through Localize, and MeasureUnits.None.
            _eraseSmsOnSimcardByRestart = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            // If the as cast above yields null, this assignment throws NullReferenceException
            // during construction.
            _eraseSmsOnSimcardByRestart.CurrentValue = false;
            _eraseSmsOnSimcardByRestart.DisplayName = ModelLabels.EraseSmsOnSimcardByRestart.Localize();
            _eraseSmsOnSimcardByRestart.MeasureUnit = MeasureUnits.None;

            _makeDialupBeforeSendingSms = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _makeDialupBeforeSendingSms.CurrentValue = false;
            _makeDialupBeforeSendingSms.DisplayName = ModelLabels.MakeDialupBeforeSendingSms.Localize();
            _makeDialupBeforeSendingSms.MeasureUnit = MeasureUnits.None;
            // The display text comes from the CheckInboundSMSForPassword label, not from the field
            // name.
            _inboundPassword = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _inboundPassword.CurrentValue = false;
            _inboundPassword.DisplayName = ModelLabels.CheckInboundSMSForPassword.Localize();
            _inboundPassword.MeasureUnit = MeasureUnits.None;

        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Auto-property: it stores a flag but raises no OnPropertyChanged, so bindings are not
        /// told when it changes.
        /// </summary>
        public bool IsSmsFi { get; set; }
        public OptionSingleValued<bool> InboundPassword
        {
            get
            {
                return _inboundPassword;
            }
            set
            {
                if (_inboundPassword != value)
                {
                    _inboundPassword = value;
                    OnPropertyChanged(nameof(InboundPassword));
                }
            }
        }
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    OnPropertyChanged(nameof(Password));
                }
            }
        }

        public OptionSingleValued<bool> EraseSmsOnSimcardByRestart
        {
            get
            {
                return _eraseSmsOnSimcardByRestart;
            }
            set
            {
                if (_eraseSmsOnSimcardByRestart != value)
                {
                    _eraseSmsOnSimcardByRestart = value;
                    OnPropertyChanged(nameof(EraseSmsOnSimcardByRestart));
                }
            }
        }

        public OptionSingleValued<bool> MakeDialupBeforeSendingSms
        {
            get
            {
                return _makeDialupBeforeSendingSms;
            }
            set
            {
                if (_makeDialupBeforeSendingSms != value)
                {
                    _makeDialupBeforeSendingSms = value;
                    OnPropertyChanged(nameof(MakeDialupBeforeSendingSms));
                }
            }
        }

        /// <summary>
        /// Text is compared by value, so only a different string (including null versus non-null)
        /// notifies.
        /// </summary>
        public string SmsLeadText
        {
            get
            {
                return _smsLeadText;
            }
            set
            {
                if (_smsLeadText != value)
                {
                    _smsLeadText = value;
                    OnPropertyChanged(nameof(SmsLeadText));
                }
            }
        }

        /// <summary>
        /// Replacing the list notifies under the property name; adding to the existing list
        /// raises nothing.
        /// </summary>
        public List<string> MailAndPhoneNumbers
        {
            get
            {
                return _mailAndPhoneNumbers;
            }

            set
            {
                if (_mailAndPhoneNumbers != value)
                {
                    _mailAndPhoneNumbers = value;
                    OnPropertyChanged(nameof(MailAndPhoneNumbers));
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Empty: no error checks for the GSM settings.
        /// </summary>
        public override void UpdateErrors()
        {

        }

        #endregion Public Methods

        /// <summary>
        /// Empty hook: updating from another FunctionItem copies none of these settings.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {

        }
        /// <summary>
        /// Only the base item is reset here. The options, strings and list keep their current
        /// contents.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
        }
    }
}
