/*
 * Checks the request factory that turns a signal's text into a counter-reset request, and the
 * response factory that pairs each request with its response type. Text is the request class name,
 * optionally followed by parentheses with comma-separated Name=value parameters. Responses copy
 * the request's signal id and collect raw packets through add methods, which check every byte
 * before storing anything.
 */
using System;
using FENTATIA.Model.Core.Requests;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The counter-reset requests a signal offers: the text form the signal views send, the id
    /// the signal writes in, and the bus frames the modules put in the responses.
    /// </summary>
    public class CounterResetRequestTests
    {
        [Fact]
        public void TextWithoutParametersGivesThatRequest()
        {
            // The empty parentheses are optional and surrounding spaces are ignored, so all these
            // forms name the same request type.
            Assert.IsType<DuplineResetCounterRawPacketsRequest>(RequestFactory.GetRequest("DuplineResetCounterRawPacketsRequest()"));
            Assert.IsType<DuplineResetCounterRawPacketsRequest>(RequestFactory.GetRequest("DuplineResetCounterRawPacketsRequest"));
            Assert.IsType<WiDupResetCounterRawPacketRequest>(RequestFactory.GetRequest("WiDupResetCounterRawPacketRequest"));
            Assert.IsType<WiDupResetCounterSmartRawPacketRequest>(RequestFactory.GetRequest(" WiDupResetCounterSmartRawPacketRequest "));
        }

        [Fact]
        public void EmptyTextMeansNoRequest()
        {
            // Null or blank text yields no request rather than an error.
            Assert.Null(RequestFactory.GetRequest(null));
            Assert.Null(RequestFactory.GetRequest("  "));
        }

        [Fact]
        public void UnknownNameOrBrokenTextIsAnError()
        {
            // An unknown class name throws NotSupportedException. Malformed text, such as a
            // missing closing parenthesis or a parameter on a request that takes none, throws
            // ArgumentException.
            Assert.Throws<NotSupportedException>(() => RequestFactory.GetRequest("FormatDiskRequest()"));
            Assert.Throws<ArgumentException>(() => RequestFactory.GetRequest("ModbusResetCounterFrameRequest(StartAddress=3000h"));
            Assert.Throws<ArgumentException>(() => RequestFactory.GetRequest("DuplineResetCounterRawPacketsRequest(Channel=1)"));
        }

        [Fact]
        public void ModbusResetReadsHexAddressAndWordCount()
        {
            // A trailing h marks hex, so "3000h" reads as 0x3000, that is 12288.
            var request = Assert.IsType<ModbusResetCounterFrameRequest>(
                RequestFactory.GetRequest("ModbusResetCounterFrameRequest(StartAddress=3000h, ModbusWords=2)"));

            Assert.Equal(0x3000, request.StartAddress);
            Assert.Equal(2, request.ModbusWords);
            // The signal id stays null until SetSignalId is called.
            Assert.Null(request.SignalId);
        }

        [Fact]
        public void ModbusResetTakesDecimalAddressAndOneWordByDefault()
        {
            // Without the h suffix the address is decimal, so "40" is 40. ModbusWords, when
            // omitted, defaults to 1.
            var request = (ModbusResetCounterFrameRequest)RequestFactory.GetRequest("ModbusResetCounterFrameRequest(StartAddress=40)");

            Assert.Equal(40, request.StartAddress);
            Assert.Equal(1, request.ModbusWords);
        }

        [Theory]
        [InlineData("ModbusResetCounterFrameRequest(ModbusWords=1)")]
        [InlineData("ModbusResetCounterFrameRequest(StartAddress=FFFFFh, ModbusWords=1)")]
        [InlineData("ModbusResetCounterFrameRequest(StartAddress=3000h, ModbusWords=0)")]
        [InlineData("ModbusResetCounterFrameRequest(StartAddress, ModbusWords=1)")]
        [InlineData("ModbusResetCounterFrameRequest(StartAddress=3000h, Register=1)")]
        public void ModbusResetRejectsBadParameters(string text)
        {
            // Each case fails the parse: a missing address, an address of 0xFFFFF (more than the
            // 16 bits the response carries), a zero word count, a name with no value, and an
            // unknown parameter name.
            Assert.Throws<ArgumentException>(() => RequestFactory.GetRequest(text));
        }

        [Fact]
        public void ResponseBelongsToTheRequestAndKeepsItsSignal()
        {
            var request = new DuplineResetCounterRawPacketsRequest();
            request.SetSignalId(1234);

            // The response is chosen by the request's type and carries its signal id, 1234 here.
            // It starts with no packets.
            var response = Assert.IsType<DuplineResetCounterRawPacketsResponse>(ReponseFactory.GetResponse(request));
            Assert.Equal(1234, response.SignalId);
            Assert.Empty(response.Packets);

            Assert.IsType<WiDupResetCounterSmartRawPacketResponse>(ReponseFactory.GetResponse(new WiDupResetCounterSmartRawPacketRequest()));
            Assert.IsType<WiDupResetCounterRawPacketResponse>(ReponseFactory.GetResponse(new WiDupResetCounterRawPacketRequest()));
            // A null request gives a null response.
            Assert.Null(ReponseFactory.GetResponse(null));
        }

        [Fact]
        public void SmartDuplineResetIsFiveByteWrite()
        {
            // As the four-input counters do for their third input: register 0x40, bit 0x04.
            var response = (DuplineResetCounterRawPacketsResponse)ReponseFactory.GetResponse(new DuplineResetCounterRawPacketsRequest());

            // The five arguments are stored, in order, as one five-byte packet.
            response.AddSmartDuplineWriteCommand(17, 0x40, 0x04, 0x00, 0x00);

            var packet = Assert.Single(response.Packets);
            Assert.Equal(new byte[] { 17, 0x40, 0x04, 0, 0 }, packet);
        }

        [Fact]
        public void SmartDuplineFrameBytesMustFitAByte()
        {
            var response = new DuplineResetCounterRawPacketsResponse(new DuplineResetCounterRawPacketsRequest());

            // 256 and -1 do not fit in a byte, so both calls throw ArgumentOutOfRangeException.
            // Because the list is still empty afterwards, no partial packet was added.
            Assert.Throws<ArgumentOutOfRangeException>(() => response.AddSmartDuplineWriteCommand(256, 0x40, 0x20, 0, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => response.AddSmartDuplineWriteCommand(1, -1, 0x20, 0, 0));
            Assert.Empty(response.Packets);
        }

        [Fact]
        public void WirelessFramesCarrySubMasterCommandAndParameters()
        {
            var response = new WiDupResetCounterSmartRawPacketResponse(new WiDupResetCounterSmartRawPacketRequest());

            // A plain wireless write stores its three arguments as one packet, while the reset
            // helper stores its six. Each call adds exactly one packet, in call order.
            response.AddWiDupWriteCommand(0, 120, 9);
            // SHJWINS04: input 2, type family 0x21, subfamily 0x20 plus revision 2.
            response.ResetSHJWINS04xxx(3, 121, 9, 2, 0x21, 0x22);

            Assert.Equal(2, response.Packets.Count);
            Assert.Equal(new byte[] { 0, 120, 9 }, response.Packets[0]);
            Assert.Equal(new byte[] { 3, 121, 9, 2, 0x21, 0x22 }, response.Packets[1]);
        }

        [Fact]
        public void ModbusResponseCopiesRegistersFromRequest()
        {
            var request = (ModbusResetCounterFrameRequest)RequestFactory.GetRequest("ModbusResetCounterFrameRequest(StartAddress=3501h, ModbusWords=1)");
            request.SetSignalId(77);

            var response = Assert.IsType<ModbusResetCounterFrameResponse>(ReponseFactory.GetResponse(request));

            // The response takes address and word count from the request: "3501h" becomes 0x3501
            // as a ushort, with one word and signal id 77.
            Assert.Equal((77, (ushort)0x3501, 1), (response.SignalId.Value, response.StartAddress, response.ModbusWords));
        }
    }
}
