/*
 * Builds display strings for a Modbus test view: request and response frames for RTU and TCP, with
 * each byte written as "[XX]" inside a color tag. Header fields come from the ModbusRequest held
 * since construction. They pass through GetFormatedDecHex for zero-padded hex and DivideHex for
 * per-byte tagging. For responses, ParseBufferColor asks GetValuedListFromBuffer to cut the hex
 * data buffer into variable slices and the gaps between them, then tags variable slices in
 * alternating colors and gaps without color. CRC and transaction-identifier bytes are literal
 * placeholders and are never computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDriverTest
{
    public class ModbusDataFormatter : IModbusDataFormatter
    {
        /// <summary>
        /// Source of the slave address, function code, start address and register count for every
        /// frame string built here.
        /// </summary>
        private readonly ModbusRequest _modbusRequest;

        public ModbusDataFormatter(ModbusRequest dataObject)
        {
            _modbusRequest = dataObject;
        }

        /// <summary>
        /// Gets the RTU request string.
        /// </summary>
        /// <returns>Request string.</returns>
        public string GetRequestRtuString()
        {
            // RTU request layout: slave address, function code, start address, register count,
            // then two CRC placeholders; the first two fields are one byte each, the next two are
            // two bytes each.
            int funcCode = _modbusRequest.GetModbusFunction();
            string slaveId = DivideHex(GetFormatedDecHex(_modbusRequest.SlaveAddress, 2), "color1");
            string funcDsp = DivideHex(GetFormatedDecHex(funcCode, 2), "color1");
            // Padded to four hex digits so the field fills two tagged bytes; a start address of 10
            // gives "000A", shown as [00] then [0A], each in color1.
            string startAddr = DivideHex(GetFormatedDecHex(_modbusRequest.StartAddress, 4), "color1");
            string regsNumb = DivideHex(GetFormatedDecHex(_modbusRequest.RegistersNumber, 4), "color1");
            // The CRC is literal placeholder text, not computed, and carries no color tag.
            const string crc = "[CRC][CRC]";

            return slaveId + funcDsp + startAddr + regsNumb + crc;
        }

        /// <summary>
        /// Gets the TCP request string.
        /// </summary>
        /// <returns>Request string.</returns>
        public string GetRequestTcpString()
        {
            int funcCode = _modbusRequest.GetModbusFunction();

            // Modbus TCP header start: two transaction-identifier placeholders and a zero protocol
            // identifier, left untagged.
            const string fixStart = "[TI][TI][00][00]";
            string slaveId = DivideHex(GetFormatedDecHex(_modbusRequest.SlaveAddress, 2), "color1");
            string funcDsp = DivideHex(GetFormatedDecHex(funcCode, 2), "color1");
            string startAddr = DivideHex(GetFormatedDecHex(_modbusRequest.StartAddress, 4), "color1");
            string regsNumb = DivideHex(GetFormatedDecHex(_modbusRequest.RegistersNumber, 4), "color1");
            // Header length field, fixed at 6: the unit id, function code, two start-address bytes
            // and two count bytes that follow it.
            string fixEnd = DivideHex(GetFormatedDecHex(6, 4), "nocolor");

            // The length field sits between the fixed start and the unit id, in TCP header order,
            // and no CRC is appended.
            return fixStart + fixEnd + slaveId + funcDsp + startAddr + regsNumb;
        }

        /// <summary>
        /// Gets the RTU response prefix string.
        /// </summary>
        /// <param name="variableArray">The target variable array.</param>
        /// <param name="hexDataBuffer">The target hex data buffer.</param>
        /// <param name="drvAddrType">The target drv address type.</param>
        /// <returns>Response prefix string.</returns>
        public string GetResponseRtuString(DriverVar[] variableArray, string hexDataBuffer, ADDRESS_MAPPING_MODE drvAddrType)
        {
            // An empty result from the data parse makes the whole response empty, so no header is
            // ever shown without data.
            string hexData = ParseBufferColor(variableArray, hexDataBuffer, drvAddrType);

            if (string.IsNullOrEmpty(hexData))
            {
                return string.Empty;
            }

            int funcCode = _modbusRequest.GetModbusFunction();

            string slaveId = DivideHex(GetFormatedDecHex(_modbusRequest.SlaveAddress, 2), "color1");
            string funcDsp = DivideHex(GetFormatedDecHex(funcCode, 2), "color1");
            // Byte count of the data at two bytes per register; 3 registers give 6, written "06".
            string dataLenth = DivideHex(GetFormatedDecHex(_modbusRequest.RegistersNumber * 2, 2), "color1");
            const string crc = "[CRC][CRC]";

            return slaveId + funcDsp + dataLenth + hexData + crc;
        }

        /// <summary>
        /// Returns num as uppercase hex, left-padded with zeros to pad digits; 10 with pad 4 gives
        /// "000A". A value already longer than pad is returned unshortened, so 300 with pad 2 gives
        /// "12C".
        /// </summary>
        private string GetFormatedDecHex(int num, int pad = 0)
        {
            string zeros = string.Empty;
            for (int i = 0; i < pad; i++)
            {
                zeros += "0";
            }

            var hex = num.ToString("X");

            if (zeros.Length > hex.Length)
            {
                return zeros.Substring(hex.Length) + hex;
            }

            return hex;
        }

        /// <summary>
        /// Gets the TCP response prefix string.
        /// </summary>
        /// <param name="variableArray">The target variable array.</param>
        /// <param name="hexDataBuffer">The target hex data buffer.</param>
        /// <param name="drvAddrType">The target drv address type.</param>
        /// <returns>Response prefix string.</returns>
        public string GetResponseTcpString(DriverVar[] variableArray, string hexDataBuffer, ADDRESS_MAPPING_MODE drvAddrType)
        {
            string hexData = ParseBufferColor(variableArray, hexDataBuffer, drvAddrType);

            if (string.IsNullOrEmpty(hexData))
            {
                return string.Empty;
            }

            int funcCode = _modbusRequest.GetModbusFunction();

            const string fixStart = "[TI][TI][00][00]";
            string slaveId = DivideHex(GetFormatedDecHex(_modbusRequest.SlaveAddress, 2), "color1");
            string funcDsp = DivideHex(GetFormatedDecHex(funcCode, 2), "color1");
            string dataLenth = DivideHex(GetFormatedDecHex(_modbusRequest.RegistersNumber * 2, 2), "color1");
            // TCP length field: the data bytes plus three for unit id, function code and byte
            // count; 3 registers give 6 + 3 = 9, written "0009".
            string sizeInd = DivideHex(GetFormatedDecHex((_modbusRequest.RegistersNumber * 2) + 3, 4), "nocolor");

            return fixStart + sizeInd + slaveId + funcDsp + dataLenth + hexData;
        }

        /// <summary>
        /// Parse the response hex data buffer into an valuedList and appends required
        /// hex string color tags.
        /// </summary>
        /// <param name="variableArray">The target variable array.</param>
        /// <param name="hexDataBuffer">The target hex data buffer.</param>
        /// <param name="drvAddrType">The target range type.</param>
        /// <returns>Response hex string.</returns>
        private string ParseBufferColor(DriverVar[] variableArray, string hexDataBuffer, ADDRESS_MAPPING_MODE drvAddrType)
        {
            // Variable offsets are measured from the request's start address, which is taken as
            // the address of the buffer's first character.
            int frameStartAddr = _modbusRequest.StartAddress;

            // A blank buffer or a null variable array yields an empty string, which both response
            // methods turn into an empty response.
            if (string.IsNullOrWhiteSpace(hexDataBuffer))
            {
                return string.Empty;
            }

            if (variableArray == null)
            {
                return string.Empty;
            }

            var valuedList = GetValuedListFromBuffer(variableArray, hexDataBuffer, frameStartAddr, drvAddrType);

            if (valuedList == null)
            {
                return string.Empty;
            }

            List<string> outputList = new List<string>();

            // Counts only variable slices, so colors alternate color2, color3, color2 across
            // variables even when neutral gaps fall between them.
            int i = 0;

            foreach (var hex in valuedList)
            {
                var hexval = hex.Item1;
                if (hex.Item2)
                {
                    if ((i % 2) == 0)
                    {
                        outputList.Add(DivideHex(hexval, "color2"));
                    }
                    else
                    {
                        outputList.Add(DivideHex(hexval, "color3"));
                    }

                    i++;
                }
                else
                {
                    outputList.Add(DivideHex(hexval, "nocolor"));
                }
            }

            return string.Join("", outputList);
        }

        /// <summary>
        /// Builds an ValuedList containing the value to be colored in the hex buffer.
        /// This is done based on the given variable list.
        /// </summary>
        /// <param name="variableArray">The target variable array.</param>
        /// <param name="hexDataBuffer">The target hex data buffer.</param>
        /// <param name="frameStartAddr">The target frame start address.</param>
        /// <param name="drvAddrType">The target drv address type.</param>
        private List<Tuple<string, bool>> GetValuedListFromBuffer(DriverVar[] variableArray, string hexDataBuffer, int frameStartAddr, ADDRESS_MAPPING_MODE drvAddrType)
        {
            List<Tuple<string, bool>> valuedList = new List<Tuple<string, bool>>();

            if (string.IsNullOrWhiteSpace(hexDataBuffer))
            {
                return valuedList;
            }

            if (variableArray == null)
            {
                return valuedList;
            }

            // Sorting by address lets each variable's gap be measured from the end of the one
            // before it.
            var orderedVariableArray = variableArray.OrderBy(v => v.Address).ToList();

            for (int index = 0; index < orderedVariableArray.Count; index++)
            {
                var driverVar = orderedVariableArray[index];
                DriverVar prevDriverVar = null;
                int prevEndIndex = 0;

                if (index > 0)
                {
                    prevDriverVar = orderedVariableArray[index - 1];
                    // End of the previous variable in hex characters, computed from its address
                    // even if that variable was skipped below.
                    prevEndIndex = (((prevDriverVar.Address - frameStartAddr) * (int)drvAddrType) * 2) + prevDriverVar.GetLengthInHex();
                }

                // Offset in hex characters is the address difference, times the mapping mode's
                // numeric value, times two. With start address 0 and mode value 2, a variable at
                // address 1 of length 4 spans characters 4 to 8 of "0001000200030004", giving
                // "0002".
                int startIndex = ((driverVar.Address - frameStartAddr) * (int)drvAddrType) * 2;
                int endIndex = startIndex + driverVar.GetLengthInHex();

                // Only the start offset and the bare length are checked here; a slice that starts
                // inside but runs past the end, or a negative start, makes Substring throw.
                if (startIndex < hexDataBuffer.Length && driverVar.GetLengthInHex() <= hexDataBuffer.Length)
                {
                    // On ArgumentOutOfRangeException the rest of this variable's entries are
                    // skipped, any leading or gap entry already added for it stays, and the loop
                    // moves on.
                    try
                    {
                        // Text before the first variable becomes a neutral entry; in the example
                        // this is "0001", since the first variable starts at offset 4.
                        if (index == 0 && startIndex != 0)
                        {
                            string txtNeutral = hexDataBuffer.Substring(0, startIndex);
                            valuedList.Add(new Tuple<string, bool>(txtNeutral, false));
                        }

                        // The gap from the previous end to this start becomes neutral; a second
                        // variable at address 3 leaves "0003" as the gap. With overlapping
                        // variables prevEndIndex is not below startIndex, so no gap is added.
                        if (prevDriverVar != null && prevEndIndex < startIndex)
                        {
                            string htxtSpace = hexDataBuffer.Substring(prevEndIndex, startIndex - prevEndIndex);
                            valuedList.Add(new Tuple<string, bool>(htxtSpace, false));
                        }

                        string hexVal = hexDataBuffer.Substring(startIndex, driverVar.GetLengthInHex());
                        valuedList.Add(new Tuple<string, bool>(hexVal, true));

                        // After the last variable, any remaining text becomes a trailing neutral
                        // entry; none is added when it ends exactly at the buffer end, as in the
                        // 16-character example.
                        if ((index + 1) == orderedVariableArray.Count && endIndex < hexDataBuffer.Length)
                        {
                            string txtNeutral = hexDataBuffer.Substring(endIndex);
                            valuedList.Add(new Tuple<string, bool>(txtNeutral, false));
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }

            return valuedList;
        }

        /// <summary>
        /// Divide hex into two digits color tagged.
        /// </summary>
        /// <param name="hex">The target hex data buffer.</param>
        /// <param name="Tag">The target color tag.</param>
        /// <returns>Divided hex string.</returns>
        private string DivideHex(string hex, string Tag)
        {
            // Splits hex into two-character pairs, uppercases each and wraps it as
            // "<Tag>[XX]</Tag>"; "0a" with color1 gives "<color1>[0A]</color1>". Null, empty or
            // one-character input gives an empty string.
            string dividedHex = "";

            if (!string.IsNullOrEmpty(hex))
            {
                if (hex.Length >= 2)
                {
                    for (int index = 0; index < hex.Length; index = index + 2)
                    {
                        // A final unpaired character is dropped, so "12C" yields only [12].
                        if ((index + 1) < hex.Length)
                        {
                            dividedHex += "<" + Tag + ">[" + hex.Substring(index, 2).ToUpper() + "]</" + Tag + ">";
                        }
                    }
                }
            }

            return dividedHex;
        }
    }
}
