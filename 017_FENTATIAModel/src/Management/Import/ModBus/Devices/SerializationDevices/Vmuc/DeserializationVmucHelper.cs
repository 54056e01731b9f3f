/*
 * Maps a VMUC energy-meter XML file onto the model's device, connection, Modbus device and
 * register objects, and holds the XML deserialization. The connection gets fixed defaults, and its
 * Id is not set, so each device takes its address from the meter's addrTCP. Every register is read
 * as a holding register, sized by its data type.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using FENTATIA.Extensions;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Serializations.Common;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.SerializationDevices.Vmuc
{
    internal class DeserializationVmucHelper
    {
        private const string DataTypeInt64 = "INT64";
        private const string DataTypeIeee754 = "IEEE754";

        internal static void SetDevice(Device device, InfoDevice infoDevice)
        {
            device.Name = infoDevice.Name;
            device.IpAddress = infoDevice.IpAddress;
            device.HostName = infoDevice.HostName;
            device.IsSxWeb = false;
        }

        /// <summary>
        /// Always sets LSWord word order and port 502, the standard Modbus TCP port, whatever the
        /// file contains.
        /// </summary>
        internal static void SetConfModbusTcp(ConfModbusTcp confModbusTcp, IPAddress ip, string hostName)
        {
            confModbusTcp.IpAddress = ip;
            confModbusTcp.HostName = hostName;
            confModbusTcp.Modality = EnumModalities.LSWord;
            confModbusTcp.Port = 502;
        }

        internal static void SetDeviceModbus(
            ModbusDevice deviceModbus,
            SerializableMeter sMeter)
        {
            deviceModbus.Name = sMeter.Desc;
            deviceModbus.VirtualAddress = sMeter.AddrTCP;
        }

        internal static void SetModbusRegisters(
            ModbusDeviceRegister modbusRegister,
            SerializableVar sVar)
        {
            // The register's data type is chosen first, because the word count below depends on
            // it.
            modbusRegister.AssignedRegisterAddress = ConvertExaStringToInt(sVar.Varaddr);
            modbusRegister.DataType = SetCorrectDataType(sVar.Vartype);
            modbusRegister.FunctionCode = ModbusFunctionCode.ReadHoldingRegister;
            modbusRegister.Multiplier = sVar.Scale.ToStringInvariantCulture("0.000");
            modbusRegister.Name = sVar.Vardesc;
            // Float32 takes 2 words and Int64 takes 4, since only these two types can come from
            // SetCorrectDataType.
            modbusRegister.NumOfWords = modbusRegister.DataType == "Float32" ? 2 : 4;
            modbusRegister.SystemName = sVar.Varname;
            modbusRegister.Relationship = sVar.Varname;
            modbusRegister.MeasureUnit = sVar.Unit;
            modbusRegister.MeasureUnitInvariant = Core.Modules.FactoryModule.CreateMeasureUnitFromEnergyDriver(sVar.Unit);
            modbusRegister.CreateHoldingRegister = false; 
            // For variables whose name starts with "genvar", the unit text is replaced by the VMUC
            // counter unit, while MeasureUnitInvariant keeps the value derived from the original
            // unit.
            if (sVar.Varname.StartsWith("genvar"))
                modbusRegister.MeasureUnit = FENTATIA.Common.MeasureUnits.VMUC_CounterWR0.ToString();
        }

        /// <summary>
        /// Only "INT64" maps to "Int64", and every other vartype, including "IEEE754", becomes
        /// "Float32".
        /// </summary>
        private static string SetCorrectDataType(string vartype)
        {
            return vartype == DataTypeInt64 ? "Int64" : "Float32";
        }

        /// <summary>
        /// Removes every "h" and parses the rest as hexadecimal, so "1Ah" gives 0x1A, which is 26.
        /// Text that is not valid hex throws FormatException.
        /// </summary>
        private static int ConvertExaStringToInt(string exaString)
        {
            var result = Convert.ToInt32("0x" + exaString.Replace("h", ""), 16);
            return result;
        }

        #region Deserialize

        /// <summary>
        /// Reads the whole file into memory before deserializing it.
        /// </summary>
        public static SerializableVmucEmTcpRoot GetSerializableVmucEmTcpRoot(
            string path)
        {
            using (var stream = new StreamReader(path))
            {
                var text = new StringBuilder(stream.ReadToEnd());
                return Load(text);
            }
        }

        private static SerializableVmucEmTcpRoot Load(StringBuilder theDoc)
        {
            using (var strReader = new StringBuilderReader(theDoc))
            {
                return LoadFromStreamReader(strReader);
            }
        }

        private static SerializableVmucEmTcpRoot LoadFromStreamReader(TextReader stream)
        {
            SerializableVmucEmTcpRoot result;

            // The thread culture is switched to invariant for the deserialization, and the finally
            // block restores the caller's culture even when Deserialize throws.
            var currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

                // The as cast gives null if the deserialized object is not a
                // SerializableVmucEmTcpRoot.
                result = CreateXmlSerializer(null).Deserialize(stream) as SerializableVmucEmTcpRoot;
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;
            }
            return result;
        }

        /// <summary>
        /// Passing null, which is the only value used here, creates a serializer for the root type
        /// alone.
        /// </summary>
        private static XmlSerializer CreateXmlSerializer(Type[] extraTypes)
        {
            var type = typeof(SerializableVmucEmTcpRoot);
            var result = extraTypes == null
                ? new XmlSerializer(type)
                : new XmlSerializer(type, extraTypes);

            return result;
        }

        #endregion Deserialize
    }
}
