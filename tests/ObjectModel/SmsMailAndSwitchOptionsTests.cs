/*
 * Checks Json round trips for two functions. The first is the mail receiver of the SMS/mail
 * function, whose en and ids keys carry the enable flag and the receiver list. The second is the
 * switch status, where the newer FnSwitchStatus reads short gateway tags and the older
 * SwitchStatus reads full property names.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class SmsMailAndSwitchOptionsTests
    {
        [Fact]
        public void SmsMailReceiversTravelAsJsonAndComeBack()
        {
            var options = new Options();
            SmsMailOptionHelper.SetupOptions(7, new Ids(), options);
            var mail = options.All.OfType<ReceiverParameter>().Single(o => o.Identifier.SystemName == SmsMailOptionHelper.MailReceiver);
            mail.ReceiverEnable.Value = true;
            // Receivers 3 and 7 must come out as the ids array in that order.
            mail.Receivers.Items = new List<int> { 3, 7 };

            var json = JObject.Parse(mail.GetSerializedObject());
            Assert.True((bool)json["en"]);
            Assert.Equal(new[] { 3, 7 }, json["ids"].Values<int>());

            // A new option built with the same system name reads the Json back.
            var read = new ReceiverParameter(1, 7, SmsMailOptionHelper.MailReceiver, null);
            read.UpdateFromSerializedObject(json.ToString());
            Assert.True(read.ReceiverEnable.Value);
            Assert.Equal(new List<int> { 3, 7 }, read.Receivers.Items);

            // A receiver saved without ids reads back as an empty list, which the compile check counts as empty.
            read.UpdateFromSerializedObject("{\"en\":true}");
            Assert.Empty(read.Receivers.Items);
        }

        [Fact]
        public void SwitchStatusOfTheNewerFunctionReadsTheGatewayTagsWhileTheOlderKeepsItsNames()
        {
            var options = new Options();
            FnSwitchOptionHelper.SetupOptions(9, new Ids(), options);
            var status = options.All.OfType<FnSwitchStatus>().Single();

            // Here s 3 gives S03_OnTimeout, f 17 must include DisableTimer, to fills TimerOff and
            // td fills TimerDisable.
            status.UpdateFromSerializedObject("{\"s\":3,\"f\":17,\"to\":45,\"td\":10}", true);

            Assert.Equal((int)SwitchEnum.State.S03_OnTimeout, status.State.CurrentValue);
            Assert.True(((SwitchEnum.FlagEnum)status.Flags.CurrentValue).HasFlag(SwitchEnum.FlagEnum.DisableTimer));
            Assert.Equal(45, status.TimerOff.CurrentValue);
            Assert.Equal(10, status.TimerDisable.CurrentValue);

            var older = new SwitchStatus(1, 9, true, SwitchOptionHelper.SwitchStatus, null);
            // The older status uses full names and is checked through Value rather than
            // CurrentValue.
            older.UpdateFromSerializedObject("{\"value\":2,\"overrideOn\":true,\"timerOff\":30}");
            Assert.Equal(2, older.Status.Value);
            Assert.True(older.OverrideOn.Value);
            Assert.Equal(30, older.TimerOff.Value);
        }
    }
}
