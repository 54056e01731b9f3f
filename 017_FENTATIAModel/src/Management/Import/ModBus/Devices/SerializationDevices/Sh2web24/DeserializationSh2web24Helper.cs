/*
 * Maps a deserialized Sh2web24 driver file onto the model's device, Modbus TCP connection, Modbus
 * device and register objects. The root is obtained by sending a deserialization token to
 * DriverManager. SetConfModbusTcp should run before SetDeviceModbus, because a device without its
 * own virtual id takes the connection's id. Strings from the file are XML-decoded, and enum text
 * that does not parse falls back to a fixed default.
 */
using FENTATIA.Model.Management.Common.ModBus;
using NLog;
using System;
using System.IO.Compression;
using System.Net;
using WinSCP;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Readers;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Driver;
using FENTATIA.Model.Management.Driver.Serialization;
using FENTATIA.Model.Management.Driver.Serialization.Connections.Modbus;
using FENTATIA.Model.Management.Driver.Serialization.Elements;
using FENTATIA.Model.Management.Driver.Serialization.Elements.Modbus;
using FENTATIA.Model.Tasks.FirmwareUpdate;
using TransferMode = WinSCP.TransferMode;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.SerializationDevices.Sh2web24
{
    internal class DeserializationSh2web24Helper
    {

        /// <summary>
        /// Returns null when DriverManager answers with anything other than a
        /// DeSerializatioResponse.
        /// </summary>
        internal static SerializableSxWebRoot GetSerializableSh2web24TcpRoot(string path)
        {
            var r = DriverManager.Instance.ProcessToken(TokenFactory.DeSerialization(path)) as DeSerializatioResponse;
            return r?.SerializableSxWebRoot;
        }

        internal static void SetDevice(Device device, InfoDevice infoDevice)
        {
            device.Name = infoDevice.Name;
            device.IpAddress = infoDevice.IpAddress;
            device.HostName = infoDevice.HostName;
            device.IsSxWeb = true;
        }

        /// <summary>
        /// Copies one map item into a register. Text fields are XML-decoded, and the multiplier is
        /// written in invariant culture with four decimals, so 1 becomes "1.0000". SystemName and
        /// CurrentWorkModeInvariant both come from the item's CurrentWorkModeInvariant, and
        /// CreateHoldingRegister is always set to true.
        /// </summary>
        internal static void SetModbusRegisters(ModbusDeviceRegister modbusRegister,
            SerializableMapItem sMapItemin)
        {
            modbusRegister.AssignedRegisterAddress = sMapItemin.StartAddress;
            modbusRegister.DataType = sMapItemin.DataType;
            modbusRegister.Error = sMapItemin.ErrorValue;
            modbusRegister.FunctionCode = (ModbusFunctionCode) sMapItemin.FunctionCode;
            modbusRegister.MaxValue = sMapItemin.Max;
            modbusRegister.MinValue = sMapItemin.Min;
            modbusRegister.MeasureUnit = sMapItemin.MeasureUnit.XmlDecode();
            modbusRegister.MeasureUnitInvariant = GetMeasureUnitInvariant(sMapItemin.MeasureUnitInvariant.XmlDecode());
            modbusRegister.Multiplier = sMapItemin.Multiplier.ToStringInvariantCulture("0.0000");
            modbusRegister.Name = sMapItemin.Name.XmlDecode();
            modbusRegister.SystemName = sMapItemin.CurrentWorkModeInvariant.XmlDecode();
            modbusRegister.NumOfWords = sMapItemin.NumOfWords;
            modbusRegister.IsDigital = sMapItemin.IsDigital;
            modbusRegister.CurrentWorkModeInvariant = sMapItemin.CurrentWorkModeInvariant.XmlDecode();
            modbusRegister.Relationship = sMapItemin.Relationship;
            modbusRegister.CreateHoldingRegister = true;
        }

        /// <summary>
        /// If the function's map has no VirtualId, the connection id is used instead. For example,
        /// a null VirtualId with TcpId 5 gives VirtualAddress 5.
        /// </summary>
        internal static void SetDeviceModbus(ModbusDevice deviceModbus, SerializableFunction sFunction,
            ConfModbusTcp confModbusTcp)
        {
            deviceModbus.Name = sFunction.Name.XmlDecode();
            deviceModbus.VirtualAddress = sFunction.ModbusMap.VirtualId ?? confModbusTcp.Id;
        }

        /// <summary>
        /// Does the same as the function overload but for a module: a null VirtualId falls back to
        /// the connection id.
        /// </summary>
        internal static void SetDeviceModbus(ModbusDevice deviceModbus, SerializableModule sModule,
            ConfModbusTcp confModbusTcp)
        {
            deviceModbus.Name = sModule.Name.XmlDecode();
            deviceModbus.VirtualAddress = sModule.ModbusMap.VirtualId ?? confModbusTcp.Id;
        }

        #region Private methods

        /// <summary>
        /// Enum.TryParse is case-sensitive here, so text that does not match exactly yields
        /// UnknownUnit.
        /// </summary>
        private static MeasureUnits GetMeasureUnitInvariant(string measureUnitInvariantString)
        {
            MeasureUnits measureUnitsResult;
            if (Enum.TryParse(measureUnitInvariantString, out measureUnitsResult))
            {
                return measureUnitsResult;
            }
            return MeasureUnits.UnknownUnit;
        }

        /// <summary>
        /// If the modality text does not parse, MSWord is used as the default.
        /// </summary>
        private static EnumModalities GetModality(string modalityString)
        {
            EnumModalities modalitiesResult;
            if (Enum.TryParse(modalityString, out modalitiesResult))
            {
                return modalitiesResult;
            }
            return EnumModalities.MSWord;
        }

        public static ElementFamilies GetElementFamilies(string elementFamilyString)
        {
            ElementFamilies modalitiesResult;
            if (Enum.TryParse(elementFamilyString, out modalitiesResult))
            {
                return modalitiesResult;
            }
            return ElementFamilies.Undefined;
        }

        #endregion

        /// <summary>
        /// The IP address and host name come from the caller, and modality, port, id and enabled
        /// flag come from the file's ConfigInfo.Connection.ConnectionModbusTcp section.
        /// </summary>
        internal static void SetConfModbusTcp(ConfModbusTcp confModbusTcp, SerializableSxWebRoot serializableSh2web24TcpRoot,
            IPAddress ip, string hostName)
        {
            var sxWebConnection = serializableSh2web24TcpRoot.ConfigInfo.Connection;
            var serializableConnectionModbusTcp = sxWebConnection.ConnectionModbusTcp;

            confModbusTcp.IpAddress = ip;
            confModbusTcp.HostName = hostName;
            confModbusTcp.Modality = GetModality(serializableConnectionModbusTcp.Modality);
            confModbusTcp.Port = serializableConnectionModbusTcp.TcpPort;
            confModbusTcp.Id = serializableConnectionModbusTcp.TcpId;
            confModbusTcp.TcpEnabled = serializableConnectionModbusTcp.TcpEnabled;
        }
    }
}
