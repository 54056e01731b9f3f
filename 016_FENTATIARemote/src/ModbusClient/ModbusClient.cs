/*
 * Wraps NModbus master calls for Modbus RTU over a serial port and Modbus TCP over a connected
 * TcpClient, and converts between hex text and register words. Each public read or write builds a
 * fresh master and goes through the private ReadRegisters or WriteRegisters switch on the function
 * enum. Exceptions inside the call are caught and passed to ExceptionManagement, which fills
 * excCode and errMesg and leaves a null or false result. RTU methods open the port at the start of
 * every call and close it afterwards, while TCP methods leave the client's lifetime to the caller.
 */
using NModbus;
using System;
using System.IO.Ports;
using System.Linq;
using NModbus.Serial;
using NModbus.Utility;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using FENTATIA.Remote.ModbusClient.Common;
using FENTATIA.Helpers;
using Enums = FENTATIA.Remote.ModbusClient.Common.Enums;

namespace FENTATIA.Remote.ModbusClient
{
    public class ModbusClient : IModbusClient
    {

        /// <summary>
        /// Only configures the port and does not open it, because the RTU read and write methods
        /// open and close it on every call. The one timeout, in milliseconds, applies to reads and
        /// writes.
        /// </summary>
        public static SerialPort CreateSerialPort(string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits, int timeout)
        {
            return new SerialPort
            {
                PortName = portName,
                BaudRate = baudRate,
                DataBits = dataBits,
                Parity = parity,
                StopBits = stopBits,
                ReadTimeout = timeout,
                WriteTimeout = timeout
            };
        }

        /// <summary>
        /// The TcpClient constructor connects at once. On success error holds None with an empty
        /// message. On any failure the client is null and error holds ErrorCommunicationTimeout
        /// with the exception message, whatever the cause, so callers must check for null.
        /// </summary>
        public static TcpClient CreateTcpClient(string address, int port, int timeout, out Tuple<Enums.ExcCodes, string> error)
        {
            TcpClient client = null;
            try
            {
                client = new TcpClient(address, port)
                {
                    SendTimeout = timeout,
                    ReceiveTimeout = timeout,
                    NoDelay = true,
                };
                error = new Tuple<Enums.ExcCodes, string>(Enums.ExcCodes.None, string.Empty);
            }
            catch (Exception e)
            {
                error = new Tuple<Enums.ExcCodes, string>(Enums.ExcCodes.ErrorCommunicationTimeout, e.Message);
            }

            return client;
        }

        /// <summary>
        /// NModbus renders each word as four uppercase hex digits, so { 0x0102, 0x00FF } gives
        /// "010200FF". A null buffer gives an empty string, and GetRegisterRequest does the
        /// reverse.
        /// </summary>
        public static string GetHexRequest(ushort[] buffer)
        {
            if (buffer == null) return string.Empty;
            byte[] asciiBytes = ModbusUtility.GetAsciiBytes(buffer);
            return Encoding.UTF8.GetString(asciiBytes);
        }

        /// <summary>
        /// Accepts only non-blank text made entirely of hex digits in either case, so spaces,
        /// separators or a "0x" prefix fail.
        /// </summary>
        private bool StringIsValidHexadecimal(string test)
        {
            if (string.IsNullOrWhiteSpace(test)) return false;
            return Regex.IsMatch(test, @"\A\b[0-9a-fA-F]+\b\Z");
        }

        /// <summary>
        /// Left-pads with '0' to the next multiple of four characters so the text splits into whole
        /// 16-bit words without changing the value. For "ABC", (3 + 3) / 4 * 4 = 4 adds one zero to
        /// give "0ABC", and "12345" becomes "00012345".
        /// </summary>
        private string GetValidUint16ArrayRequest(string hexBuffer)
        {
            if (String.IsNullOrWhiteSpace(hexBuffer)) return hexBuffer;
            var addOn = (hexBuffer.Length + 3) / 4 * 4 - hexBuffer.Length;
            if (addOn > 0) hexBuffer = hexBuffer.PadLeft(hexBuffer.Length + addOn, '0');
            return hexBuffer;
        }

        /// <summary>
        /// Returns null for blank or non-hex text. The padded text becomes bytes, and each pair is
        /// read big-endian, so "ABC" gives "0ABC", then bytes 0x0A 0xBC, then the single word
        /// 0x0ABC.
        /// </summary>
        public ushort[] GetRegisterRequest(string hexBuffer)
        {
            if (!StringIsValidHexadecimal(hexBuffer)) return null;
            hexBuffer = GetValidUint16ArrayRequest(hexBuffer);
            return ModbusUtility.NetworkBytesToHostUInt16(ModbusUtility.HexToBytes(hexBuffer)).ToArray();
        }

        /// <summary>
        /// The out parameters are reset to None and empty first, so None means success. A null port
        /// returns null while excCode stays None.
        /// </summary>
        public ushort[] ReadRegistersRtu(SerialPort slavePort, byte deviceSlave, ushort startAddr, ushort length, Enums.ReadFunction readFunction, out Enums.ExcCodes excCode, out string errMesg)
        {
            ushort[] values = null;
            errMesg = string.Empty;
            excCode = Enums.ExcCodes.None;
            if (slavePort == null) return null;
            try
            {
                slavePort.Open();
                var adapter = new SerialPortAdapter(slavePort);
                var factory = new ModbusFactory();
                using (var master = factory.CreateRtuMaster(adapter))
                {
                    values = ReadRegisters(master, deviceSlave, startAddr, length, readFunction);
                }
            }
            catch (Exception e)
            {
                ExceptionManagement(e, out excCode, out errMesg);
            }
            finally
            {
                // Runs after success and failure alike. The IsOpen check covers the case where
                // Open itself threw.
                if(slavePort.IsOpen) slavePort.Close();
            }
            return values;
        }

        /// <summary>
        /// Follows the same null and out-parameter rules as ReadRegistersRtu. The connected client
        /// is neither opened nor closed here, so the caller may reuse it.
        /// </summary>
        public ushort[] ReadRegistersTcp(TcpClient client, byte deviceSlave, ushort startAddr, ushort length, Enums.ReadFunction readFunction, out Enums.ExcCodes excCode, out string errMesg)
        {
            ushort[] values = null;
            errMesg = string.Empty;
            excCode = Enums.ExcCodes.None;
            if (client == null) return null;
            try
            {
                var factory = new ModbusFactory();
                var master = factory.CreateMaster(client);
                values = ReadRegisters(master, deviceSlave, startAddr, length, readFunction);
            }
            catch (Exception e)
            {
                ExceptionManagement(e, out excCode, out errMesg);
            }

            return values;
        }

        /// <summary>
        /// Returns true only when WriteRegisters completes without an exception. Port handling
        /// matches ReadRegistersRtu, and the IsOpen check in finally avoids a second close.
        /// </summary>
        public bool WriteRegistersRtu(SerialPort slavePort, byte deviceSlave, ushort startAddr, ushort[] data, Enums.WriteFunction writeFunction, out Enums.ExcCodes excCode, out string errMesg)
        {
            errMesg = string.Empty;
            excCode = Enums.ExcCodes.None;
            var result = false;
            if (slavePort == null) return false;
            try
            {
                slavePort.Open();
                var adapter = new SerialPortAdapter(slavePort);
                var factory = new ModbusFactory();
                using (var master = factory.CreateRtuMaster(adapter))
                {
                    WriteRegisters(master, deviceSlave, startAddr, data, writeFunction);
                    result = true;
                }
                slavePort.Close();
            }
            catch (Exception e)
            {
                ExceptionManagement(e, out excCode, out errMesg);
            }
            finally
            {
                if(slavePort.IsOpen) slavePort.Close();
            }
            return result;
        }

        /// <summary>
        /// Follows the same result and error rules as WriteRegistersRtu and leaves the client open
        /// for the caller.
        /// </summary>
        public bool WriteRegistersTcp(TcpClient client, byte deviceSlave, ushort startAddr, ushort[] data, Enums.WriteFunction writeFunction, out Enums.ExcCodes excCode, out string errMesg)
        {
            errMesg = string.Empty;
            excCode = Enums.ExcCodes.None;
            var result = false;
            if (client == null) return false;
            try
            {
                // create modbus master
                var factory = new ModbusFactory();
                var master = factory.CreateMaster(client);
                WriteRegisters(master, deviceSlave, startAddr, data, writeFunction);
                result = true;
            }
            catch (Exception e)
            {
                ExceptionManagement(e, out excCode, out errMesg);
            }
            return result;
        }

        /// <summary>
        /// Register reads return words directly. Coil and discrete-input reads return booleans,
        /// widened to one 0 or 1 word each, so every function shares one return type. An enum value
        /// outside the four cases returns null without an error.
        /// </summary>
        private ushort[] ReadRegisters(IModbusMaster master, byte deviceSlave, ushort startAddr, ushort length, Enums.ReadFunction readFunction)
        {
            if (master == null) throw new ArgumentNullException(nameof(master));

            ushort[] values = null;

            switch (readFunction)
            {
                case Enums.ReadFunction.HoldingRegisters:
                    values = master.ReadHoldingRegisters(deviceSlave, startAddr, length);
                    break;
                case Enums.ReadFunction.InputRegisters:
                    values = master.ReadInputRegisters(deviceSlave, startAddr, length);
                    break;
                case Enums.ReadFunction.ReadCoilStatus:
                    values = CopyByteToWordBuffer(master.ReadCoils(deviceSlave, startAddr, length));
                    break;
                // This case reads discrete inputs through ReadInputs; input registers are read by
                // the InputRegisters case.
                case Enums.ReadFunction.ReadInputRegister:
                    values = CopyByteToWordBuffer(master.ReadInputs(deviceSlave, startAddr, length));
                    break;
            }

            return values;
        }

        /// <summary>
        /// Keeps order and length, so { true, false, true } gives { 1, 0, 1 }.
        /// </summary>
        private static ushort[] CopyByteToWordBuffer(bool[] coilBuffer)
        {
            var buf = new ushort[coilBuffer.Length];
            Array.Clear(buf, 0, buf.Length);
            for (ushort i = 0; i < coilBuffer.Length; i++)
                buf[i] = (ushort)(coilBuffer[i]? 1: 0);
            return buf;
        }

        /// <summary>
        /// The single-register and single-coil cases send only data[0], so an empty array throws
        /// here and the public wrappers report it through the out parameters. The multiple cases
        /// send the whole array from startAddr.
        /// </summary>
        private void WriteRegisters(IModbusMaster master, byte deviceSlave, ushort startAddr, ushort[] data, Enums.WriteFunction writeFunction)
        {
            if (master == null) throw new ArgumentNullException(nameof(master));

            switch (writeFunction)
            {
                // Each word becomes one coil that is ON when non-zero, so { 0, 5, 1 } is written
                // as OFF, ON, ON.
                case Enums.WriteFunction.ForceMultipleCoils:
                    var coilValues = new bool[data.Length];
                    Array.Clear(coilValues, 0, coilValues.Length);
                    for (int i = 0; i < data.Length; i++)
                        coilValues[i] = data[i] != 0;

                    master.WriteMultipleCoils(deviceSlave, startAddr, coilValues);
                    break;
                case Enums.WriteFunction.PresetSingleRegister:
                    master.WriteSingleRegister(deviceSlave, startAddr, data[0]);
                    break;
                case Enums.WriteFunction.ForceSingleCoil:
                    // Only data[0] is sent. Any non-zero word is written as an ON coil.
                    master.WriteSingleCoil(deviceSlave, startAddr, data[0] != 0);
                    break;
                case Enums.WriteFunction.PresetMultipleRegisters:
                // Any unlisted function is written as multiple registers.
                default:
                    master.WriteMultipleRegisters(deviceSlave, startAddr, data);
                    break;
            }
        }

        /// <summary>
        /// Reads holding register 11 from the slave over a port it opens itself at 9600 baud, 8N1,
        /// with a 1000 ms read timeout. Every failure, from Open to the read, is swallowed and
        /// returns 0, so a 0 result matches both a stored zero and a failed read.
        /// </summary>
        public ushort ReadCalmetoCodeRtu(byte deviceSlave, SerialPort slavePorte)
        {
            ushort readValue = 0;

            try
            {
                using (var port = new SerialPort())
                {
                    port.PortName = "COM3";
                    port.BaudRate = 9600;
                    port.DataBits = 8;
                    port.Parity = Parity.None;
                    port.StopBits = StopBits.One;
                    port.ReadTimeout = 1000;
                    port.Open();
                    var adapter = new SerialPortAdapter(port);
                    var factory = new ModbusFactory();

                    var master = factory.CreateRtuMaster(adapter);

                    try
                    {
                        readValue = master.ReadHoldingRegisters(deviceSlave, 11, 1)[0];
                    }
                    catch (Exception)
                    {
                    }
                    // The inner catch lets these cleanup lines run after a failed read. If Open
                    // throws instead, the using block still disposes the port.
                    master.Dispose();
                    port.Close();
                }
            }
            catch (Exception)
            {
            }

            return readValue;
        }

        /// <summary>
        /// Connects to ipDevice:devicePort, waits up to 2500 ms for the reply and reads holding
        /// register 11. A connection failure and a read failure both return 0.
        /// </summary>
        public ushort ReadCalmetoCodeTcp(byte deviceSlave, string ipDevice, int devicePort)
        {
            ushort readValue = 0;

            try
            {
                using (var port = new TcpClient(ipDevice, devicePort))
                {
                    var factory = new ModbusFactory();

                    port.ReceiveTimeout = 2500;

                    IModbusMaster master = factory.CreateMaster(port);

                    ushort startAddress = 11;
                    ushort numInputs = 1;

                    try
                    {
                        readValue = master.ReadHoldingRegisters(deviceSlave, startAddress, numInputs)[0];
                    }
                    catch (Exception)
                    {
                    }
                    master.Dispose();
                    port.Close();
                }
            }
            catch (Exception)
            {
            }

            return readValue;
        }

        /// <summary>
        /// Logs the stack trace and message, then picks a code by the exact Source string. For
        /// "System", a TimeoutException or the checked HResult means a timeout. For "NModbus",
        /// slave and request exceptions pass on their Modbus code, and the same HResult means
        /// ErrorInvalidCrc. Any other case, including a null Source, is ErrorUnknown. errMesg is
        /// always the exception's own message.
        /// </summary>
        private void ExceptionManagement(Exception e, out Enums.ExcCodes excCode, out string errMesg)
        {
            DebugHelper.PrintDevelopDebugLog(e.StackTrace + " => " + e.Message);
            var code = (int)Enums.ExcCodes.ErrorUnknown;
            if (e.Source == "System")
            {
                if (e is TimeoutException tae)
                {
                    code = (int)Enums.ExcCodes.ErrorCommunicationTimeout;
                    errMesg = tae.Message;
                }
                else if (e.HResult == -2146232800) // The semaphore timeout period has expired.
                {
                    code = (int)Enums.ExcCodes.ErrorCommunicationTimeout;
                    errMesg = e.Message;
                }
                else
                {
                    code = (int)Enums.ExcCodes.ErrorUnknown;
                    errMesg = e.Message;
                }
            }
            else if (e.Source == "NModbus")
            {
                if (e is SlaveException se)
                {
                    code = se.SlaveExceptionCode;
                    errMesg = se.Message;
                }
                else if (e is InvalidModbusRequestException ivmre)
                {
                    code = ivmre.ExceptionCode;
                    errMesg = ivmre.Message;
                }
                else if (e.HResult == -2146232800)
                {
                    code = (int)Enums.ExcCodes.ErrorInvalidCrc;
                    errMesg = e.Message;
                }
                else
                {
                    code = (int)Enums.ExcCodes.ErrorUnknown;
                    errMesg = e.Message;
                }
            }
            else
            {
                code = (int)Enums.ExcCodes.ErrorUnknown;
                errMesg = e.Message;
            }

            // A code reported by a device may have no enum member. For example, slave code 2
            // becomes IllegalDataAddress, while code 9 is undefined and becomes ErrorUnknown.
            if (Enum.IsDefined(typeof(Enums.ExcCodes), code))
                excCode = (Enums.ExcCodes) code;
            else
                excCode = Enums.ExcCodes.ErrorUnknown;
        }
    }
}
