using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Helpers;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Dispatcher.Library.Protocols;
using Xunit;

namespace FENTATIA.Tests.Dispatcher {
  public class JsonFramingTests {
    private static JsonMessageHelper NewHelper(params IJsonBodyDecoder[] decoders) =>
      new JsonMessageHelper(decoders.Length > 0 ? decoders : new IJsonBodyDecoder[] { new CommonMsgTypesBodyDecoder() });

    private static byte[] Frame(IMessage msg) => NewHelper().PrepareAndSplitOutgoingMessage(msg).Single();

    private static List<IMessage> Receive(JsonMessageHelper helper, byte[] bytes) {
      helper.EnqueueBytes(bytes);
      helper.ExtractIncomingMessages();
      var received = new List<IMessage>();
      while (helper.ReceivedMessages.TryDequeue(out var msg)) received.Add(msg);
      return received;
    }

    [Fact]
    public void MessageIsFramedAndDecodedBack() {
      var sent = CommonMsgTypesFactory.GetLogMessage("ctrl", "user text", "system text", MsgBodyLog.LogLevel.WARN);
      var frame = Frame(sent);

      var text = Encoding.UTF8.GetString(frame);
      Assert.StartsWith(":->{", text);
      Assert.EndsWith("}<-:", text);
      Assert.Contains("\"level\":\"WARN\"", text);

      var received = Assert.Single(Receive(NewHelper(), frame));
      Assert.Equal("log", received.type);
      Assert.Equal(1, received.version);
      Assert.Equal("ctrl", received.HeaderV1().destination);
      var body = Assert.IsType<MsgBodyLog>(received.body);
      Assert.Equal(MsgBodyLog.LogLevel.WARN, body.Level);
      Assert.Equal("user text", body.UserMessage);
      Assert.Equal("system text", body.SystemMessage);
    }

    [Fact]
    public void FramesSplitAcrossReadsOrSharingOneReadAreEachDecodedOnce() {
      var first = Frame(CommonMsgTypesFactory.GetPingMessage("a", 1));
      var second = Frame(CommonMsgTypesFactory.GetPingMessage("b", 2));
      var third = Frame(CommonMsgTypesFactory.GetPingMessage("c", 3));
      var helper = NewHelper();

      // The first frame arrives in two reads; nothing comes out before its end marker.
      Assert.Empty(Receive(helper, first.Take(10).ToArray()));
      Assert.Empty(Receive(helper, first.Skip(10).Take(first.Length - 12).ToArray()));
      // Its last bytes arrive together with two whole frames and the start of another.
      var read = first.Skip(first.Length - 2).Concat(second).Concat(third).Concat(first.Take(5)).ToArray();
      Assert.Equal(new[] { 1, 2, 3 }, Receive(helper, read).Select(m => ((MsgBodyPing)m.body).Count));
      // The started frame stays cached until it is complete.
      Assert.Equal(1, ((MsgBodyPing)Assert.Single(Receive(helper, first.Skip(5).ToArray())).body).Count);
    }

    [Fact]
    public void UnknownTypeIsMalformedUnlessACatchAllDecoderTakesIt() {
      var msg = CommonMsgTypesFactory.GetPingMessage("ctrl", 1);
      msg.type = "NoSuchType";
      var frame = Frame(msg);

      // No decoder knows the type, so the decoder gives no message and the raw JSON goes to the
      // malformed callback.
      var valid = new List<IMessage>();
      var malformed = new List<string>();
      var helper = NewHelper();
      helper.EnqueueBytes(frame);
      helper.CustomExtractIncomingMessages((m, raw) => valid.Add(m), raw => malformed.Add(raw));
      Assert.Empty(valid);
      Assert.Contains("\"type\":\"NoSuchType\"", Assert.Single(malformed));

      // The dispatcher relays any type: its catch-all decoder yields the empty body.
      var relayed = Assert.Single(Receive(NewHelper(EmptyBodyDecoder.Instance), frame));
      Assert.Equal("NoSuchType", relayed.type);
      Assert.Same(EmptyMsgBody.Instance, relayed.body);
    }

    [Fact]
    public void ProtocolReplyMatchesOnlyTheVersionsItAdvertises() {
      var query = CommonMsgTypesFactory.GetIsProtocolSupportedMessage("ConfigMigration");
      query.HeaderV1().source = "tool";
      // A peer that supports every 1.x version, as the config migration gets it back.
      var reply = Assert.Single(Receive(NewHelper(), Frame(query.GetProtocolSupportedReply(new[] { ProtocolVersion.Any.SubversionOf(1) }))));

      Assert.True(reply.TryProtocolSupportedMatchFor("ConfigMigration", ProtocolVersion.From.SpecificVersion(1, 2)).VersionIsCompatible);
      Assert.False(reply.TryProtocolSupportedMatchFor("ConfigMigration", ProtocolVersion.From.SpecificVersion(10)).VersionIsCompatible);

      // A peer that lists its versions in short form: "1.2" is 1.2.0 and "2" is 2.0.0.
      var listed = Assert.Single(Receive(NewHelper(), Frame(query.GetProtocolSupportedReply(ProtocolVersion.From.MultipleVersionsString("1.2;2")))));
      Assert.True(listed.TryProtocolSupportedMatchFor("ConfigMigration", ProtocolVersion.From.SpecificVersion(1, 2)).VersionIsCompatible);
      Assert.True(listed.TryProtocolSupportedMatchFor("ConfigMigration", ProtocolVersion.From.SpecificVersion(2)).VersionIsCompatible);
      Assert.False(listed.TryProtocolSupportedMatchFor("ConfigMigration", ProtocolVersion.From.SpecificVersion(1, 2, 1)).VersionIsCompatible);
    }
  }
}
