/*
 * Checks module, status and signal option models built against the Options store and Ids source.
 * Status properties are created by system name and found again in the store by parameter id. Live
 * controller JSON is read into current values. Module options are serialized for the controller
 * with their SIN and short address. The rest covers SIN text parsing, signal self-restore, pasting
 * between options and snapshot undo.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpM;
using FENTATIA.ObjectModel.OptionModels.Modules.Status;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Smart.Device;
using FENTATIA.ObjectModel.OptionModels.Signals.Global;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class ModuleOptionModelsTests
    {
        [Fact]
        public void ModuleStatusReadsTheControllersLiveJsonAndIsFoundAgainByItsId()
        {
            var options = new Options();
            // A null parameter id makes the helper create a new status and add it to the store,
            // where it is found by id below.
            var status = (StatusSmartDevice)StatusPropertyHelper.CreateProperty("StatusSmartDevice", null, 7, new Ids(), options);

            // Keys sa, fw, vbus and flags fill Sa, Fw, Vbus and Flags; lqi is absent, so Lqi stays
            // 0.
            status.UpdateFromSerializedObject("{\"sa\":12,\"fw\":\"1.4(3)\",\"vbus\":23.5,\"flags\":5}");

            Assert.Equal((12, "1.4(3)", 23.5, 5), (status.Sa.CurrentValue, status.Fw.CurrentValue, status.Vbus.CurrentValue, status.Flags.CurrentValue));
            Assert.Equal(0, status.Lqi.CurrentValue);
            // Passing the status's own parameter id returns the same instance from the store, not
            // a new one.
            Assert.Same(status, StatusPropertyHelper.CreateProperty("StatusSmartDevice", status.ParameterId.Value, 7, new Ids(), options));
            // An unknown system name yields null.
            Assert.Null(StatusPropertyHelper.CreateProperty("NoSuchStatus", null, 7, new Ids(), options));
        }

        [Fact]
        public void WirelessSubmasterStatusReadsTheFlagsOfTheLiveJson()
        {
            var status = (ModuleStatusBase)StatusPropertyHelper.CreateProperty("StatusWidupSubmaster", null, 7, new Ids(), new Options());

            status.UpdateFromSerializedObject("{\"sa\":3,\"flags\":5}");

            // Flags is reached by asset name; with ?., a missing or non-int asset compares as null
            // and fails.
            Assert.Equal(5, (status.GetManagedAsset("Flags") as AssetInt)?.CurrentValue);
        }

        [Fact]
        public void ModuleOptionGoesToTheControllerWithItsSinAndShortAddress()
        {
            var uwpm = (UwpM)ModuleOptionHelper.CreateProperty("UwpM", null, 9, new Ids(), new Options());
            // SinHelper turns dotted text into an int, and GetString below turns it back into the
            // same text.
            uwpm.Sin.Value = SinHelper.GetInt("012.034.056");
            uwpm.Sa.Value = 3;
            uwpm.Frequency.Value = 4;

            // Serialized with default settings, so fields are read by their JSON names: sys, ido,
            // frequency, sa, sin and region.
            var json = JObject.Parse(JsonConvert.SerializeObject(uwpm.GetSerializedParameter()));

            // ido carries the owner id 9 given at creation.
            Assert.Equal(("UwpM", 9, 4, 3), ((string)json["sys"], (int)json["ido"], (int)json["frequency"], (int)json["sa"]));
            Assert.Equal("012.034.056", SinHelper.GetString((int)json["sin"]));
            // Region was never set, so whatever value the option holds must be what is sent.
            Assert.Equal((int)uwpm.Region.Value, (int)json["region"]);
        }

        [Theory]
        [InlineData("001.002.003", 0x010203, true, true)]
        [InlineData("000.000.000", 0, true, false)]
        [InlineData("256.000.000", 0, false, false)]
        [InlineData("12.34", 0, false, false)]
        public void SinTextIsValidOnlyAsThreeBytesAndZeroIsKeptApart(string text, int expected, bool valid, bool notZero)
        {
            // Three dot-separated bytes form the SIN: 001.002.003 gives 0x010203. All zeros is
            // valid but not NotZero. A part above 255, or only two parts, is invalid and gives 0.
            var sin = new SinObject(text);
            Assert.Equal((expected, valid, notZero), (sin.SinInt, sin.Valid, sin.NotZero));
        }

        [Fact]
        public void SignalOptionRestoresItselfFromItsOwnJson()
        {
            var options = new Options();
            var push = (StandardPush)GlobalSignalPropertyHelper.CreateProperty("StdPush", null, 5, new Ids(), options);
            // Only TimeLong changes; TimeVeryLong must still be at its default after the restore.
            push.TimeLong.Value = 2.5;
            var json = JsonConvert.SerializeObject(push.GetSerializedParameter());

            var other = (StandardPush)GlobalSignalPropertyHelper.CreateProperty("StdPush", null, 6, new Ids(), options);
            // A second signal with another owner reads the first one's JSON.
            other.UpdateFromSerializedObject(json);

            Assert.Equal((2.5, push.TimeVeryLong.Default), (other.TimeLong.Value, other.TimeVeryLong.Value));
        }

        [Fact]
        public void PastedModuleOptionsTakeTheSourcesCopyableValuesButNotItsAddress()
        {
            var source = new ModbusComSettings(10, 1);
            var dest = new ModbusComSettings(20, 2);
            source.Type.Value = ModbusComSettings.ModbusComTypeEnum.Ethernet;
            source.Baud.Value = "19200";
            source.Timeout.Value = 1500;
            source.Address.Value = 7;
            dest.Address.Value = 9;

            // With false, as a paste uses it, type, baud and timeout are copied, but the
            // destination keeps its own address 9 and parameter id 20.
            dest.UpdateFromSerializedObject(source.GetSerializedObject(null), false);

            Assert.Equal((ModbusComSettings.ModbusComTypeEnum.Ethernet, "19200", 1500), (dest.Type.Value, dest.Baud.Value, dest.Timeout.Value));
            Assert.Equal((9, 20), (dest.Address.Value, dest.ParameterId.Value));
        }

        [Fact]
        public void UndoOfAModuleEditorRestoresEveryValueOfItsSnapshotTheAddressToo()
        {
            var option = new ModbusComSettings(10, 1);
            option.Baud.Value = "19200";
            option.Address.Value = 7;
            // No snapshot exists before CreateSnapshot.
            Assert.False(option.IsSnapshotCreated());

            option.CreateSnapshot(false);
            option.Baud.Value = "9600";
            option.Address.Value = 9;
            // Unlike the paste, RestoreSnapshot puts back every value, address included, and the
            // snapshot still counts as created afterwards.
            option.RestoreSnapshot();

            Assert.True(option.IsSnapshotCreated());
            Assert.Equal(("19200", 7), (option.Baud.Value, option.Address.Value));
        }
    }
}
