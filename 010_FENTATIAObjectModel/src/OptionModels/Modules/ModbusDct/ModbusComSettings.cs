/*
 * Holds a Modbus device's global communication settings as named managed assets and manages the
 * serial values a user may pick from. The constructor registers every asset under its property
 * name (nameof), so each property finds its asset again by that same name. Four serial settings
 * each have a companion asset, "Available" plus the setting's name, that holds the offered values
 * as JSON. SetAvailable* writes that list together with the chosen value, and GetAvailable* reads
 * it back or falls back to the current value alone. Six timings each keep a value, a minimum and a
 * maximum as three separate assets.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using OptionKeys = FENTATIA.Localization.Keys.Module.Options.ModbusComSettings;

namespace FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct
{
    /// <summary>
    /// Global option of a Modbus device or converter: how it is reached (serial line or TCP/IP),
    /// its slave address, the serial frame and the timing of the frames, whose defaults and ranges
    /// are those of the driver options.
    /// </summary>
    public class ModbusComSettings : ModuleOptionBase
    {
        /// <summary>
        /// The connection. Each value has the names the tool's generations gave it.
        /// </summary>
        public enum ModbusComTypeEnum
        {
            /// <summary>
            /// Each line is one number with its aliases, so only 0, 1 and 2 are ever stored; the
            /// Type asset's range of 0 to 2 covers them.
            /// </summary>
            ModbusRtu = 0, Serial = ModbusRtu, ComModbusRtu = ModbusRtu,
            ModbusTcp = 1, Ethernet = ModbusTcp, Tcp = ModbusTcp, ComModbusTcp = ModbusTcp,
            ComModbusSaSerial = 2,
        }

        /// <summary>
        /// These lookups and the constructor's registrations both use nameof, so renaming a
        /// property changes the asset name on both sides together.
        /// </summary>
        public AssetEnum<ModbusComTypeEnum> Type => GetManagedAsset(nameof(Type)) as AssetEnum<ModbusComTypeEnum>;
        public AssetInt Address => GetManagedAsset(nameof(Address)) as AssetInt;
        /// <summary>
        /// AddressMin and AddressMax are stored beside Address as assets of their own; Address
        /// itself still accepts anything from 0 to 255.
        /// </summary>
        public AssetInt AddressMin => GetManagedAsset(nameof(AddressMin)) as AssetInt;
        public AssetInt AddressMax => GetManagedAsset(nameof(AddressMax)) as AssetInt;
        public AssetString AddressTcpIpPort => GetManagedAsset(nameof(AddressTcpIpPort)) as AssetString;
        public AssetInt Timeout => GetManagedAsset(nameof(Timeout)) as AssetInt;

        public AssetString Baud => GetManagedAsset(nameof(Baud)) as AssetString;
        public AssetString DataLenght => GetManagedAsset(nameof(DataLenght)) as AssetString;
        public AssetString Parity => GetManagedAsset(nameof(Parity)) as AssetString;
        public AssetString StopBit => GetManagedAsset(nameof(StopBit)) as AssetString;

        public AssetInt DelayOnNextFrame => GetManagedAsset(nameof(DelayOnNextFrame)) as AssetInt;
        /// <summary>
        /// The Min and Max properties find assets that AddTiming named by appending "Min" and "Max"
        /// to the timing's name, which gives exactly these property names.
        /// </summary>
        public AssetInt DelayOnNextFrameMin => GetManagedAsset(nameof(DelayOnNextFrameMin)) as AssetInt;
        public AssetInt DelayOnNextFrameMax => GetManagedAsset(nameof(DelayOnNextFrameMax)) as AssetInt;
        public AssetInt FrameTimeoutResponse => GetManagedAsset(nameof(FrameTimeoutResponse)) as AssetInt;
        public AssetInt FrameTimeoutResponseMin => GetManagedAsset(nameof(FrameTimeoutResponseMin)) as AssetInt;
        public AssetInt FrameTimeoutResponseMax => GetManagedAsset(nameof(FrameTimeoutResponseMax)) as AssetInt;
        public AssetInt DelayOnFrameReplay => GetManagedAsset(nameof(DelayOnFrameReplay)) as AssetInt;
        public AssetInt DelayOnFrameReplayMin => GetManagedAsset(nameof(DelayOnFrameReplayMin)) as AssetInt;
        public AssetInt DelayOnFrameReplayMax => GetManagedAsset(nameof(DelayOnFrameReplayMax)) as AssetInt;
        public AssetInt DelayOnSlaveChange => GetManagedAsset(nameof(DelayOnSlaveChange)) as AssetInt;
        public AssetInt DelayOnSlaveChangeMin => GetManagedAsset(nameof(DelayOnSlaveChangeMin)) as AssetInt;
        public AssetInt DelayOnSlaveChangeMax => GetManagedAsset(nameof(DelayOnSlaveChangeMax)) as AssetInt;
        public AssetInt TcpConnectionTimeout => GetManagedAsset(nameof(TcpConnectionTimeout)) as AssetInt;
        public AssetInt TcpConnectionTimeoutMin => GetManagedAsset(nameof(TcpConnectionTimeoutMin)) as AssetInt;
        public AssetInt TcpConnectionTimeoutMax => GetManagedAsset(nameof(TcpConnectionTimeoutMax)) as AssetInt;
        public AssetInt DelayOnTcpReConnection => GetManagedAsset(nameof(DelayOnTcpReConnection)) as AssetInt;
        public AssetInt DelayOnTcpReConnectionMin => GetManagedAsset(nameof(DelayOnTcpReConnectionMin)) as AssetInt;
        public AssetInt DelayOnTcpReConnectionMax => GetManagedAsset(nameof(DelayOnTcpReConnectionMax)) as AssetInt;
        public AssetInt FrameRepetitionOnError => GetManagedAsset(nameof(FrameRepetitionOnError)) as AssetInt;

        /// <summary>
        /// The driver and the device of it the module was made from, as the module's panel shows
        /// them; they are the module's own and are not pasted onto another one.
        /// </summary>
        public AssetString DriverName => GetManagedAsset(nameof(DriverName)) as AssetString;
        public AssetString DriverId => GetManagedAsset(nameof(DriverId)) as AssetString;
        public AssetString DriverVersion => GetManagedAsset(nameof(DriverVersion)) as AssetString;
        public AssetString DeviceName => GetManagedAsset(nameof(DeviceName)) as AssetString;
        public AssetString DeviceId => GetManagedAsset(nameof(DeviceId)) as AssetString;

        public ModbusComSettings(int id, int ownerId)
            : base(id, ownerId, "ModbusComSettings")
        {
            // Starts as ModbusRtu (0), the serial line.
            AddManagedAsset(new AssetEnum<ModbusComTypeEnum>(nameof(Type), true, true, 0, 2, (int)ModbusComTypeEnum.ModbusRtu));
            // Address spans 0 to 255 and starts at 1; its stored limits start at 1 and 247.
            AddManagedAsset(new AssetInt(nameof(Address), true, false, 0, 255, 1, key: OptionKeys.Address));
            AddManagedAsset(new AssetInt(nameof(AddressMin), true, false, 0, 255, 1));
            AddManagedAsset(new AssetInt(nameof(AddressMax), true, false, 0, 255, 247));
            AddManagedAsset(new AssetString(nameof(AddressTcpIpPort), true, false, string.Empty, key: OptionKeys.AddressTcpIpPort));
            AddManagedAsset(new AssetInt(nameof(Timeout), true, true, 0, 60000, 500, key: OptionKeys.Timeout));
            // The serial frame is kept as text, starting at 9600 baud, 8 data bits, parity N and 1
            // stop bit; the Available companions below hold the alternatives.
            AddManagedAsset(new AssetString(nameof(Baud), true, true, "9600", key: OptionKeys.Baud));
            AddManagedAsset(new AssetString(nameof(DataLenght), true, true, "8", key: OptionKeys.DataLenght));
            AddManagedAsset(new AssetString(nameof(Parity), true, true, "N", key: OptionKeys.Parity));
            AddManagedAsset(new AssetString(nameof(StopBit), true, true, "1", key: OptionKeys.StopBit));
            // The values offered for each of the four, kept with the option as AvailableStringListJson text.
            foreach (var name in new[] { nameof(Baud), nameof(DataLenght), nameof(Parity), nameof(StopBit) })
                AddManagedAsset(new AssetString("Available" + name, true, true));

            // Value, min and max of each timing, as the driver options give them by default.
            AddTiming(nameof(DelayOnNextFrame), 10, 1, 20, OptionKeys.DelayOnNextFrame);
            // For example, FrameTimeoutResponse becomes three assets: FrameTimeoutResponse at 500,
            // FrameTimeoutResponseMin at 500 and FrameTimeoutResponseMax at 5000.
            AddTiming(nameof(FrameTimeoutResponse), 500, 500, 5000, OptionKeys.FrameTimeoutResponse);
            AddTiming(nameof(DelayOnFrameReplay), 100, 0, 100, OptionKeys.DelayOnFrameReplay);
            AddTiming(nameof(DelayOnSlaveChange), 100, 0, 100, OptionKeys.DelayOnSlaveChange);
            AddTiming(nameof(TcpConnectionTimeout), 500, 0, 500, OptionKeys.TcpConnectionTimeout);
            AddTiming(nameof(DelayOnTcpReConnection), 5, 0, 5, OptionKeys.DelayOnTcpReConnection);
            // Retries on error span 0 to 10 and start at 3; this setting has no Min or Max
            // companions.
            AddManagedAsset(new AssetInt(nameof(FrameRepetitionOnError), true, true, 0, 10, 3, key: OptionKeys.FrameRepetitionOnError));
            // These five pass the localization key as a positional argument, not by name as the
            // assets above do.
            AddManagedAsset(new AssetString(nameof(DriverName), true, false, string.Empty, OptionKeys.DriverName));
            AddManagedAsset(new AssetString(nameof(DriverId), true, false, string.Empty, OptionKeys.DriverId));
            AddManagedAsset(new AssetString(nameof(DriverVersion), true, false, string.Empty, OptionKeys.DriverVersion));
            AddManagedAsset(new AssetString(nameof(DeviceName), true, false, string.Empty, OptionKeys.DeviceName));
            AddManagedAsset(new AssetString(nameof(DeviceId), true, false, string.Empty, OptionKeys.DeviceId));
        }

        /// <summary>
        /// Adds three assets for each timing, each allowed 0 to int.MaxValue, and only the value
        /// asset carries the localization key. The stored Min and Max are not applied to the value
        /// asset's own range, so whatever enforces them has to read them.
        /// </summary>
        private void AddTiming(string name, int value, int min, int max, FENTATIA.Localization.Keys.BaseKey key)
        {
            AddManagedAsset(new AssetInt(name, true, true, 0, int.MaxValue, value, key: key));
            AddManagedAsset(new AssetInt(name + "Min", true, true, 0, int.MaxValue, min));
            AddManagedAsset(new AssetInt(name + "Max", true, true, 0, int.MaxValue, max));
        }

        /// <summary>
        /// Sets the values the user may choose from and the value taken.
        /// </summary>
        private void SetAvailable(AssetString asset, IList<string> values, string value)
        {
            // ToArray copies the caller's list, so later changes to it do not reach the stored
            // text; a null list throws from ToArray.
            var list = new AvailableStringListJson { StringList = values.ToArray() };
            ((AssetString)GetManagedAsset("Available" + asset.Name)).Value = Newtonsoft.Json.JsonConvert.SerializeObject(list);
            // The chosen value is set after the list and is not checked against it: values
            // {"9600","19200"} with value "38400" store both as given.
            asset.Value = value;
        }

        /// <summary>
        /// These public entry points pair each serial setting with its companion; DataLength maps
        /// to the asset named DataLenght.
        /// </summary>
        public void SetAvailableBaud(IList<string> values, string value) => SetAvailable(Baud, values, value);
        public void SetAvailableDataLength(IList<string> values, string value) => SetAvailable(DataLenght, values, value);
        public void SetAvailableParity(IList<string> values, string value) => SetAvailable(Parity, values, value);
        public void SetAvailableStopBit(IList<string> values, string value) => SetAvailable(StopBit, values, value);

        public List<string> GetAvailableBaud() => GetAvailable(Baud);
        public List<string> GetAvailableDataLength() => GetAvailable(DataLenght);
        public List<string> GetAvailableParity() => GetAvailable(Parity);
        public List<string> GetAvailableStopBit() => GetAvailable(StopBit);

        /// <summary>
        /// The values set last; with none set, the value taken alone.
        /// </summary>
        private List<string> GetAvailable(AssetString asset)
        {
            // Reads the companion asset by the same "Available" prefix that SetAvailable used.
            var text = ((AssetString)GetManagedAsset("Available" + asset.Name)).Value;
            // Null or empty text is not parsed, and JSON whose object or StringList is null also
            // ends in the fallback below.
            var list = string.IsNullOrEmpty(text) ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<AvailableStringListJson>(text);
            // Returns a new list on every call, so callers may change it freely; with no list ever
            // set and Baud at "9600", the result is ["9600"].
            return list?.StringList != null ? new List<string>(list.StringList) : new List<string> { asset.Value };
        }
    }
}
