/*
 * Checks the rules the option types keep. A signal's work-mode selection ignores indexes outside
 * its choices and resets to its first index. A one-range option tracks whether its value is within
 * its bounds and refuses inverted bounds. The SMS action builds its recipient list from the
 * default administrator, and the SMS text helper counts the characters that remain. The tests
 * share program-wide instances (installation, account manager, helper), so each one puts back what
 * it changed.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The rules the options keep: a selection names one of its choices, a range knows whether its
    /// value lies within its bounds, and the first value is the default Reset goes back to.
    /// </summary>
    [Collection("EventService")]
    public class OptionRulesTests
    {
        [Fact]
        public void WorkModeSelectionIgnoresAnIndexOutsideItsChoicesAndResetsToItsDefault()
        {
            var installation = InstallationTests.StartedInstallation();
            var module = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", string.Empty, installation.RootLocation));
            var modes = module.ProvidedSignals[SignalDirections.Input][0].AvailableModes;
            int first = modes.SelectedIndex;
            Assert.InRange(first, 0, modes.Options.Count - 1);

            // Both an index equal to Count and -1 fall outside 0..Count-1, and the selection must
            // keep its first index after each.
            modes.SelectedIndex = modes.Options.Count;
            modes.SelectedIndex = -1;
            Assert.Equal(first, modes.SelectedIndex);

            // Count - 1 - first is in range and differs from first unless first is the middle
            // choice, so Reset usually has a change to undo.
            modes.SelectedIndex = modes.Options.Count - 1 - first;
            modes.Reset();
            // The default mode of the module's first input is a real digital push button.
            Assert.Equal((first, SignalModalities.In_Real_Digital_PushButton), (modes.SelectedIndex, modes.SelectedValue));
        }

        [Fact]
        public void RangeKnowsAValueOutsideItsBoundsAndResetRestoresTheDefault()
        {
            // The bounds are 0 to 100 and the first value is 20, which becomes the default that
            // Reset returns to.
            var range = new OptionOneRangeValued(null, OptionFamilies.Undefined, 0, 100, 20);
            Assert.True(range.IsInRange);

            range.RangeOneValueCurrentValue = 150;
            Assert.False(range.IsInRange);
            // The upper bound itself counts as in range.
            range.RangeOneValueCurrentValue = 100;
            Assert.True(range.IsInRange);

            range.Reset();
            Assert.Equal(20, range.RangeOneValueCurrentValue);
            // The tag names the option family and holds the current value as an attribute.
            Assert.Equal("<Undefined value=\"20\"/>", range.GetAsTag());
            // A minimum above the maximum (10 over 5) is refused when the option is built.
            Assert.Throws<ArgumentException>(() => new OptionOneRangeValued(null, OptionFamilies.Undefined, 10, 5, 7));

            // The initializer sets CurrentValue to 3 before any change, so 3 becomes the default,
            // and Reset undoes the later 7.
            var valued = new OptionRangeValued<int> { MinValue = 1, MaxValue = 9, CurrentValue = 3 };
            valued.CurrentValue = 7;
            valued.Reset();
            Assert.Equal((3, 3), (valued.CurrentValue, valued.DefaultValue));
        }

        [Fact]
        public void SmsActionRecipientsAreTheAdministratorsNumbersOrMailsAfterAllRecipients()
        {
            // The default administrator is shared program state, so the added number and address
            // are cleared in finally for later tests.
            var admin = FENTATIA.Model.AccessPolicies.AccountManager.GetInstance().DefaultAmdinistrator;
            admin.PhoneNumbers.Add("+41791234567");
            admin.MailAddress.Add("site@example.org");
            try
            {
                // With (false, true) the list starts with the localized all-recipients label and
                // then the administrator's number. With (true, false) it holds only the mail
                // address, without that label.
                Assert.Equal(new[] { ModelLabels.AllRecipients.Localize(), "+41791234567" },
                    OptionSmsCommandAction.GetAvailablePhoneNumbers(false, true));
                Assert.Equal(new[] { "site@example.org" }, OptionSmsCommandAction.GetAvailablePhoneNumbers(true, false));
            }
            finally
            {
                admin.PhoneNumbers.Clear();
                admin.MailAddress.Clear();
            }
        }

        [Fact]
        public void SmsTextHolds160GsmCharactersWithTheEscapedOnesCountedTwiceWhileMailHasNoLimit()
        {
            var sms = FENTATIA.Model.Helpers.SmsStringParseHelper.GetInstance();
            // 157 plain characters plus one brace counted twice use 159 of the 160 allowed, so one
            // remains.
            string text = new string('a', 157) + "{";

            Assert.Equal(1, sms.GetRemainCharNumbers(text, false));
            Assert.False(sms.IsMaxNumberOfCharacterReached(text, false));
            // One more character reaches 160, which counts as the limit reached. With true as
            // second argument there is no limit.
            Assert.True(sms.IsMaxNumberOfCharacterReached(text + "b", false));
            Assert.False(sms.IsMaxNumberOfCharacterReached(text + "b", true));
        }
    }
}
