/*
 * Tests ReadRegistersTcp against a one-shot Modbus TCP device on a loopback listener bound to a
 * free port. The device task reads the 12-byte request, answers it and returns the request bytes.
 * Each test can then check both the frame the client sent and how the client decoded the reply.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using FENTATIA.Remote.ModbusClient;
using FENTATIA.Remote.ModbusClient.Common;
using Xunit;

namespace FENTATIA.Tests.Remote {
  public class ModbusClientTests {
    // A Modbus TCP device that answers one request: function 3 with the registers 100 + address,
    // any other function with the exception response of the given code.
    private static Task<byte[]> RespondOnce(TcpListener listener, byte exceptionCode) {
      return Task.Run(() => {
        using var socket = listener.AcceptTcpClient();
        var stream = socket.GetStream();
        var request = new byte[12];
        for (int read = 0; read < request.Length;) read += stream.Read(request, read, request.Length - read);
        // Bytes 0 to 6 are the MBAP header (transaction, protocol, length, unit); byte 7 is the
        // function, and bytes 8 to 11 are the big-endian start address and count.
        int start = request[8] << 8 | request[9], count = request[10] << 8 | request[11];
        byte[] pdu;
        if (request[7] == 3 && exceptionCode == 0) {
          pdu = new byte[2 + count * 2];
          pdu[0] = 3;
          pdu[1] = (byte)(count * 2);
          // Only the low byte of each register is written: start 10 with count 3 gives 110, 111
          // and 112.
          for (int i = 0; i < count; i++) pdu[3 + i * 2] = (byte)(100 + start + i);
        } else {
          pdu = new byte[] { (byte)(request[7] | 0x80), exceptionCode };
        }
        var response = new byte[7 + pdu.Length];
        // The reply echoes the transaction and protocol ids, gives the length of the unit id plus
        // the PDU, and repeats the unit id.
        System.Array.Copy(request, response, 4);
        response[5] = (byte)(pdu.Length + 1);
        response[6] = request[6];
        pdu.CopyTo(response, 7);
        stream.Write(response, 0, response.Length);
        return request;
      });
    }

    [Fact]
    public async Task ReadsHoldingRegistersFromATcpDevice() {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        var device = RespondOnce(listener, 0);
        using var tcp = ModbusClient.CreateTcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 3000, out var error);
        Assert.Equal(Enums.ExcCodes.None, error.Item1);

        var values = new ModbusClient().ReadRegistersTcp(tcp, 5, 10, 3, Enums.ReadFunction.HoldingRegisters, out var excCode, out var errMesg);

        var request = await device;
        // From byte 4: length 6, unit 5, function 3, address 10, count 3.
        Assert.Equal(new byte[] { 0, 6, 5, 3, 0, 10, 0, 3 }, request[4..]);
        Assert.Equal(Enums.ExcCodes.None, excCode);
        Assert.Equal(new ushort[] { 110, 111, 112 }, values);
      } finally {
        listener.Stop();
      }
    }

    [Fact]
    public async Task DeviceExceptionComesBackAsItsCode() {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        var device = RespondOnce(listener, 2);
        using var tcp = ModbusClient.CreateTcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 3000, out _);

        var values = new ModbusClient().ReadRegistersTcp(tcp, 1, 400, 2, Enums.ReadFunction.InputRegisters, out var excCode, out var errMesg);

        await device;
        Assert.Null(values);
        // Exception code 2 is the Modbus illegal data address, and no values are returned with it.
        Assert.Equal(Enums.ExcCodes.IllegalDataAddress, excCode);
        Assert.NotEmpty(errMesg);
      } finally {
        listener.Stop();
      }
    }
  }
}
