/*
 * Runs repeated Modbus read or write test requests against a device and turns each reply into grid
 * rows for display. After construction with a client and a formatter, Initialize copies the
 * request settings and the caller assigns TestType plus a SerialPort and/or TcpClient. Each loop
 * iteration calls a single-request method, which picks a transport path from TestType, stores the
 * reply in HexResponse, and then slices that hex string into one detail row per driver variable.
 * Gateway paths first write the serial settings to the bridge over TCP. A reflected boolean flag
 * on an outside object marks the run as active and is checked before each iteration so the run can
 * be stopped.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using FENTATIA.Extensions;
using FENTATIA.Helpers;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.Model.ModbusDriverTest.Helpers;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.Remote.ModbusClient;
using static FENTATIA.Remote.ModbusClient.Common.Enums;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// Holds the state of one test session: the request settings, the open connections, the last
    /// hex reply and the running flag. The single-request methods and the row builders all read
    /// these shared members, so Initialize and the connection properties must be set before a run
    /// starts.
    /// </summary>
    public class ModbusDriverTest
    {
        /// <summary>
        /// Unit identifier used for the TCP write that sends serial settings to the bridge, always
        /// starting at register 0.
        /// </summary>
        private const int GatewayCfgAddr = 0xF8;
        /// <summary>
        /// Unit identifier that replaces the slave address for the bridged read and write requests,
        /// so the bridge forwards them onto its serial side.
        /// </summary>
        private const int GatewayReqAddr = 0xF9;
        /// <summary>
        /// Frame family used to choose between the formatter's RTU and TCP request and response
        /// strings; it is derived from TestType and not set directly.
        /// </summary>
        public enum RequestProtocol
        {
            Rtu, Tcp
        };


        #region properties
        /// <summary>
        /// Object whose boolean property, reached by reflection, signals whether a send loop may
        /// keep running.
        /// </summary>
        private object WorkingProperty;
        /// <summary>
        /// Name of the boolean property on WorkingProperty that is read and written by reflection.
        /// </summary>
        private string WorkingPropertyName;

        private TestTypeEnum _TestType;
        protected IModbusClient _ModbusClient;

        /// <summary>
        /// Stores the client that performs the transfers and the formatter that later builds the
        /// request and response text shown in each row.
        /// </summary>
        public ModbusDriverTest(IModbusClient modbusCommunication, IModbusDataFormatter formatter)
        {
            this._ModbusClient = modbusCommunication;
            Formatter = formatter;
        }

        

        /// <summary>
        /// Must run before any send, because the single-request and row-building methods read
        /// Request, its start address and the variable array without null checks.
        /// </summary>
        public void Initialize(ModbusRequest request)
        {
            Request = request;
            InterFrameTime = request.InterFrameTime;
            FrameVariablesArray = request.FrameVariablesArray;
            DrvAddrType = request.AddressType;
        }

        protected IModbusDataFormatter Formatter { get; set; }

        /// <summary>
        /// Registers the outside object and property name that the send loops use as a shared
        /// running flag; it must be called before a send loop, which reads and writes the flag at
        /// once.
        /// </summary>
        public void SetWorkingProperty(object workingProperty, string workingPropertyName)
        {
            this.WorkingProperty = workingProperty;
            this.WorkingPropertyName = workingPropertyName;
        }

        /// <summary>
        /// If no property with that name exists, the null-conditional skips the assignment and
        /// nothing is set.
        /// </summary>
        public void SetWorkingPropertyValue(bool workingValue)
        {   
            WorkingProperty.GetType().GetProperty(WorkingPropertyName)?.SetValue(WorkingProperty, workingValue);
        }

        /// <summary>
        /// The send loops call this once per iteration, so when outside code sets the property to
        /// false, the loop stops before the next request.
        /// </summary>
        public bool GetWorkingPropertyValue()
        {
            return (bool)WorkingProperty.GetType().GetProperty(WorkingPropertyName)?.GetValue(WorkingProperty);
        }

        /// <summary>
        /// Reset to an empty list at the start of each send loop.
        /// </summary>
        public IList<ResponseRowMaster> ReadDataSourceMaster { get; set; }
        

        /// <summary>
        /// Setting the test type also recomputes Protocol through the helper, so RequestString and
        /// ResponseString switch between the RTU and TCP formats together with the transport.
        /// </summary>
        public TestTypeEnum TestType
        {
            get { return _TestType; }
            internal set
            {
                _TestType = value;
                Protocol = ModbusRequestHelper.GetRequestProcotol(_TestType);
            }
        }

        /// <summary>
        /// Consulted only for the secure-bridge test type: RUT selects the bridged path, and any
        /// other value sends plain TCP requests.
        /// </summary>
        public TestSecureBridgeEnum SecureBridgeType { get; internal set; }
        public RequestProtocol Protocol { get; private set; }
        public bool IsTcpProtocol => Protocol == RequestProtocol.Tcp;
        #endregion

        #region communication
        public SerialPort SerialPort { get; set; }

        public TcpClient TcpClient { get; set; } 
        /// <summary>
        /// Delay in milliseconds used after each loop iteration and after a successful bridge
        /// configuration write.
        /// </summary>
        protected int InterFrameTime { get; set; }

        /// <summary>
        /// The TCP client is closed only when Protocol is Tcp, while a serial port is closed
        /// whenever one is assigned, whatever the protocol.
        /// </summary>
        public void CloseTestConnection()
        {
            if (IsTcpProtocol)
            {
                TcpClient?.Close();
            }
            if(SerialPort != null)
            {
                SerialPort?.Close();
            }
        }
        #endregion communication

        #region request
        public DriverVar[] FrameVariablesArray { get; set; }
        public ADDRESS_MAPPING_MODE DrvAddrType { get; internal set; }
        public ModbusRequest Request { get; internal set; }
        #endregion

        #region response
        /// <summary>
        /// Set by every read or write attempt; ResponseString and the row builders read it, so they
        /// always describe the most recent request.
        /// </summary>
        public string HexResponse { get; private set; }

        /// <summary>
        /// Formatter output depends only on Protocol here; the formatter works from state it holds.
        /// </summary>
        public string RequestString
        {
            get
            {
                return Protocol == RequestProtocol.Rtu ? Formatter.GetRequestRtuString() : Formatter.GetRequestTcpString();
            }
        }

        /// <summary>
        /// Passes the variable array, the latest hex reply and the address mode so the formatter
        /// can lay out the response for the current protocol.
        /// </summary>
        public string ResponseString
        {
            get
            {
                return Protocol == RequestProtocol.Rtu ? Formatter.GetResponseRtuString(FrameVariablesArray, HexResponse, DrvAddrType) : Formatter.GetResponseTcpString(FrameVariablesArray, HexResponse, DrvAddrType);
            }
        }

        // send real requests
        public bool SendModbusWriteRequests(IEnumerable<RequestRowWrite> writeRequests,int requestNumber)
        {
            SetWorkingPropertyValue(true);
            var error = false;

            ReadDataSourceMaster = new List<ResponseRowMaster>();
            for (var i = 0; i < requestNumber; i++)
            {
                if (!GetWorkingPropertyValue())
                {
                    break;
                }
                
                ResponseRowMaster rowResp;
                // The master row comes back through the out parameter without details; the detail
                // rows built from the read-back reply are added to it here.
                var writerows = SendModbusWriteSingleRequest(writeRequests,i, out rowResp);
                foreach (var row in writerows)
                {
                    rowResp.Info.Add(row);
                }

                var args = new NewRowDataEventArgs { row = rowResp };
                // Raised once per attempt, after the row is complete, so subscribers always
                // receive a row that already holds its detail rows.
                OnRowAdded(args);//for grid and chart update

                // set a delay (custom interval)
                System.Threading.Thread.Sleep(InterFrameTime);
            }
            SetWorkingPropertyValue(false);
            return !error;
        }

        /// <summary>
        /// Read-only counterpart of SendModbusWriteRequests: it uses the same flag handling,
        /// per-attempt event and InterFrameTime pause, but each attempt performs only the read.
        /// </summary>
        public bool SendModbusReadRequests(int requestNumber)
        {
            SetWorkingPropertyValue(true);
            var error = false;

            ReadDataSourceMaster = new List<ResponseRowMaster>();

            for (var i = 0; i < requestNumber; i++)
            {
                if (!GetWorkingPropertyValue())
                {
                    break;
                }
                var rowWithResponse = SendModbusReadSingleRequest(i);

                var args = new NewRowDataEventArgs { row = rowWithResponse };
                OnRowAdded(args);//for grid and chart update

                // set a delay (custom interval)
                System.Threading.Thread.Sleep(InterFrameTime);
            }
            SetWorkingPropertyValue(false);
            return !error;
        }

        /// <summary>
        /// Times the transfer alone in Unix milliseconds, then builds the master row. RequestString
        /// and ResponseString are read after HexResponse has been updated, so they describe this
        /// attempt. TestNumber is 1-based, so counter 0 becomes test 1.
        /// </summary>
        private ResponseRowMaster SendModbusReadSingleRequest(int requestCounter)
        {
            var error = new ModbusError();
            var startTimestamp = DateTimeOffset.Now.ToUnixTimeMilliseconds();
            HexResponse = ModbusReadRequestPerfom(error);
            var finishTimestamp = DateTimeOffset.Now.ToUnixTimeMilliseconds();

            var errorMessage = GetErrorLabel(error);
            var status = RequestStatusIconEnum.Ok;
            // A null or empty reply marks the row as Error, whatever exception code the client
            // reported.
            if (HexResponse.IsNullOrEmpty())
                status = RequestStatusIconEnum.Error;
            // ToList runs the row builder once, before the master row is created, while
            // HexResponse still holds this attempt's reply.
            var rowsResponse = GetRowResponse().ToList();
            var master = new ResponseRowMaster()
            {
                TestNumber = requestCounter + 1,
                RequestString = RequestString,
                ResponseString = ResponseString,
                RequestStatus = status,
                ModbusError = error,
                ErrorMessage = errorMessage,
                ErrorFullMessage = error.ErrorMessage,
                StartTimestamp = startTimestamp,
                FinishTimestamp = finishTimestamp,
            };
            foreach (var row in rowsResponse)
            {
                master.Info.Add(row);
            }
            return master;
        }

        /// <summary>
        /// Performs the write and read-back and fills parResp with the same fields as a read row.
        /// The detail rows are returned separately and the caller attaches them to parResp.Info.
        /// </summary>
        private IEnumerable<ResponseRowDetail> SendModbusWriteSingleRequest(IEnumerable<RequestRowWrite> writeRequests, int i,out ResponseRowMaster parResp)
        {
            var error = new ModbusError();
            var startTimestamp = DateTimeOffset.Now.ToUnixTimeMilliseconds();
            HexResponse = ModbusWriteRequestPerfom(writeRequests, error);
            var finishTimestamp = DateTimeOffset.Now.ToUnixTimeMilliseconds();

            var errorMessage = GetErrorLabel(error);
            var status = RequestStatusIconEnum.Ok;
            if (HexResponse.IsNullOrEmpty())
                status = RequestStatusIconEnum.Error;
            var rowsResponse = GetRowResponse();
            parResp = new ResponseRowMaster
            {
                TestNumber = i + 1,
                RequestString = RequestString,
                ResponseString = ResponseString,
                RequestStatus = status,
                ModbusError = error,
                ErrorMessage = errorMessage,
                ErrorFullMessage = error.ErrorMessage,
                StartTimestamp = startTimestamp,
                FinishTimestamp = finishTimestamp
            };
            return rowsResponse;
        }
       
        /// <summary>
        /// Builds one detail row per variable from HexResponse. A variable under a DIGITAL_IN or
        /// DIGITAL_OUT group is skipped when a row with the same hex address already exists.
        /// Several digital variables on one address therefore give a single row, taken from the
        /// first of them in array order. Variables without a parent are never skipped. A null array
        /// gives an empty list.
        /// </summary>
        internal IEnumerable<ResponseRowDetail> GetRowResponse()
        {
            var rowList = new List<ResponseRowDetail>();

            if (FrameVariablesArray != null)
            {
                foreach (var drvVar in FrameVariablesArray)
                {
                    if (drvVar.Parent != null &&
                        ((drvVar.GetAncestorGroupNode().GroupType == GroupType.DIGITAL_IN ||
                          drvVar.GetAncestorGroupNode().GroupType == GroupType.DIGITAL_OUT) &&
                         rowList.FirstOrDefault(d => d.Address == drvVar.AddressHexGet()) != null)) continue;
                    rowList.Add(GetRowDataFromBuffer(drvVar, HexResponse, Request.StartAddress));
                }
            }
            return rowList;
        }

        /// <summary>
        /// Locates a variable's bytes inside the hex buffer and builds its row with raw, swapped,
        /// decimal and binary forms. The character offset is the address distance times the numeric
        /// value of the address mode times 2 hex characters per byte. For example, address 12,
        /// frame start 10 and a mode value of 2 give (12-10)*2*2 = 8, so the value starts at
        /// character 8 and is LengthInByte*2 characters long.
        /// </summary>
        internal ResponseRowDetail GetRowDataFromBuffer(DriverVar drvVar, string dataBuffer, int frameStartAddr)
        {
            var row = new ResponseRowDetail();
            var charSelectePos = (drvVar.Address - frameStartAddr) * (int)DrvAddrType * 2;

            var hexVal = string.Empty;
            // When the buffer is too short, null or the offset is negative, the exception is only
            // logged and hexVal stays empty. The row is still produced, with empty conversions.
            try
            {
                hexVal = dataBuffer.Substring(charSelectePos, drvVar.LengthInByte * 2);
            }
            catch (Exception e)
            {
                DebugHelper.PrintDevelopDebugLog(e.Message);
            }
            // Reorders the extracted hex from least-significant-word-first to
            // most-significant-word-first before any swap or decimal conversion.
            hexVal = ModbusRequestHelper.HexStringLswToMsw(hexVal, drvVar.LengthInByte);

            var swapStates = new List<string>();
            var hexSwapVal = "";

            // Swaps are applied cumulatively in the fixed order 16, then 32, then 64, each one
            // working on the result of the previous one. When no swap flag is set, hexSwapVal
            // stays empty.
            if (drvVar.SwapComb > 0)
            {
                hexSwapVal = hexVal;
                if (drvVar.SwapComb.HasFlag(SwapTypeBit.SWAP16))
                {
                    swapStates.Add("16");
                    hexSwapVal = ModbusRequestHelper.SwapHexString(hexSwapVal, SwapTypeBit.SWAP16);
                }

                if (drvVar.SwapComb.HasFlag(SwapTypeBit.SWAP32))
                {
                    swapStates.Add("32");
                    hexSwapVal = ModbusRequestHelper.SwapHexString(hexSwapVal, SwapTypeBit.SWAP32);
                }

                if (drvVar.SwapComb.HasFlag(SwapTypeBit.SWAP64))
                {
                    swapStates.Add("64");
                    hexSwapVal = ModbusRequestHelper.SwapHexString(hexSwapVal, SwapTypeBit.SWAP64);
                }
            }

            // The decimal form always comes from the unswapped hex, and the swapped decimal comes
            // from the swapped hex.
            var decValue = ModbusRequestHelper.HexStringGetDecimal(hexVal, drvVar.VarType);
            var decSwapValue = ModbusRequestHelper.HexStringGetDecimal(hexSwapVal, drvVar.VarType);

            row.VariableName = drvVar.Label;
            row.Length = drvVar.GetLengthInWord();
            row.Address = drvVar.AddressHexGet();
            row.Type = drvVar.VarType;
            // Lists the applied swaps joined by dashes, so SWAP16 together with SWAP32 shows as
            // "16-32", and no swap shows as an empty string.
            row.Swap = string.Join("-", swapStates);
            row.HexVal = hexVal;
            row.HewSwapVal = hexSwapVal;
            row.DecVal = "";
            row.DecSwapVal = "";
            // The binary form is filled only when a decimal value could be produced, so a failed
            // conversion leaves both the decimal and binary columns empty.
            if (!string.IsNullOrEmpty(decValue))
            {
                row.DecVal = decValue;
                row.BinaryVal = ModbusRequestHelper.HexStringToBinaryString(hexVal);
            }

            if (!string.IsNullOrEmpty(decSwapValue))
            {
                row.DecSwapVal = decSwapValue;
                row.BinarySwapVal = ModbusRequestHelper.HexStringToBinaryString(hexSwapVal);
            }

            // Without a parent, IsDigital keeps the default value of ResponseRowDetail.
            if (drvVar.Parent != null)
                row.IsDigital = drvVar.GetAncestorGroupNode().GroupType == GroupType.DIGITAL_IN || drvVar.GetAncestorGroupNode().GroupType == GroupType.DIGITAL_OUT;
            row.BitfieldLabel = drvVar.DigitalBitfieldLabel;
            return row;
        }

        /// <summary>
        /// Splits a hex buffer into segments, each paired with true for a variable's value or false
        /// for bytes between, before or after the variables. Variables are ordered by address
        /// first, and offsets use the same formula as GetRowDataFromBuffer. For example, with frame
        /// start 0 and mode value 1, variable A at address 0 with 4 hex chars ends at character 4.
        /// Variable B at address 4 starts at character 8, so characters 4 to 8 become a false
        /// segment. A blank buffer gives an empty list.
        /// </summary>
        private List<Tuple<string, bool>> GetValuedListFromBuffer(DriverVar[] variableArray, string hexDataBuffer, int frameStartAddr, ADDRESS_MAPPING_MODE drvAddrType)
        {
            var newresponsedata = new List<Tuple<string, bool>>();
            if(string.IsNullOrWhiteSpace(hexDataBuffer))
                return newresponsedata;

            if (variableArray != null )
            {
                var sortedVariableList = variableArray.OrderBy(v => v.Address).ToList();
                for (var index = 0; index < sortedVariableList.Count; index++)
                {
                    var drvVar = sortedVariableList[index];
                    DriverVar drvVarPrew = null;
                    var prewIndex = 0;
                    if (index > 0)
                    {
                        drvVarPrew = sortedVariableList[index - 1];
                        // End of the previous variable's value in characters, used to find the gap
                        // before the current variable.
                        prewIndex = (drvVarPrew.Address - frameStartAddr) * (int)drvAddrType * 2
                            + drvVarPrew.GetLengthInHex();
                    }

                    var charSelectePos = (drvVar.Address - frameStartAddr) * (int)drvAddrType * 2;
                    var curIndex = charSelectePos + drvVar.GetLengthInHex();

                    // Variables whose start lies past the buffer end, or whose length exceeds the
                    // whole buffer, are skipped without producing any segment.
                    if (charSelectePos >= hexDataBuffer.Length || drvVar.GetLengthInHex() > hexDataBuffer.Length)
                        continue;

                    try
                    {
                        // Bytes before the first variable are emitted as a leading non-value
                        // segment.
                        if (index == 0 && charSelectePos != 0)
                        {
                            var nonvaluepart = hexDataBuffer.Substring(0, charSelectePos);
                            newresponsedata.Add(new Tuple<string, bool>(nonvaluepart, false));
                        }

                        if (drvVarPrew != null && prewIndex < charSelectePos)
                        {
                            var nonvaluepart = hexDataBuffer.Substring(prewIndex, charSelectePos - prewIndex);
                            newresponsedata.Add(new Tuple<string, bool>(nonvaluepart, false));
                        }

                        // For the last variable, any characters after its value are emitted as a
                        // trailing non-value segment.
                        if (index + 1 == sortedVariableList.Count && curIndex < hexDataBuffer.Length)
                        {
                            var nonvaluepart = hexDataBuffer.Substring(curIndex);
                            newresponsedata.Add(new Tuple<string, bool>(nonvaluepart, false));

                        }

                        var valuepart = hexDataBuffer.Substring(charSelectePos, drvVar.GetLengthInHex());
                        newresponsedata.Add(new Tuple<string, bool>(valuepart, true));
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        continue;
                    }
                }
            }
            return newresponsedata;
        }
        #endregion

        #region otherRequests
        //send requests for PLC test purpose
        public string ModbusReadRequestPerfom(ModbusError error)
        {
            ushort[] readHexRegisters = null;

            switch (TestType)
            {
                case TestTypeEnum.RTU_COM:
                    readHexRegisters = PerformRtuReadModbusRequest(error);
                    break;
                case TestTypeEnum.TCP_IP:
                    readHexRegisters = PerformTcpReadModbusRequest(error);
                    break;
                case TestTypeEnum.UWP_GATEWAY:

                    // The bridge must receive the serial settings before the forwarded read, so a
                    // failed configuration write skips the read.
                    if (WriteBridgeConfiguration(error))
                        readHexRegisters = PerformBridgeRtuTcpReadModbusRequest(error);

                    break;
                case TestTypeEnum.CG_SECURE_BRIDGE:
                    // Only the RUT secure bridge needs the gateway configuration; other secure
                    // bridges take the plain TCP read path with the device's own slave address.
                    if(SecureBridgeType == TestSecureBridgeEnum.RUT)
                    {
                        if (WriteBridgeConfiguration(error))
                            readHexRegisters = PerformBridgeRtuTcpReadModbusRequest(error);
                    }
                    else
                    {
                        readHexRegisters = PerformTcpReadModbusRequest(error);
                    }

                    break;
            }
            HexResponse = ModbusClient.GetHexRequest(readHexRegisters);
            return HexResponse;
        }
        
        /// <summary>
        /// Same transport dispatch as the read method, but each path writes first and reads back
        /// the same register range only if the write succeeded. The returned hex therefore shows
        /// the values after the write, or comes from null registers when any earlier step failed.
        /// </summary>
        public string ModbusWriteRequestPerfom(IEnumerable<RequestRowWrite> writeRequests, ModbusError error)
        {
            ushort[] readHexRegisters = null;

            switch (TestType)
            {
                case TestTypeEnum.RTU_COM:
                    if (PerformRtuWriteModbusRequest(writeRequests, error))
                        readHexRegisters = PerformRtuReadModbusRequest(error);
                    break;
                case TestTypeEnum.TCP_IP:
                    if (PerformTcpWriteModbusRequest(writeRequests, error))
                        readHexRegisters = PerformTcpReadModbusRequest(error);
                    break;
                case TestTypeEnum.UWP_GATEWAY:

                    // Short-circuit order matters: the configuration write comes first, the data
                    // write runs only after it succeeds, and the read-back runs only after both.
                    if (WriteBridgeConfiguration(error) && PerformBridgeRtuTcpWriteModbusRequest(writeRequests, error))
                        readHexRegisters = PerformBridgeRtuTcpReadModbusRequest(error);

                    break;
                case TestTypeEnum.CG_SECURE_BRIDGE:
                    if (SecureBridgeType == TestSecureBridgeEnum.RUT)
                    {
                        if (WriteBridgeConfiguration(error) && PerformBridgeRtuTcpWriteModbusRequest(writeRequests, error))
                            readHexRegisters = PerformBridgeRtuTcpReadModbusRequest(error);
                    }
                    else
                    {
                        if (PerformTcpWriteModbusRequest(writeRequests, error))
                            readHexRegisters = PerformTcpReadModbusRequest(error);
                    }

                    break;
            }

            HexResponse = ModbusClient.GetHexRequest(readHexRegisters);
            return HexResponse;
        }

        /// <summary>
        /// Maps the four accepted function codes to a write function and sends over the serial
        /// port; any other code returns false without sending. For single-register writes, each row
        /// goes to its own address, StartAddress plus its index. For example, start 100 and three
        /// rows write to 100, 101 and 102. The other functions concatenate every row's hex in
        /// enumeration order and send one frame from StartAddress. The result is true only if every
        /// write succeeded, while error keeps the codes of the last write.
        /// </summary>
        public bool PerformRtuWriteModbusRequest(IEnumerable<RequestRowWrite> writeRequests, ModbusError error)
        {
            var functionCode = Request.FunctionCode;
            switch (functionCode)
            {
                case 0x105: //261
                case 0x10F: //271
                case 0x306: //774
                case 0x310: //784
                    {
                        var resultTotal = true;
                        var writeFunction = WriteFunction.PresetMultipleRegisters;

                        if (Request.FunctionCode == 784)
                            writeFunction = WriteFunction.PresetMultipleRegisters;
                        else if (Request.FunctionCode == 774)
                            writeFunction = WriteFunction.PresetSingleRegister;
                        else if (Request.FunctionCode == 271)
                            writeFunction = WriteFunction.ForceMultipleCoils;
                        else if (Request.FunctionCode == 261)
                            writeFunction = WriteFunction.ForceSingleCoil;

                        if (writeFunction == WriteFunction.PresetSingleRegister)
                        {
                            // Convert.ToUInt16 throws OverflowException when StartAddress plus the
                            // row index exceeds 65535.
                            for (var j = 0; j < writeRequests.Count(); j++)
                            {
                                var registers = _ModbusClient.GetRegisterRequest(writeRequests.ElementAt(j).HexVal);
                                resultTotal &= _ModbusClient.WriteRegistersRtu(SerialPort, Request.SlaveAddress,
                                    Convert.ToUInt16(Request.StartAddress + j), registers, writeFunction, out var excCode, out var error_text);
                                error.ExceptionCode = excCode;
                                error.ErrorMessage = error_text;
                            }
                        }
                        else
                        {
                            var hexval = string.Empty;
                            for (var j = 0; j < writeRequests.Count(); j++)
                            {
                                hexval += writeRequests.ElementAt(j).HexVal;
                            }
                            var registers = _ModbusClient.GetRegisterRequest(hexval);
                            resultTotal &= _ModbusClient.WriteRegistersRtu(SerialPort, Request.SlaveAddress, Request.StartAddress, registers,
                                writeFunction, out var excCode, out var error_text);
                            error.ExceptionCode = excCode;
                            error.ErrorMessage = error_text;
                        }

                        return resultTotal;
                    }
                default:
                    return false;
            }
        }


        /// <summary>
        /// Returns false when no TCP client is set. Otherwise it sends the serial settings to the
        /// bridge and, on success, waits InterFrameTime so the bridge has that pause before the
        /// data request.
        /// </summary>
        public bool WriteBridgeConfiguration(ModbusError error)
        {
            var connectionError = false;
            if (TcpClient == null)
                return false;
            connectionError = SendGatewayConfigurationRequest(SerialPort, error);

            if (connectionError)
            {
                // set a delay (custom interval)
                System.Threading.Thread.Sleep(InterFrameTime);
            }
            return connectionError;
        }

        /// <summary>
        /// Reads through the bridge using GatewayReqAddr as the unit identifier. Code 0x04 reads
        /// input registers, the two coil write codes read coil status, and every other code falls
        /// back to holding registers. This differs from the direct RTU and TCP reads, which pass
        /// unknown codes through unchanged.
        /// </summary>
        public ushort[] PerformBridgeRtuTcpReadModbusRequest(ModbusError error)
        {
            var readFunction = ReadFunction.HoldingRegisters;
            switch (Request.FunctionCode)
            {
                
                case 0x04:
                    readFunction = ReadFunction.InputRegisters;
                    break;

                case 0x105://261
                case 0x10F://271
                    readFunction = ReadFunction.ReadCoilStatus;
                    break;
                default:
                    readFunction = ReadFunction.HoldingRegisters;
                    break;
            }

            var readHexRegisters = _ModbusClient.ReadRegistersTcp(TcpClient, GatewayReqAddr,
                Request.StartAddress, Request.RegistersNumber, readFunction, out var excCode, out var error_text);
            error.ExceptionCode = excCode;
            error.ErrorMessage = error_text;
            return readHexRegisters;
        }

        /// <summary>
        /// Bridged version of the RTU write: the same function-code mapping and single or
        /// concatenated frames, sent over TCP to GatewayReqAddr instead of the slave address. It
        /// returns false when no TCP client is set.
        /// </summary>
        public bool PerformBridgeRtuTcpWriteModbusRequest(IEnumerable<RequestRowWrite> writeRequests, ModbusError error)
        {
            if (TcpClient == null)
                return false;
            var functionCode = Request.FunctionCode;
            switch (functionCode)
            {
                case 0x105: //261
                case 0x10F: //271
                case 0x306: //774
                case 0x310: //784
                    {
                        var resultTotal = true;
                        var writeFunction = WriteFunction.PresetMultipleRegisters;

                        if (Request.FunctionCode == 784)
                            writeFunction = WriteFunction.PresetMultipleRegisters;
                        else if (Request.FunctionCode == 774)
                            writeFunction = WriteFunction.PresetSingleRegister;
                        else if (Request.FunctionCode == 271)
                            writeFunction = WriteFunction.ForceMultipleCoils;
                        else if (Request.FunctionCode == 261)
                            writeFunction = WriteFunction.ForceSingleCoil;
                            

                        if (writeFunction == WriteFunction.PresetSingleRegister)
                        {
                            for (var j = 0; j < writeRequests.Count(); j++)
                            {
                                var registers = _ModbusClient.GetRegisterRequest(writeRequests.ElementAt(j).HexVal);
                                resultTotal &= _ModbusClient.WriteRegistersTcp(TcpClient, GatewayReqAddr,
                                    Convert.ToUInt16(Request.StartAddress + j), registers, writeFunction,
                                    out var excCode, out var error_text);
                                error.ExceptionCode = excCode;
                                error.ErrorMessage = error_text;
                            }
                        }
                        else
                        {
                            var hexval = string.Empty;
                            for (var j = 0; j < writeRequests.Count(); j++)
                            {
                                hexval += writeRequests.ElementAt(j).HexVal;
                            }
                            var registers = _ModbusClient.GetRegisterRequest(hexval);
                            resultTotal &= _ModbusClient.WriteRegistersTcp(TcpClient, GatewayReqAddr,
                                Request.StartAddress, registers,
                                writeFunction, out var excCode, out var error_text);
                            error.ExceptionCode = excCode;
                            error.ErrorMessage = error_text;
                        }

                        return resultTotal;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Direct TCP write to the device's slave address. Single-register writes go out one frame
        /// per row, as in the RTU path. For multi-value writes, the values are placed in a hex
        /// buffer by address offset from the first row, instead of being simply concatenated.
        /// </summary>
        public bool PerformTcpWriteModbusRequest(IEnumerable<RequestRowWrite> writeRequests, ModbusError error)
        {
            if (TcpClient == null)
                return false;
            var functionCode = Request.FunctionCode;
            switch (functionCode)
            {
                case 0x105: //261
                case 0x10F: //271
                case 0x306: //774
                case 0x310: //784
                {
                    var resultTotal = true;
                    var writeFunction = WriteFunction.PresetMultipleRegisters;
                    if (Request.FunctionCode == 784)
                        writeFunction = WriteFunction.PresetMultipleRegisters;
                    else if (Request.FunctionCode == 774)
                        writeFunction = WriteFunction.PresetSingleRegister;
                    else if (Request.FunctionCode == 271)
                        writeFunction = WriteFunction.ForceMultipleCoils;
                    else if (Request.FunctionCode == 261)
                        writeFunction = WriteFunction.ForceSingleCoil;

                    if (writeFunction == WriteFunction.PresetSingleRegister)
                    {
                        for (var j = 0; j < writeRequests.Count(); j++)
                        {
                            var registers = _ModbusClient.GetRegisterRequest(writeRequests.ElementAt(j).HexVal);
                            resultTotal &= _ModbusClient.WriteRegistersTcp(TcpClient, Request.SlaveAddress,
                                Convert.ToUInt16(Request.StartAddress + j), registers, writeFunction,
                                out var excCode, out var error_text);
                            error.ExceptionCode = excCode;
                            error.ErrorMessage = error_text;
                        }
                    }
                    else
                    {
                        // The buffer length spans from the first row's address to the end of the
                        // last row, at 4 hex characters per register. For example, first address
                        // 10 and a last row at 12 with length 2 give (12+2-10)*4 = 16 characters,
                        // which is 4 registers. The rows are read as address-ordered, and an empty
                        // sequence makes First throw InvalidOperationException.
                        var hexval = string.Empty;

                        var addressFirst = writeRequests.First().AddressInteger;
                        var hexlength = (writeRequests.Last().AddressInteger +
                                         writeRequests.Last().Length - addressFirst) * 4;
                        hexval = hexval.PadLeft(hexlength, '0');
                        var sb = new System.Text.StringBuilder(hexval);

                        for (var j = 0; j < writeRequests.Count(); j++)
                        {
                            // Each row's value is converted to least-significant-word-first order
                            // and inserted at 4 characters per register offset from the first
                            // address. The builder is then cut back to hexlength characters.
                            var index = 4 * (writeRequests.ElementAt(j).AddressInteger - addressFirst);
                            var reverseHexVal = ModbusRequestHelper.HexStringMswToLsw(writeRequests.ElementAt(j).HexVal,
                                writeRequests.ElementAt(j).Length * 2);
                            sb.Insert(index, reverseHexVal);
                        }
                        sb.Length = hexlength;
                        hexval = sb.ToString();


                        var registers = _ModbusClient.GetRegisterRequest(hexval);
                        resultTotal &= _ModbusClient.WriteRegistersTcp(TcpClient, Request.SlaveAddress,
                            Request.StartAddress, registers,
                            writeFunction, out var excCode, out var error_text);
                        error.ExceptionCode = excCode;
                        error.ErrorMessage = error_text;
                    }

                    return resultTotal;
                }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps code 0x04 to input registers, the coil write codes to coil status and the register
        /// write codes to holding registers, so a write test reads back the same data type. Any
        /// other code is passed through by casting its number to ReadFunction.
        /// </summary>
        public ushort[] PerformRtuReadModbusRequest(ModbusError error)
        {
            var readFunction = ReadFunction.HoldingRegisters;
            switch (Request.FunctionCode)
            {
                case 0x04:
                    readFunction = ReadFunction.InputRegisters;
                    break;
                case 0x105:
                case 0x10F:
                    readFunction = ReadFunction.ReadCoilStatus;
                    break;
                case 0x306:
                case 0x310:
                    readFunction = ReadFunction.HoldingRegisters;
                    break;
                default:
                    readFunction = (ReadFunction)(Request.FunctionCode);
                    break;
            }

            var readHexRegisters = _ModbusClient.ReadRegistersRtu(SerialPort, Request.SlaveAddress, Request.StartAddress, Request.RegistersNumber,
                readFunction, out var excCode, out var error_text);

            error.ExceptionCode = excCode;
            error.ErrorMessage = error_text;
            return readHexRegisters;
        }

        /// <summary>
        /// Same code mapping as the RTU read, sent over TCP to the slave address. It returns null
        /// without sending when no TCP client is set.
        /// </summary>
        public ushort[] PerformTcpReadModbusRequest(ModbusError error)
        {
            if (TcpClient == null)
                return null;
            var readFunction = ReadFunction.HoldingRegisters;
            switch (Request.FunctionCode)
            {
                case 0x04:
                    readFunction = ReadFunction.InputRegisters;
                    break;
                case 0x105:
                case 0x10F:
                    readFunction = ReadFunction.ReadCoilStatus;
                    break;
                case 0x306:
                case 0x310:
                    readFunction = ReadFunction.HoldingRegisters;
                    break;
                default:
                    readFunction = (ReadFunction)(Request.FunctionCode);
                    break;
            }

            var readHexRegisters = _ModbusClient.ReadRegistersTcp(TcpClient, Request.SlaveAddress,
                Request.StartAddress, Request.RegistersNumber, readFunction,
                out var excCode, out var error_text);


            error.ExceptionCode = excCode;
            error.ErrorMessage = error_text;
            return readHexRegisters;
        }

        /// <summary>
        /// Packs the slave address and the serial port settings into seven registers and writes
        /// them from register 0 of GatewayCfgAddr. The array order is the register order the bridge
        /// receives. Baud rate is sent as a helper enum value and the COM identifier is derived
        /// from the port name. Success depends solely on the exception code being None.
        /// </summary>
        private bool SendGatewayConfigurationRequest(SerialPort serialPort, ModbusError error)
        {
            // Without a serial port there are no settings to forward, so an unknown error with a
            // generic message is recorded and the data request is skipped.
            if (serialPort == null)
            {
                error.ExceptionCode = ExcCodes.ErrorUnknown;
                error.ErrorMessage = "Internal error";
                return false;
            }
            var comIdRut = ModbusRequestHelper.GetComId(SerialPort.PortName);
            var registerValue = new ushort[]
            {
                Request.SlaveAddress,
                (ushort) ModbusRequestHelper.GetGatwayBaudrateEnum(serialPort.BaudRate),
                (ushort) serialPort.DataBits,
                (ushort) serialPort.Parity,
                (ushort) serialPort.StopBits,
                (ushort) serialPort.ReadTimeout,
                (ushort)comIdRut
            };
            _ModbusClient.WriteRegistersTcp(TcpClient, GatewayCfgAddr, 0x0000, registerValue, WriteFunction.PresetMultipleRegisters,
                out var excCode, out var error_text);
            error.ExceptionCode = excCode;
            error.ErrorMessage = error_text;
            if (error.ExceptionCode != ExcCodes.None)
            {
                return false;
            }
            return true;
        }
        #endregion
        
        #region properties
        
        public int ErrorsTimeout { get; set; }
        public int ErrorsAddress { get; set; }
        public int ErrorsData { get; set; }
        public int ErrorsCrc { get; set; }
        public int ErrorsOther { get; set; }
        public int NumberOfReads { get; set; }
        
        #endregion

        #region helpers

        /// <summary>
        /// Turns the client's exception code into the short label shown in each row. Codes without
        /// a dedicated label, including any unknown code, become "Other Error".
        /// </summary>
        internal string GetErrorLabel(ModbusError error)
        {
            switch (error.ExceptionCode)
            {
                case ExcCodes.None:
                    return "Success";
                case ExcCodes.IllegalDataAddress:
                    return "Address Error";
                case ExcCodes.IllegalDataValue:
                    return "Data Error";
                case ExcCodes.ErrorCommunicationTimeout:
                    return "Timeout Error";
                case ExcCodes.ErrorInvalidCrc:
                    return "CRC Error";
                default:
                    return "Other Error";
            }
        }

        #endregion

        //for chart data updating
        #region NewRowAddedEvent
        public event EventHandler<NewRowDataEventArgs> NewRowDataAdded;

        /// <summary>
        /// Raised once per completed attempt from both send loops; handlers run synchronously on
        /// the sending thread before the inter-frame pause.
        /// </summary>
        protected virtual void OnRowAdded(NewRowDataEventArgs e)
        {
            NewRowDataAdded?.Invoke(this, e);
        }

        
        #endregion
    }
}
