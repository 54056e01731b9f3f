/*
 * Builds Modbus drivers in memory and checks the frames DriverBuilder makes from each group's
 * variables. AddGroup wires a group into the driver's first configuration, creating configuration
 * 1 when there is none, and stamps the driver and group ids onto the variables, so every object
 * carries the ids and Parent links of its owners. DriverNotificator is a shared singleton, so
 * tests that read notifications clear it before and after.
 */
using System.Linq;
using FENTATIA.DataAccess.DriverEditorEngine.Parsers;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using Xunit;

namespace FENTATIA.Tests.DataAccess {
  [Collection("DataAccess")]
  public class DriverBuilderTests {
    private static DriverGroup AddGroup(DriverItem driver, int id, params DriverVar[] vars) {
      var config = driver.ConfigurationList.FirstOrDefault();
      if (config == null) {
        config = new DriverConfiguration { IdDriver = driver.IdDriver, IdDrvConfig = 1, Parent = driver };
        driver.ConfigurationList.Add(config);
      }
      var group = new DriverGroup { IdDriver = driver.IdDriver, IdDriverConfig = 1, IdDriverGroup = id, Parent = config };
      foreach (var v in vars) { v.IdDriver = driver.IdDriver; v.IdDriverGroup = id; }
      group.VarList.AddRange(vars);
      config.GroupList.Add(group);
      return group;
    }

    /// <summary>
    /// The write function defaults to NONE, giving a read-only variable; with both functions NONE a
    /// variable gets no frame, as "virtual" shows.
    /// </summary>
    private static DriverVar Var(string name, int address, VARTYPE type, MODBUS_READ_FN read, MODBUS_WRITE_FN write = MODBUS_WRITE_FN.NONE) =>
      new DriverVar { Name = name, Address = address, VarType = type, FuncR = read, FuncW = write };

    [Fact]
    public void VariablesBecomeFramesByFunctionContiguousAddressesAndMaximumLength() {
      var driver = new DriverItem(100);
      driver.DriverOpt.MaxFrameLen = 6;
      var group = AddGroup(driver, 1,
        Var("a", 0, VARTYPE.UINT32, MODBUS_READ_FN.READ_HOLDING_REGISTERS),
        Var("b", 2, VARTYPE.UINT16, MODBUS_READ_FN.READ_HOLDING_REGISTERS),
        Var("c", 3, VARTYPE.INT64, MODBUS_READ_FN.READ_HOLDING_REGISTERS),   // would end at 7: past 6 words
        Var("d", 10, VARTYPE.UINT16, MODBUS_READ_FN.READ_HOLDING_REGISTERS), // gap after c
        Var("e", 1, VARTYPE.UINT16, MODBUS_READ_FN.READ_INPUT_REGISTERS),
        Var("w1", 20, VARTYPE.UINT16, MODBUS_READ_FN.NONE, MODBUS_WRITE_FN.WRITE_SINGLE_HOLDING_REGISTER),
        Var("w2", 21, VARTYPE.UINT16, MODBUS_READ_FN.NONE, MODBUS_WRITE_FN.WRITE_SINGLE_HOLDING_REGISTER),
        Var("virtual", 30, VARTYPE.UINT16, MODBUS_READ_FN.NONE));

      Assert.True(new DriverBuilder().Build(driver));

      // With MaxFrameLen 6, a (two words at 0) and b (one word at 2) form frame 0 of length 3; c
      // at 3 is contiguous but takes four words and 3 + 4 = 7 exceeds 6, so it starts its own
      // frame; d at 10 leaves a gap; e uses another read function; each single-register write gets
      // a frame of its own.
      Assert.Equal(new[] { ("a,b", 0, 3), ("c", 3, 4), ("d", 10, 1), ("e", 1, 1), ("w1", 20, 1), ("w2", 21, 1) },
        group.FrameList.Select(f => (f.VarsStr, f.StartAddress, f.Length)));
      Assert.All(group.FrameList.Take(4), f => Assert.True(f.FrameTypeIsRead() && !f.FrameTypeIsWrite()));
      Assert.All(group.FrameList.Skip(4), f => Assert.True(f.FrameTypeIsWrite()));
      Assert.Equal(group.FrameList.Count, group.FrameList.Select(f => f.Name).Distinct().Count());
      // Without UseFrameOptimization no super-frame is made.
      Assert.Empty(driver.ConfigurationList[0].SuperFrameLst);
    }

    [Fact]
    public void FrameOptimizationReadsFollowingFramesOfTwoGroupsInOneSuperFrame() {
      var driver = new DriverItem(101) { UseFrameOptimization = true };
      var g1 = AddGroup(driver, 1, Var("a", 0, VARTYPE.UINT32, MODBUS_READ_FN.READ_HOLDING_REGISTERS));
      var g2 = AddGroup(driver, 2, Var("b", 2, VARTYPE.UINT32, MODBUS_READ_FN.READ_HOLDING_REGISTERS),
        Var("far", 50, VARTYPE.UINT16, MODBUS_READ_FN.READ_HOLDING_REGISTERS));

      Assert.True(new DriverBuilder().Build(driver));

      // With optimization on, a (words 0 and 1) of group 1 and b (words 2 and 3) of group 2 are
      // adjacent holding-register frames, so one super-frame reads words 0 to 3; far at 50 is not
      // adjacent and keeps IdDrvSuperFrame 0.
      var superFrame = Assert.Single(driver.ConfigurationList[0].SuperFrameLst);
      Assert.Equal((0, 4), (superFrame.StartAddress, superFrame.Length));
      Assert.Equal(superFrame.IdDrvSuperFrame, g1.FrameList.Single().IdDrvSuperFrame);
      Assert.Equal(new[] { superFrame.IdDrvSuperFrame, 0 }, g2.FrameList.Select(f => f.IdDrvSuperFrame));
    }

    [Fact]
    public void EmptyGroupOrDriverFailsTheBuildWithItsNotification() {
      DriverNotificator.Instance.Clear();
      Assert.False(new DriverBuilder().Build(new DriverItem(102)));
      var driver = new DriverItem(103);
      AddGroup(driver, 1);
      Assert.False(new DriverBuilder().Build(driver));

      // A driver with no configuration reports BuildErrorVoidDriver and one whose only group is
      // empty reports BuildErrorVoidGroup, listed in call order.
      Assert.Equal(new[] { DriverNotifyEnum.BuildErrorVoidDriver, DriverNotifyEnum.BuildErrorVoidGroup },
        DriverNotificator.Instance.GetNotificationList().Select(n => n.Code));
      DriverNotificator.Instance.Clear();
    }

    [Fact]
    public void CalculatedVariableWhoseOperandIsInAnotherFrameIsReported() {
      DriverNotificator.Instance.Clear();
      var driver = new DriverItem(104);
      var calc = Var("calc", 0, VARTYPE.UINT16, MODBUS_READ_FN.READ_HOLDING_REGISTERS);
      calc.BindType = VARIABLE_BIND_TYPE.CALCULATIONS;
      calc.FormulaVar = new DriverVar.VariableFormula { Multiplier1 = "k", Multiplier2 = "", Divisor1 = "", Divisor2 = "", Offset = "", Offset2 = "" };
      calc.ControlVariableName = "";
      AddGroup(driver, 1, calc, Var("k", 40, VARTYPE.UINT16, MODBUS_READ_FN.READ_HOLDING_REGISTERS));

      // The multiplier k sits at address 40, far from calc at 0, so the two fall into different
      // frames; the build still succeeds but posts BuildWarningSplitVariables.
      Assert.True(new DriverBuilder().Build(driver));

      var note = Assert.Single(DriverNotificator.Instance.GetNotificationList());
      Assert.Equal(DriverNotifyEnum.BuildWarningSplitVariables, note.Code);
      DriverNotificator.Instance.Clear();
    }
  }
}
