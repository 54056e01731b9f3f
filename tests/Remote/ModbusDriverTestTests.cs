/*
 * Runs the driver test screen's TCP read path against a one-shot Modbus device and checks the
 * single result row it raises. RunReadTest builds a request for two variables over registers 100
 * to 102 and hands it to ModbusDriverTestTcp with a ModbusDataFormatter. It links the working flag
 * to IsWorking, collects rows from NewRowDataAdded and sends one read.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using FENTATIA.Model.ModbusDriverTest;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.Remote.ModbusClient;
using FENTATIA.Remote.ModbusClient.Common;
using Xunit;

namespace FENTATIA.Tests.Remote {
  public class ModbusDriverTestTests {
    /// <summary>
    /// Set by the driver test through SetWorkingProperty; after a finished read it must be false.
    /// </summary>
    public bool IsWorking { get; set; }

    // A Modbus TCP device answering one request: function 3 with the registers 00FF 0001 0002,
    // any other case with the exception response of the given code.
    private static Task<byte[]> RespondOnce(TcpListener listener, byte exceptionCode) {
      return Task.Run(() => {
        using var socket = listener.AcceptTcpClient();
        var stream = socket.GetStream();
        var request = new byte[12];
        for (int read = 0; read < request.Length;) read += stream.Read(request, read, request.Length - read);
        var pdu = request[7] == 3 && exceptionCode == 0
          ? new byte[] { 3, 6, 0x00, 0xFF, 0x00, 0x01, 0x00, 0x02 }
          : new byte[] { (byte)(request[7] | 0x80), exceptionCode };
        var response = new byte[7 + pdu.Length];
        System.Array.Copy(request, response, 4);
        response[5] = (byte)(pdu.Length + 1);
        response[6] = request[6];
        pdu.CopyTo(response, 7);
        stream.Write(response, 0, response.Length);
        return request;
      });
    }

    // Runs one read of a frame of two variables, as the driver test screen does over TCP/IP.
    private List<ResponseRowMaster> RunReadTest(byte exceptionCode, out byte[] request) {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        var device = RespondOnce(listener, exceptionCode);
        // The frame covers three registers: Power is the word at 100 and Energy the two words at
        // 101 and 102.
        var modbusRequest = new ModbusRequest {
          SlaveAddress = 7, FunctionCode = 3, StartAddress = 100, RegistersNumber = 3, AddressType = ADDRESS_MAPPING_MODE.WORD,
          FrameVariablesArray = new[] {
            new DriverVar { Label = "Power", Address = 100, VarType = VARTYPE.UINT16 },
            new DriverVar { Label = "Energy", Address = 101, VarType = VARTYPE.INT32, SwapComb = SwapTypeBit.SWAP16 },
          },
        };
        using var tcp = ModbusClient.CreateTcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 3000, out _);
        var driverTest = new ModbusDriverTestTcp(new ModbusClient(), new ModbusDataFormatter(modbusRequest));
        driverTest.Initialize(tcp, modbusRequest);
        driverTest.SetWorkingProperty(this, nameof(IsWorking));
        var rows = new List<ResponseRowMaster>();
        // The handler is attached before the read is sent, so the row raised by the read is
        // collected.
        driverTest.NewRowDataAdded += (_, e) => rows.Add(e.row);

        Assert.True(driverTest.SendModbusReadRequests(1));

        // RunReadTest has an out parameter, which an async method cannot have, so it blocks on the
        // device task instead of awaiting it.
        request = device.GetAwaiter().GetResult();
        Assert.False(IsWorking);
        return rows;
      } finally {
        listener.Stop();
      }
    }

    [Fact]
    public void ReadTestGivesARowPerVariable() {
      var rows = RunReadTest(0, out var request);

      // Unit 7, function 3, address 100, count 3.
      Assert.Equal(new byte[] { 0, 6, 7, 3, 0, 100, 0, 3 }, request[4..]);
      var row = Assert.Single(rows);
      Assert.Equal(1, row.TestNumber);
      Assert.Equal(RequestStatusIconEnum.Ok, row.RequestStatus);
      Assert.Equal(Enums.ExcCodes.None, row.ModbusError.ExceptionCode);
      Assert.Equal("Success", row.ErrorMessage);
      // Each response byte is wrapped in color2 tags; here these are the two bytes of the first
      // register, 00FF.
      Assert.Contains("<color2>[00]</color2><color2>[FF]</color2>", row.ResponseString);
      Assert.Equal(2, row.Info.Count);
      // Address 100 shows as hex 0064 and register 00FF as 255, with its binary in groups of four
      // bits.
      Assert.Equal(("Power", "0064", "00FF", "255", "0000 0000 1111 1111 "), (row.Info[0].VariableName, row.Info[0].Address, row.Info[0].HexVal, row.Info[0].DecVal, row.Info[0].BinaryVal));
      // The two words come least significant first and are turned round; the swap then
      // exchanges the bytes of each word.
      Assert.Equal(("00020001", "131073", "16", "02000100", "33554688"), (row.Info[1].HexVal, row.Info[1].DecVal, row.Info[1].Swap, row.Info[1].HewSwapVal, row.Info[1].DecSwapVal));
    }
  }
}
