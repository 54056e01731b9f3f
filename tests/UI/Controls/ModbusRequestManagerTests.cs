using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest;
using Xunit;

namespace FENTATIA.Tests.UI.Controls
{
    // The driver editor's test panel shows the request it sends for a frame: the Modbus RTU frame
    // with its CRC on the serial tab, the Modbus TCP frame with its MBAP header on the others, and
    // reads back the frame's variables in the frame's order.
    public class ModbusRequestManagerTests
    {
        private static CalculationFrame Frame()
        {
            var group = new DriverGroup { VarList = new List<DriverVar> { new DriverVar { Name = "a" }, new DriverVar { Name = "b" }, new DriverVar { Name = "c" } } };
            var frame = new CalculationFrame { Parent = group };
            frame.Variables.Add(new CalculatedFrameVariable { Name = "c" });
            frame.Variables.Add(new CalculatedFrameVariable { Name = "a" });
            return frame;
        }

        private static ModbusRequest Request() => new ModbusRequest { SlaveAddress = 1, FunctionCode = 3, StartAddress = 0, RegistersNumber = 10 };

        [Fact]
        public void RtuRequestEndsWithItsCrcAndTcpRequestStartsWithItsHeader()
        {
            var rtu = new ModbusRequestManager(ModbusRequestManager.RequestProtocol.RTU, Frame(), ADDRESS_TYPE.WORD).SetModbusRequest(Request());
            var tcp = new ModbusRequestManager(ModbusRequestManager.RequestProtocol.TCP, Frame(), ADDRESS_TYPE.WORD).SetModbusRequest(Request());

            Assert.Equal("01 03 00 00 00 0A C5 CD", rtu.RequestString);
            Assert.Equal("00 01 00 00 00 06 01 03 00 00 00 0A", tcp.RequestString);
        }

        [Fact]
        public void FrameVariablesAreTheGroupVariablesInFrameOrder()
        {
            var manager = new ModbusRequestManager(ModbusRequestManager.RequestProtocol.RTU, Frame(), ADDRESS_TYPE.WORD) { HexResponse = "0001FFFE" };

            Assert.Equal(new[] { "c", "a" }, manager.FrameVariablesArray.Select(v => v.Name));
            Assert.Equal("00 01 FF FE", manager.ResponseString);
        }
    }
}
