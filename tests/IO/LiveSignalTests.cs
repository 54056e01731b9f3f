/*
 * Decodes a live-signals notification built byte by byte into typed live-signal objects. Record
 * lays out one object in the order the reader expects: uid, object type, an int of 1, the name, a
 * double state, the location, the live server category, two time strings, two ints and a one-entry
 * table of extra strings. The first test expects a light function and a module to come back as
 * their own info classes. The second shows that an object type without an info class gives null.
 */
using System;
using System.Linq;
using System.Text;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.Errors;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.LiveSignals;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Notifications;
using Xunit;
using static FENTATIA.Tests.IO.RemoteCommandTests;

namespace FENTATIA.Tests.IO {
  public class LiveSignalTests {
    // One live record as the controller sends it; the additional strings are a hash table.
    private static byte[] Record(int uid, int objectType, string name, double state, int moduleInfo, string key, string value) =>
      Int(uid).Concat(Int(objectType)).Concat(Int(1)).Concat(Str(Convert.ToBase64String(Encoding.UTF8.GetBytes(name))))
        .Concat(new[] { (byte)DataType.Double }).Concat(BitConverter.GetBytes(state)).Concat(Int(3)).Concat(Int((int)LiveServerCategories.LiveSignalsServer))
        .Concat(Str("10:00:01")).Concat(Str("10:00:00")).Concat(Int(0)).Concat(Int(moduleInfo))
        .Concat(new[] { (byte)DataType.HashTable, (byte)1, (byte)0 }).Concat(Str(key)).Concat(Str(value)).ToArray();

    [Fact]
    public void LiveSignalsNotificationIsDecodedIntoTypedValues() {
      // After the reply header come four typed strings, the record count 2 as an unsigned int, and
      // the two records.
      var bytes = Reply(0, ConfiguratorCommands.Notify_FunctionLiveSignals, CommandResult.CommandExecutedOk,
        Str("192.168.1.10"), Str("00:11:22:33:44:55"), Str("SN1"), Str("guid"), UInt(2),
        Record(42, (int)ObjectTypes.ObjectType_LightFunction, "Hall light", 1, 0, "function_state", "2"),
        Record(7, 203, "Module 7", 0, 0x22, "quality_index", "80"));

      var notify = new Notify_FunctionLiveSignals();
      notify.ReadReplyFrom(bytes, bytes.Length);

      Assert.Equal(CommandResult.CommandExecutedOk, notify.ExecutionResult);
      Assert.Equal(2, notify.LiveSignalsList.Count);

      var light = Assert.IsType<LiveSignalInfo_LightFunction>(notify.LiveSignalsList[0].GetLiveSignalInformation());
      Assert.Equal(42, light.LiveObjectUid);
      Assert.Equal("Hall light", light.LiveObjectName);
      // MyValue is the double state 1 given to Record.
      Assert.Equal(1, light.MyValue);
      // The extra entry function_state with the text "2" comes back as the number 2.
      Assert.Equal(2, light.AddState_FunctionState);
      // Location 3 is the int written right after the state.
      Assert.Equal(3, light.LiveObjectLocation);

      // Object types 200 to 206 are modules; their fault word is read bit by bit.
      var module = Assert.IsType<LiveSignalInfo_Module>(notify.LiveSignalsList[1].GetLiveSignalInformation());
      // All five module flags below come from the one fault word 0x22 passed to Record as
      // moduleInfo.
      Assert.True(module.HasErrors);
      Assert.False(module.IsModulePresent);
      Assert.True(module.IsOverTemperature);
      Assert.False(module.IsShortCircuit);
      Assert.True(module.IsConfigured);
    }

    [Fact]
    public void UnknownObjectTypeGivesNoLiveInfo() {
      // Object type 207 lies just past the module range. The header strings are empty here, so
      // blank header fields still decode.
      var bytes = Reply(0, ConfiguratorCommands.Notify_FunctionLiveSignals, CommandResult.CommandExecutedOk,
        Str(""), Str(""), Str(""), Str("guid"), UInt(1), Record(1, 207, "x", 0, 0, "k", "v"));
      var notify = new Notify_FunctionLiveSignals();
      notify.ReadReplyFrom(bytes, bytes.Length);
      // The record still makes it into the list; only its info object is null.
      Assert.Null(notify.LiveSignalsList[0].GetLiveSignalInformation());
    }
  }
}
