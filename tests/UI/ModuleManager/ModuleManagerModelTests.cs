using System.Linq;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.CtrlManager.DaliT8.CntrlNotifies;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.ModbusDriverTest.Helpers;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using Xunit;

namespace FENTATIA.Tests.UI.ModuleManager
{
    /// <summary>
    /// The model rules the module manager's DaliT8 panel, driver editor and driver test rest on.
    /// </summary>
    public class ModuleManagerModelTests
    {
        [Fact]
        public void DaliT8NotificationFillsTheRecordAndOneWithoutRecordIsSkipped()
        {
            var msg = new DaliT8Message();
            msg.UpdateFromSerializedObject("{\"sm\":1,\"msg\":\"Tab3record\",\"Index\":3,\"Sa\":12,\"Groups\":5,\"Types\":[6,8],\"TcMax\":370}");
            Assert.Equal((3, 12, 5, 370), (msg.Tab3Record.Index, msg.Tab3Record.Sa, msg.Tab3Record.Groups, msg.Tab3Record.TcMax));
            Assert.Equal(new[] { 6, 8 }, msg.Tab3Record.Types);

            // A status notification carries no record: the panel loads records with Index >= 0 only.
            var status = new DaliT8Message();
            status.UpdateFromSerializedObject("{\"sm\":1,\"msg\":\"Tab3ReadDone\"}");
            Assert.True(status.Tab3Record.Index < 0);
        }

        [Fact]
        public void GearPowerOnColourIsSentAsTheTemporaryColourCommandBeforeThePowerOnLevel()
        {
            var task = new CmdsTaskItem(1);
            FactoryDaliCmd.AddCmdsSetGeaTcPowerOn(0x1234, 200, 5, task);

            // Colour bytes, DT8 enable, then SET TEMPORARY COLOUR (231) to gear 5 as a command (5), as the
            // Tc min/max stores are sent; the power-on level is the last setup value, stored by 222.
            Assert.Equal(new[] { (0, 0x34, 267), (0, 0x12, 280), (0, 8, 279), (11, 231, 5), (0, 200, 267), (5, 0, 222) },
                task.Cmds.Select(c => (c.DevAdd, c.OpDataCode, c.CmdCode)));
        }

        [Fact]
        public void DriverTestRequestReadsTheFramesVariablesWithTheirModbusFunction()
        {
            var group = new DriverGroup();
            group.VarList.Add(new DriverVar { Name = "A", FuncRForView = MODBUS_READ_FN.READWRITE_MULTIPLE_HOLDING_REGISTERS });
            group.VarList.Add(new DriverVar { Name = "B", FuncRForView = MODBUS_READ_FN.READWRITE_MULTIPLE_HOLDING_REGISTERS });
            group.VarList.Add(new DriverVar { Name = "C", FuncRForView = MODBUS_READ_FN.READ_INPUT_REGISTERS });
            // A frame read back from the database names its variables only in VarsStr.
            var frame = new CalculationFrame { Parent = group, VarsStr = "B,A,X", StartAddress = 10, Length = 4 };

            var vars = ModbusRequestHelper.GetFrameVariables(frame, ADDRESS_MAPPING_MODE.WORD).ToArray();
            Assert.Equal(new[] { "B", "A" }, vars.Select(v => v.Name));

            var request = ModbusRequestHelper.GetModbusRequestParameters(7, frame, vars, 500, 20, ADDRESS_MAPPING_MODE.WORD);
            // Holding registers (3) written as multiple registers (16): the read/write code 0x310.
            Assert.Equal((0x310, 3, (byte)7, (ushort)10, (ushort)4), (request.FunctionCode, request.GetModbusFunction(), request.SlaveAddress, request.StartAddress, request.RegistersNumber));

            var read = ModbusRequestHelper.GetModbusRequestParameters(1, frame, new[] { group.VarList[2] }, 500, 20, ADDRESS_MAPPING_MODE.WORD);
            Assert.False(read.IsReadWriteRequest());
            Assert.Equal(4, read.FunctionCode);
        }

        [Fact]
        public void DriverEditorEditsACopyThatLeavesTheDriverAsItIs()
        {
            var item = new DriverItem(42) { Name = "Meter", Version = "1.0" };
            var info = new DriverInfo(item, "hash");

            var copy = info.GetCopy();
            copy.DriverItem.Name = "Edited";

            Assert.Equal((42L, "1.0", "hash"), (copy.DriverItem.IdDriver, copy.DriverItem.Version, copy.DriverKeyHash));
            Assert.Equal("Meter", info.DriverItem.Name);
        }
    }
}
