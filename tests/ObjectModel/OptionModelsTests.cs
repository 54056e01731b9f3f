/*
 * Checks how option models serialize and come back. A function option is sent as JSON and read
 * into another option, and is also stored as a type-named parameter. Module and signal parameters
 * are stored with TypeNameHandling.All and read back as their concrete JSON classes. Further tests
 * cover asset ranges, defaults, state flags and save tracking, read-only and non-editable assets,
 * driver label equality, custom driver slots and a configuration file asset. The two JSonParameter
 * aliases separate the function parameter base from the general one.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.ConfigurationSettings.SettingsAssets;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Modules.Motor;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dimmer;
using FENTATIA.ObjectModel.Settings.Data.Objects.Modbus;
using Newtonsoft.Json;
using Xunit;
using FunctionJSonParameter = FENTATIA.ObjectModel.OptionModels.Functions.JSonParameter;
using JSonParameter = FENTATIA.ObjectModel.OptionModels.JSonParameter;

namespace FENTATIA.Tests.ObjectModel
{
    public class OptionModelsTests
    {
        // The data access writes its JSON rows with the type names in them.
        private static readonly JsonSerializerSettings Stored = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

        [Fact]
        public void FunctionOptionGoesToJsonAndBackIntoAnotherOption()
        {
            // The option starts at 60, as the next test shows for an untouched option built with
            // the same numbers.
            var sent = new FunctionOptionInt(7, 3, "TimerOff", 0, 3600, 60, FormatEnum.EngTimeSec, "EngTimeSec", null);
            sent.Content.Value = 900;

            string json = sent.GetSerializedObject();
            // Serialized with type names and read as the base FunctionJSonParameter, it comes back
            // as the concrete FunctionOptionIntJSon.
            var stored = JsonConvert.DeserializeObject<FunctionJSonParameter>(JsonConvert.SerializeObject(sent.GetSerializedParameter(), Stored), Stored);

            var received = new FunctionOptionInt(7, 3, "TimerOff", 0, 3600, 60, FormatEnum.EngTimeSec, "EngTimeSec", null);
            // liveDataStore: true writes the reading into Value; without it only CurrentValue
            // changes, as the next test shows.
            received.UpdateFromSerializedObject(json, liveDataStore: true);

            Assert.Equal(900, received.Content.Value);
            Assert.Equal(900, Assert.IsType<FunctionOptionIntJSon>(stored).Value);
            Assert.Equal(("TimerOff", 3, 7), (stored.SystemName, stored.OwnerId, stored.UniqueId));

            // The configuration file takes it as a parameter like the signal and module ones, under
            // the function parameters' own names.
            JSonParameter asParameter = sent.GetSerializedParameter();
            // With default settings there is no $type, and the short names val, uniqueId,
            // systemName and ownerId appear in this order; the exact-string compare fixes both
            // names and order.
            Assert.Equal("{\"val\":900,\"uniqueId\":7,\"systemName\":\"TimerOff\",\"ownerId\":3}", JsonConvert.SerializeObject(asParameter));
        }

        [Fact]
        public void FunctionOptionKeepsItsValueForLiveDataOrUnreadableJson()
        {
            var option = new FunctionOptionInt(7, 3, "TimerOff", 0, 3600, 60, FormatEnum.None, "", null);

            // Without storing, the reading is only live data.
            option.UpdateFromSerializedObject("{\"val\":120}");
            // Value keeps 60 while CurrentValue takes 120.
            Assert.Equal((60, 120), (option.Content.Value, option.Content.CurrentValue));

            // Text that is no option is logged, not thrown, and changes nothing.
            option.UpdateFromSerializedObject("not json", liveDataStore: true);
            // Unparsable text leaves Value at 60 even with storing on.
            Assert.Equal(60, option.Content.Value);
        }

        [Fact]
        public void ModuleOptionIsStoredAndReadBackWithItsType()
        {
            var module = new MotorShx(11, 4);
            module.Mot1SettingsId.Value = 12;
            module.Mot2ModuleId.Value = 34;
            module.Sin.Value = 5;

            string json = JsonConvert.SerializeObject(module.GetSerializedParameter(), Stored);
            var back = Assert.IsType<MotorShxJson>(JsonConvert.DeserializeObject<JSonParameter>(json, Stored));

            // Only Mot1SettingsId and Mot2ModuleId were set; the other two ids come back as 255,
            // the value a new MotorShx holds.
            Assert.Equal((12, 255, 255, 34, 5), (back.Mot1SettingsId, back.Mot1ModuleId, back.Mot2SettingsId, back.Mot2ModuleId, back.Sin));
            Assert.Equal(("MotorShx", 4, 11), (back.SystemName, back.OwnerId, back.UniqueId));
        }

        [Fact]
        public void SignalOptionIsStoredAndReadBackWithItsType()
        {
            var signal = new DimmerSmart10V(21, 9);
            signal.Point50.Value = 6.5;

            string json = JsonConvert.SerializeObject(signal.GetSerializedParameter(), Stored);
            var back = Assert.IsType<DimmerSmart10VJson>(JsonConvert.DeserializeObject<JSonParameter>(json, Stored));

            // Only Point50 changed, to 6.5; the other points keep the values a new DimmerSmart10V
            // holds.
            Assert.Equal((1, 1, 3, 6.5, 7, 9), (back.PointOff, back.Point10, back.Point30, back.Point50, back.Point70, back.Point90));
            Assert.Equal(("Dimmer10V", 9, 21), (back.SystemName, back.OwnerId, back.UniqueId));
        }

        [Fact]
        public void OptionAssetsTakeTheirRangeAndDefaultAndTrackChanges()
        {
            var signal = new DimmerSmart10V(21, 9);
            AssetDouble point = signal.Point30;

            // Point30 starts at its default 3 within 0 to 10, so both HasDefault and IsDefault are
            // set.
            Assert.Equal((0d, 10d, 3d, 3d), (point.Min, point.Max, point.Default, point.Value));
            Assert.True(point.State.HasFlag(Asset.AssetState.HasDefault | Asset.AssetState.IsDefault));
            Assert.Equal((FormatEnum.Dp0, "EngPer"), (point.Format, point.UnitLabel));

            point.Value = 4;
            // Leaving the default clears IsDefault, and the signal's aggregate state reports
            // IsNotSaved until Save.
            Assert.False(point.State.HasFlag(Asset.AssetState.IsDefault));
            Assert.True(((IAssetsAggregator)signal).FullAssetsState.HasFlag(Asset.AssetState.IsNotSaved));

            signal.Save();
            Assert.False(signal.FullAssetsState.HasFlag(Asset.AssetState.IsNotSaved));
            // Looking the asset up by the AssetPoint30 name returns the same object.
            Assert.Same(point, ((IAssetsAggregator)signal).GetManagedAsset(DimmerSmart10V.AssetPoint30));
        }

        [Fact]
        public void ReadOnlyIdRefusesWritesWhileNotEditableValuesStillLoad()
        {
            var signal = new DimmerSmart10V(21, 9);
            signal.ParameterId.Value = 99;
            // The read-only id ignores the write and stays 21.
            Assert.Equal(21, signal.ParameterId.Value);

            var setting = new AssetString("Guid", true);
            // isReadOnly makes the asset not editable, yet the Value assignment still takes
            // effect, as loading needs.
            setting.SetDefault("first", isReadOnly: true);
            setting.Value = "loaded";
            Assert.Equal((false, "loaded"), (setting.IsEditable, setting.Value));

            var flag = new AssetBool("Locked", true, isEditable: false);
            flag.SetDefault(true);
            // A bool asset built non-editable still takes its default, and its unit is Eu.None.
            Assert.Equal((false, true, "Eu.None"), (flag.IsEditable, flag.Value, flag.MeasureUnit.SystemName));
        }

        [Fact]
        public void DriverLabelsThatDifferOnlyInIsDefaultAreOneKeyInAHashSet()
        {
            var stored = new DriverLabel(1, "Alarm") { IsDefault = true };
            var edited = new DriverLabel(1, "Alarm");

            // Equality and hashing leave IsDefault out, so the set keeps one entry.
            Assert.Equal(stored, edited);
            Assert.Single(new HashSet<DriverLabel> { stored, edited });
        }

        [Fact]
        public void EachCustomDriverSlotIsConfiguredOnItsOwn()
        {
            var drivers = new CustomDriverObject();
            drivers.CustomDriverList[2].IdA = 15;
            drivers.CustomDriverList[2].VeA = "0.1";

            // Changing slot 2 leaves slot 0 at 0 and "0.0", so the slots share no values.
            Assert.Equal((0L, "0.0"), (drivers.CustomDriverList[0].IdA, drivers.CustomDriverList[0].VeA));
            Assert.Equal((15L, "0.1"), (drivers.CustomDriverList[2].IdA, drivers.CustomDriverList[2].VeA));
        }

        [Fact]
        public void ObjectAssetTextRoundTripsAndAlwaysCountsAsNotSaved()
        {
            var saved = new ConfigurationFileInfoAsset("CfgFile", true) { FullFileName = "/tmp/plant.cfg" };
            var loaded = new ConfigurationFileInfoAsset("CfgFile", true);

            loaded.SetFromFormattedText(saved.GetAsFormattedText());
            loaded.Save();

            Assert.Equal("/tmp/plant.cfg", loaded.FullFileName);
            // Even after Save this asset keeps IsNotSaved, and CreateMemento gives null.
            Assert.True(loaded.State.HasFlag(Asset.AssetState.IsNotSaved));
            Assert.Null(loaded.CreateMemento());
        }
    }
}
