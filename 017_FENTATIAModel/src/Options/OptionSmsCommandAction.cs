using System;
using System.Collections.ObjectModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The SMS (or mail) actions configured on a signal an SMS or mail function consumes: one entry
    /// per number and text, as the SMS and mail wizards and the installation serializer read them.
    /// </summary>
    [Serializable]
    public abstract class OptionSmsCommandAction : Option
    {
        protected OptionSmsCommandAction(OptionFamilies optionFamily, IElement owner = null)
            : base(optionFamily, owner)
        {
        }

        public ObservableCollection<SmsConfigurationOptions> ObsActionsAdded { get; } = new ObservableCollection<SmsConfigurationOptions>();

        public override void Reset()
        {
            ObsActionsAdded.Clear();
        }

        public override string GetAsTag()
        {
            return String.Empty;
        }
    }

    /// <summary>
    /// The messages sent when the consumed signal changes.
    /// </summary>
    [Serializable]
    public class OptionSmsCommandActionSend : OptionSmsCommandAction
    {
        public OptionSmsCommandActionSend(IElement owner = null)
            : base(OptionFamilies.SmsActionOptionSend, owner)
        {
        }
    }

    /// <summary>
    /// The messages received that command the consumed signal.
    /// </summary>
    [Serializable]
    public class OptionSmsCommandActionReceive : OptionSmsCommandAction
    {
        public OptionSmsCommandActionReceive(IElement owner = null)
            : base(OptionFamilies.SmsActionOptionReceive, owner)
        {
        }
    }
}
