/*
 * Runs one-shot Modbus reads and writes with NModbus over a serial RTU port or an already
 * connected TCP client, and converts between hex text and register arrays. Each public transport
 * method creates a master, hands it to the private ReadRegisters or WriteRegisters, and turns
 * every exception into an ExcCodes value or an error message instead of throwing. Callers must
 * therefore inspect the returned data or bool together with excCode and errMesg. The serial
 * methods open and close the given port themselves, while the TCP methods leave the client to the
 * caller. A separate pair reads one holding register at address 11 and returns 0 on any failure.
 */
using NModbus;
using NModbus.Serial;
using NModbus.Utility;
using System;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Convert = System.Convert;

namespace FENTATIA.Model.Helpers
{
    public static class ModbusRequestHelper
    {
        /// <summary>
        /// Values 0x01 to 0x04 are the Modbus function codes for the request. The alias names share
        /// those values, so they select the same branch in ReadRegisters. Scattered has no branch
        /// there, so a read with it returns null without any error.
        /// </summary>
        public enum ReadFunction
        {
            ReadCoilStatus = 0x01,
            /// <summary>
            /// This code is sent as a discrete-input read (ReadInputs), and its bits are packed
            /// into words like coils.
            /// </summary>
            ReadInputRegister = 0x02,
            HoldingRegisters = 0x03,
            InputRegisters = 0x04,
            // Names the driver editor's test panel (012 Controls/ModbusDriverEditor) gives them.
            ReadCoils = ReadCoilStatus,
            ReadHoldingRegisters = HoldingRegisters,
            Scattered = 0x100
        };

        /// <summary>
        /// WriteRegisters handles 0x0F, 0x06 and 0x10 explicitly. Any other value, WriteSingleCoil
        /// and Scattered included, reaches the default multiple-register write.
        /// </summary>
        public enum WriteFunction
        {
            PresetSingleRegister = 0x06,
            PresetMultipleRegisters = 0x10,
            ForceMultipleCoils = 0x0f,
            // Names the driver editor's test panel (012 Controls/ModbusDriverEditor) gives them.
            WriteSingleRegister = PresetSingleRegister,
            WriteMultipleRegisters = PresetMultipleRegisters,
            WriteMultipleCoils = ForceMultipleCoils,
            WriteSingleCoil = 0x05,
            Scattered = 0x100
        };

        #region Public Methods

        /// <summary>
        /// Values 0x01 to 0x0B are the standard Modbus exception codes, which lets a
        /// SlaveException's code be cast straight to this enum. 0x0C and 0x11 are set by this class
        /// itself for CRC and timeout failures.
        /// </summary>
        public enum ExcCodes
        {
            None = 0x00,                     /*!< No exception */
            IllegalFunction = 0x01,          /*!< Function Code not Supported */
            IllegalDataAddress = 0x02,       /*!< Output Address not exists */
            IllegalDataValue = 0x03,         /*!< Output Value not in Range */
            SlaveDeviceFailure = 0x04,       /*!< Slave Deive Fails to process request */
            Acknowledge = 0x05,              /*!< Service Need Long Time to Execute */
            SlaveDeviceBusy = 0x06,          /*!< Server Was Unable to Accept MB Request PDU */
            NegativeAcknowledge = 0x07,      /*!< Service Error */
            MemoryParityError = 0x08,        /*!< Parity error in memory extended */
            GatewayPathUnavailable = 0x0A,   /*!< Gateway Path not Available */
            GatewayTargetDeviceFailedToRespond = 0x0B, /*!< Target Device Failed to Response */
            ErrorInvalidCrc = 0x0C,          /*!< Invalid CRC */
            ErrorCommunicationTimeout = 0x11, /*!< Error Communication Timeout */
            // Names the driver editor's test panel (012 Controls/ModbusDriverEditor) gives them.
            NoException = None,
            NoResponse = ErrorCommunicationTimeout,
            ErroneousCRC = ErrorInvalidCrc,
            InvalidSlaveAddress = 0x12
        };

        /// <summary>
        /// The TcpClient constructor connects at once, so an unreachable host throws here.
        /// readTimeout is in milliseconds and bounds each receive on the socket.
        /// </summary>
        public static TcpClient CreateTcpClient(string ipDevice, int devicePort, int readTimeout)
        {
            var client = new TcpClient(ipDevice, devicePort);
            client.ReceiveTimeout = readTimeout;
            return client;
        }

        public static string GetHexRequest(ushort[] buffer)
        {
            // Renders each register as four ASCII hex digits, so [0x1A2B, 0x0003] becomes
            // "1A2B0003"; null gives an empty string.
            return buffer != null ? Encoding.UTF8.GetString(ModbusUtility.GetAsciiBytes(buffer)) : string.Empty;
        }

        #region Writting

        private static bool StringIsValidHexadecimal(string test)
        {
            if (string.IsNullOrWhiteSpace(test)) return false;

            // The whole string must be hex digits only, with no prefix, spaces or separators; null
            // and whitespace were already rejected above.
            return Regex.IsMatch(test, @"\A\b[0-9a-fA-F]+\b\Z");
        }

        private static string GetValidUint16ArrayRequest(string hexBuffer)
        {
            if (string.IsNullOrWhiteSpace(hexBuffer)) return hexBuffer;
            /*
             * El tamaño del hexBuffer esperado debe ser en tamaño Uint16, por lo tanto el tamaño debe ser múltiple de 4 caracteres.
             * Los caracteres que faltaran para tener un múltiplo de 4 deberán de suplirse con '0's.
             */
            int newSize = (hexBuffer.Length + 3) / 4 * 4;
            // Rounds the length up to a multiple of four and adds leading zeros, so "ABC" becomes
            // "0ABC" and "12345" becomes "00012345". The numeric value is unchanged.
            if (newSize > 0) hexBuffer = hexBuffer.PadLeft(newSize, '0');
            return hexBuffer;
        }

        public static ushort[] GetRegisterRequest(string hexBuffer)
        {
            if (!StringIsValidHexadecimal(hexBuffer)) return null;

            hexBuffer = GetValidUint16ArrayRequest(hexBuffer); //Poder escribir regeistros incompletos que serán convertidos en registros válidos (String con un tamaño múltiple de 4).
            // Bytes are paired big-endian into registers: "12345" pads to "00012345" and gives
            // 0x0001 and 0x2345. Invalid hex returns null above, so callers must check before
            // writing.
            return ModbusUtility.NetworkBytesToHostUInt16(ModbusUtility.HexToBytes(hexBuffer)).ToArray();

        }

        /// <summary>
        /// The port must be closed on entry because it is opened here; an open failure only fills
        /// errMesg. On any failure the result is null. An unrecognised exception leaves excCode at
        /// None with only errMesg set, so both outputs need checking.
        /// </summary>
        public static ushort[] ReadRegistersRtu(SerialPort slavePort, byte deviceSlave, ushort startAddr, ushort length, ReadFunction readFunction, out ExcCodes excCode, out string errMesg)
        {
            ushort[] responseData = null;
            errMesg = string.Empty;
            excCode = ExcCodes.None;
            if (slavePort != null)
            {
                try
                {
                    slavePort.Open();

                    var master = new ModbusFactory().CreateRtuMaster(new SerialPortAdapter(slavePort));
                    try
                    {
                        responseData = ReadRegisters(master, deviceSlave, startAddr, length, readFunction, out excCode);
                    }
                    catch (System.TimeoutException)
                    {
                        excCode = ExcCodes.ErrorCommunicationTimeout;
                    }
                    catch (SlaveException e)
                    {
                        excCode = (ExcCodes)e.SlaveExceptionCode;
                        errMesg = e.Message;
                    }
                    catch (Exception ex)
                    {
                        // The same HResult is told apart by Source: from System it is reported as
                        // a timeout, from NModbus as a bad CRC. Anything else leaves excCode at
                        // None and fills errMesg.
                        if (ex.Source == "System" && ex.HResult == -2146232800)
                        {
                            excCode = ExcCodes.ErrorCommunicationTimeout;
                        }
                        else if (ex.Source == "NModbus" && ex.HResult == -2146232800)
                        {
                            excCode = ExcCodes.ErrorInvalidCrc;
                        }
                        else
                        {
                            errMesg = ex.Message;
                        }
                    }
                    // Reached whenever the master was created, because every exception from the
                    // read is caught above. Closing the port lets the next call open it again.
                    master.Dispose();
                    slavePort.Close();
                }
                catch (Exception ex)
                {
                    errMesg = ex.Message;
                }
            }
            return responseData;
        }

        /// <summary>
        /// The client must already be connected. This method neither disposes the master nor closes
        /// the client, so the caller owns the connection and can reuse it.
        /// </summary>
        public static ushort[] ReadRegistersTcp(TcpClient client, byte deviceSlave, ushort startAddr, ushort length, ReadFunction readFunction, out ExcCodes excCode, out string errMesg)
        {
            ushort[] responseData = null;
            errMesg = string.Empty;
            excCode = ExcCodes.None;

            if (client != null)
            {
                try
                {
                    var master = new ModbusFactory().CreateMaster(client);

                    try
                    {
                        responseData = ReadRegisters(master, deviceSlave, startAddr, length, readFunction, out excCode);
                    }
                    catch (System.TimeoutException)
                    {
                        excCode = ExcCodes.ErrorCommunicationTimeout;
                    }
                    catch (SlaveException e)
                    {
                        excCode = (ExcCodes)e.SlaveExceptionCode;
                        errMesg = e.Message;
                    }
                    catch (Exception ex)
                    {
                        if (ex.Source == "System" && ex.HResult == -2146232800)
                        {
                            excCode = ExcCodes.ErrorCommunicationTimeout;
                        }
                        else if (ex.Source == "NModbus" && ex.HResult == -2146232800)
                        {
                            excCode = ExcCodes.ErrorInvalidCrc;
                        }
                        else
                        {
                            errMesg = ex.Message;
                        }
                    }
                }
                catch (Exception ex)
                {
                    errMesg = ex.Message;
                }
            }
            return responseData;
        }

        /// <summary>
        /// ok becomes true only when WriteRegisters returns without throwing. A slave exception
        /// handled inside WriteRegisters still leaves ok true with excCode set, so callers should
        /// check excCode as well.
        /// </summary>
        public static bool WriteRegistersRtu(SerialPort slavePort, byte deviceSlave, ushort startAddr, ushort[] data, WriteFunction writeFunction, out ExcCodes excCode, out string errMesg)
        {
            errMesg = string.Empty;
            excCode = ExcCodes.None;
            bool ok = false;
            if (slavePort != null)
            {
                try
                {
                    slavePort.Open();
                    var master = new ModbusFactory().CreateRtuMaster(new SerialPortAdapter(slavePort));
                    try
                    {
                        WriteRegisters(master, deviceSlave, startAddr, data, writeFunction, out excCode);
                        ok = true;
                    }

                    catch (System.TimeoutException)
                    {
                        excCode = ExcCodes.ErrorCommunicationTimeout;
                    }
                    catch (SlaveException e)
                    {
                        excCode = (ExcCodes)e.SlaveExceptionCode;
                        errMesg = e.Message;
                    }

                    catch (Exception ex)
                    {
                        if (ex.Source == "System" && ex.HResult == -2146232800)
                        {
                            excCode = ExcCodes.ErrorCommunicationTimeout;
                        }
                        else if (ex.Source == "NModbus" && ex.HResult == -2146232800)
                        {
                            excCode = ExcCodes.ErrorInvalidCrc;
                        }
                        else
                        {
                            errMesg = ex.Message;
                        }
                    }
                    master.Dispose();
                    slavePort.Close();
                }
                catch (Exception ex)
                {
                    errMesg = ex.Message;
                }
            }
            return ok;
        }

        /// <summary>
        /// Follows the same flow as the serial write, but on a caller-owned, already connected
        /// client that is left open afterwards.
        /// </summary>
        public static bool WriteRegistersTcp(TcpClient client, byte deviceSlave, ushort startAddr, ushort[] data, WriteFunction writeFunction, out ExcCodes excCode, out string errMesg)
        {
            errMesg = string.Empty;
            excCode = ExcCodes.None;
            bool ok = false;

            if (client != null)
            {
                try
                {
                    var master = new ModbusFactory().CreateMaster(client);

                    try
                    {
                        WriteRegisters(master, deviceSlave, startAddr, data, writeFunction, out excCode);
                        ok = true;
                    }
                    catch (System.TimeoutException)
                    {
                        excCode = ExcCodes.ErrorCommunicationTimeout;
                    }
                    catch (SlaveException e)
                    {
                        excCode = (ExcCodes)e.SlaveExceptionCode;
                        errMesg = e.Message;
                    }
                    catch (Exception ex)
                    {
                        if (ex.Source == "System" && ex.HResult == -2146232800)
                        {
                            excCode = ExcCodes.ErrorCommunicationTimeout;
                        }
                        else if (ex.Source == "NModbus" && ex.HResult == -2146232800)
                        {
                            excCode = ExcCodes.ErrorInvalidCrc;
                        }
                        else
                        {
                            errMesg = ex.Message;
                        }
                    }
                }
                catch (Exception ex)
                {
                    errMesg = ex.Message;
                }
            }
            return ok;
        }
        #endregion

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Read NModbus registers
        /// </summary>
        private static ushort[] ReadRegisters(IModbusMaster master, byte deviceSlave, ushort startAddr, ushort length, ReadFunction readFunction, out ExcCodes excCode)
        {
            excCode = ExcCodes.None;
            if (master is null)
            {
                throw new ArgumentNullException("master");
            }
            ushort[] responseData = null;
            // Every request first blocks the calling thread for a quarter second, so each public
            // read or write takes at least 250 ms.
            Thread.Sleep(250); //Delay antes de comunicar
            try
            {
                switch (readFunction)
                {
                    case ReadFunction.HoldingRegisters:
                        responseData = master.ReadHoldingRegisters(deviceSlave, startAddr, length);
                        break;

                    case ReadFunction.InputRegisters:
                        responseData = master.ReadInputRegisters(deviceSlave, startAddr, length);
                        break;

                    case ReadFunction.ReadCoilStatus:
                        // length counts 16-bit words, so length*16 coils are requested.
                        // Convert.ToUInt16 throws OverflowException once length exceeds 4095, and
                        // the public callers report that through errMesg.
                        var resultCoil = master.ReadCoils(deviceSlave, startAddr, Convert.ToUInt16(length * 16));
                        responseData = new ushort[resultCoil.Length / 16];
                        Array.Clear(responseData, 0, responseData.Length);
                        // Packs bits least significant first: coil i sets bit i%16 of word i/16.
                        // With length 1 and coils 0 and 3 on, the word is 0x0009.
                        for (ushort i = 0; i < resultCoil.Length; i++)
                            responseData[i / 16] |= Convert.ToUInt16(Convert.ToUInt16(1 << (i % 16)) * Convert.ToInt16(resultCoil[i]));
                        break;

                    case ReadFunction.ReadInputRegister:
                        // Discrete inputs are packed into words the same way as the coils above.
                        var resultInput = master.ReadInputs(deviceSlave, startAddr, Convert.ToUInt16(length * 16));
                        responseData = new ushort[resultInput.Length / 16];
                        Array.Clear(responseData, 0, responseData.Length);
                        for (ushort i = 0; i < resultInput.Length; i++)
                            responseData[i / 16] |= Convert.ToUInt16(Convert.ToUInt16(1 << (i % 16)) * Convert.ToInt16(resultInput[i]));
                        break;
                }
            }
            catch (InvalidModbusRequestException x)
            {
                // A rejected request ends here: the response stays null and excCode stays None.
                var code = (int)x.ExceptionCode;
            }
            catch (SlaveException e)
            {
                // A slave exception ends here with a null response and the slave's code in
                // excCode.
                excCode = (ExcCodes)e.SlaveExceptionCode;
            }
            return responseData;
        }

        private static void WriteRegisters(IModbusMaster master, byte deviceSlave, ushort startAddr, ushort[] data, WriteFunction writeFunction, out ExcCodes excCode)
        {
            excCode = ExcCodes.None;
            if (master is null)
            {
                throw new ArgumentNullException("master");
            }
            Thread.Sleep(250); //Delay antes de comunicar
            try
            {
                switch (writeFunction)
                {
                    case WriteFunction.ForceMultipleCoils:
                        // Each register supplies 16 coils, so data.Length*16 coils are written.
                        bool[] dataBools = new bool[data.Length * 16];
                        Array.Clear(dataBools, 0, dataBools.Length);
                        byte[] dataBytes = new byte[data.Length * 2];
                        // BlockCopy keeps host memory order, so on a little-endian machine each
                        // register's low byte comes first. Each byte is then expanded least
                        // significant bit first.
                        Buffer.BlockCopy(data, 0, dataBytes, 0, data.Length * 2);
                        for (int i = 0; i < dataBytes.Length; i++)
                            for (int j = 0; j < 8; j++)
                                dataBools[i * 8 + j] = (dataBytes[i] & (1 << j)) != 0;
                        // Reversing puts the last bit first. On a little-endian host, {0x0001}
                        // sets only coil startAddr+15, while {0x8000} sets only startAddr.
                        Array.Reverse(dataBools);
                        master.WriteMultipleCoils(deviceSlave, startAddr, dataBools);
                        break;
                    case WriteFunction.PresetSingleRegister:
                        // Only data[0] is written and further elements are ignored. An empty array
                        // throws IndexOutOfRangeException, which the caller reports through
                        // errMesg.
                        master.WriteSingleRegister(deviceSlave, startAddr, data[0]);
                        break;
                    case WriteFunction.PresetMultipleRegisters:
                    default:
                        master.WriteMultipleRegisters(deviceSlave, startAddr, data);
                        break;
                }
            }
            catch (InvalidModbusRequestException x)
            {
                var code = (int)x.ExceptionCode;
            }
            catch (SlaveException e)
            {
                excCode = (ExcCodes)e.SlaveExceptionCode;
            }
        }

        /// <summary>
        /// Builds its own SerialPort from the given port's settings with a fixed 1000 ms read
        /// timeout, so the passed port is never opened or changed. It reads holding register 11 and
        /// returns 0 on any error, which callers cannot tell apart from a stored 0.
        /// </summary>
        public static ushort ReadCalmetoCodeRtu(byte deviceSlave, SerialPort slavePorte)
        {
            ushort result = 0;
            try
            {
                using (var slavePort = new SerialPort
                {
                    PortName = slavePorte.PortName,
                    BaudRate = slavePorte.BaudRate,
                    DataBits = slavePorte.DataBits,
                    Parity = slavePorte.Parity,
                    StopBits = slavePorte.StopBits,
                    ReadTimeout = 1000
                })
                {
                    slavePort.Open();
                    var master = new ModbusFactory().CreateRtuMaster(new SerialPortAdapter(slavePort));
                    Thread.Sleep(250); //Delay antes de comunicar

                    try
                    {
                        result = master.ReadHoldingRegisters(deviceSlave, 11, 1)[0];
                    }
                    catch (Exception e)
                    {

                    }

                    // Runs only if opening and master creation succeeded; otherwise the using
                    // block still disposes the port.
                    master.Dispose();
                    slavePort.Close();
                }
            }
            catch (Exception e)
            {

            }
            return result;
        }

        /// <summary>
        /// Opens and closes its own connection with a 2500 ms receive timeout and reads the same
        /// register 11. It also returns 0 on any failure, including a failed connect.
        /// </summary>
        public static ushort ReadCalmetoCodeTcp(byte deviceSlave, string ipDevice, int devicePort)
        {
            ushort result = 0;
            try
            {
                using (var client = new TcpClient(ipDevice, devicePort))
                {
                    ModbusFactory factory = new ModbusFactory();
                    client.ReceiveTimeout = 2500;
                    var master = factory.CreateMaster(client);
                    Thread.Sleep(250); //Delay antes de comunicar
                    ushort startAddr = 11;
                    ushort length = 1;
                    try
                    {
                        result = master.ReadHoldingRegisters(deviceSlave, startAddr, length)[0];
                    }
                    catch
                    {

                    }
                    master.Dispose();
                    client.Close();
                }
            }
            catch
            {
            }
            return result;
        }

        #endregion
    }
}
