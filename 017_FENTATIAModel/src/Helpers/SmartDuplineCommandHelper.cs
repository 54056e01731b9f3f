/*
 * Builds Smart Dupline command frames as int arrays for reading and writing a module's RAM table,
 * EEPROM table, echo mask, echo image, color table and diagnostic data, and checks the replies to
 * sent commands. Write helpers cut a byte buffer into chunks with SplitToSublists and turn each
 * chunk into one frame at a running address, while the fixed helpers emit frames at preset
 * addresses. On the reply side, IsSmartDuplineAnswerValid judges each request/reply pair by
 * length, all-zero content, and either a CRC from CalculateCrcSmartDupline or byte equality.
 * GetCommandsInError and GetValidResponse use it to split a feedback token's items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Extensions;
using FENTATIA.Remote.SmartCommands;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;

namespace FENTATIA.Model.Helpers
{
    public static class SmartDuplineCommandHelper
    {
        /// <summary>
        /// Writes the buffer two bytes per W1 frame, starting at address 0 and advancing by the
        /// bytes written. Example: five bytes give frames at addresses 0, 2 and 4, and the last
        /// frame carries the fifth byte plus a zero pad. A 256-byte buffer yields 128 frames.
        /// </summary>
        public static List<int[]> GenerateTable1RamWriteRequest(byte moduleAddress, byte[] buffer)
        {
            List<int[]> result = new List<int[]>();
            List<List<byte>> splittedBuffer = SplitToSublists(buffer.ToList(), 2);

            int curAddress = 0;
            foreach (List<byte> chunk in splittedBuffer)
            {
                if (chunk.Count == 2)
                {
                    // Convert.ToByte throws OverflowException once curAddress passes 255, so the
                    // 256 guard below ends the loop before that address is reached.
                    SmartDuplineCommand command = SmartDuplineCommandFactory.GetW1Command(moduleAddress, Convert.ToByte(curAddress), chunk[0], chunk[1]);
                    // The address advances only when a frame was built, so a null command leaves
                    // the next chunk at the same address.
                    if (command != null)
                    {
                        result.Add(command.GetRawData());
                        curAddress += chunk.Count;
                    }
                }
                else if (chunk.Count == 1)
                {
                    // Only the final chunk of an odd-length buffer lands here, and its second data
                    // byte is padded with 0.
                    SmartDuplineCommand command = SmartDuplineCommandFactory.GetW1Command(moduleAddress, Convert.ToByte(curAddress), chunk[0], 0);
                    if (command != null)
                    {
                        result.Add(command.GetRawData());
                        curAddress += chunk.Count;
                    }
                }

                // Stops once the address reaches 256. Frames built so far are returned, and any
                // remaining chunks are dropped without notice.
                if (curAddress >= 256)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Chunks are three bytes up to offset 31 and two bytes above it. Three-byte chunks go out
        /// as W8, two-byte chunks as W16, and a lone tail byte as W12. Chunks starting at address
        /// 0, 1 or 2 are passed over and only advance the address. Example: offset 0 with six bytes
        /// skips bytes 0 to 2 and sends one W8 at address 3, while offset 32 with four bytes sends
        /// W16 frames at 32 and 34.
        /// </summary>
        public static List<int[]> GenerateEepromTableWriteRequest(byte moduleAddress, IList<byte> buffer, int offset = 0)
        {
            List<int[]> result = new List<int[]>();

            List<List<byte>> splittedBuffer = SplitToSublists(buffer, offset > 31 ? 2 : 3);

            int curAddress = offset;
            foreach (List<byte> chunk in splittedBuffer)
            {
                if (curAddress > 2)
                {
                    if (chunk.Count == 3)
                    {
                        SmartDuplineCommand command = SmartDuplineCommandFactory.GetW8Command(moduleAddress, Convert.ToByte(curAddress), chunk[0], chunk[1], chunk[2]);
                        if (command != null)
                        {
                            result.Add(command.GetRawData());
                            curAddress += chunk.Count;
                        }
                    }
                    else if (chunk.Count == 2)
                    {
                        // W16 and W12 take the data bytes before the address, the reverse of the
                        // W8 argument order.
                        SmartDuplineCommand command = SmartDuplineCommandFactory.GetW16Command(moduleAddress, chunk[0], chunk[1], Convert.ToByte(curAddress));
                        if (command != null)
                        {
                            result.Add(command.GetRawData());
                            curAddress += chunk.Count;
                        }
                    }
                    else if (chunk.Count == 1)
                    {
                        SmartDuplineCommand command = SmartDuplineCommandFactory.GetW12Command(moduleAddress, chunk[0], Convert.ToByte(curAddress));
                        if (command != null)
                        {
                            result.Add(command.GetRawData());
                            curAddress += chunk.Count;
                        }
                    }

                    // Stops only once the address passes 256, returning the frames built so far.
                    if (curAddress > 256)
                    {
                        return result;
                    }
                }
                else
                {
                    // A skipped chunk still moves the address by its length, so the next chunk is
                    // written at its true position in the buffer.
                    curAddress += chunk.Count;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a single R2 frame, or an empty list if the factory gives null.
        /// </summary>
        public static List<int[]> GenerateTable1RamReadRequest(byte moduleAddress, byte offset)
        {
            List<int[]> result = new List<int[]>();
            SmartDuplineCommand command = SmartDuplineCommandFactory.GetR2Command(moduleAddress, offset);
            if (command != null)
            {
                result.Add(command.GetRawData());
            }

            return result;
        }

        /// <summary>
        /// Returns one R1 frame for address 0.
        /// </summary>
        public static List<int[]> GetModuleAusiliaryInfo(byte moduleAddress)
        {
            List<int[]> requestList = new List<int[]>();

            int[] commandRequest1 = SmartDuplineCommandFactory.GetR1Command(moduleAddress, 0).GetRawData();
            requestList.Add(commandRequest1);

            return requestList;
        }

        /// <summary>
        /// Both token overloads pass the token's CommandItems to the list overloads further down.
        /// </summary>
        internal static List<byte[]> GetCommandsInError(SendSmartDuplineCommandsFeedbackToken sendSmartDuplineCommandsFeedbackToken)
        {
            return GetCommandsInError(sendSmartDuplineCommandsFeedbackToken.CommandItems);
        }

        internal static List<CommandItem> GetValidResponse(SendSmartDuplineCommandsFeedbackToken sendSmartDuplineCommandsFeedbackToken)
        {
            return GetValidResponse(sendSmartDuplineCommandsFeedbackToken.CommandItems);
        }

        /// <summary>
        /// Four R3 reads at addresses 32, 36, 40 and 44, stepping by 4.
        /// </summary>
        internal static List<int[]> GenerateEchoMaskCommandByte(byte moduleAddress)
        {
            return new List<int[]>
            {
                SmartDuplineCommandFactory.GetR3Command(moduleAddress, 32).GetRawData(),
                SmartDuplineCommandFactory.GetR3Command(moduleAddress, 36).GetRawData(),
                SmartDuplineCommandFactory.GetR3Command(moduleAddress, 40).GetRawData(),
                SmartDuplineCommandFactory.GetR3Command(moduleAddress, 44).GetRawData()
            };
        }

        /// <summary>
        /// Five R1 reads at the fixed addresses 14, 15, 19, 23 and 27, in that order.
        /// </summary>
        internal static List<int[]> GenerateEchoArrayCommandByte(byte moduleAddress)
        {
            return new List<int[]>
            {
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 14).GetRawData(),
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 15).GetRawData(),
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 19).GetRawData(),
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 23).GetRawData(),
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 27).GetRawData()
            };
        }

        internal static List<int[]> GenerateEchoImageCommandByte(byte moduleAddress)
        {
            List<int[]> result = new List<int[]>();

            // Runs from 0 to 124 in steps of 4, giving 32 echo-image frames in total.
            for (int i = 0; i <= 127; i += 4)
            {
                byte value = Convert.ToByte(i);
                result.Add(SmartDuplineCommandFactory.GetR1EchoImageCommand(moduleAddress, value).GetRawData());
            }

            return result;
        }

        /// <summary>
        /// Groups bytes by index divided by arrayLenght, so order is kept and only the last sublist
        /// may be shorter. Example: five bytes with length 2 give [b0,b1], [b2,b3], [b4]. An empty
        /// source gives an empty list. arrayLenght must be positive, since zero divides by zero
        /// when the list is built.
        /// </summary>
        public static List<List<byte>> SplitToSublists(IList<byte> source, int arrayLenght = 3)
        {
            return source
                .Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / arrayLenght)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
        }

        /// <summary>
        /// Bitwise CRC-8 starting from 0xFF: each byte is XORed in, then for eight rounds the value
        /// shifts right, XORing in 0xA1 whenever the bit shifted out was 1. Null or empty input
        /// returns the start value 0xFF. Example: the single byte 0x00 gives 0xFF, then 0xDE, 0x6F,
        /// 0x96, 0x4B, 0x84, 0x42, 0x21 and finally 0xB1.
        /// </summary>
        public static byte CalculateCrcSmartDupline(IEnumerable<byte> buffer)
        {
            byte crc = 0xFF;
            if (buffer == null || !buffer.Any())
            {
                return crc;
            }

            foreach (byte data in buffer)
            {
                crc ^= (byte)(data & 0xFF);
                for (int i = 0; i <= 7; i++)
                {
                    if ((crc & 1) == 0)
                    {
                        crc >>= 1;
                    }
                    else
                    {
                        crc >>= 1;
                        crc ^= 0xA1;
                    }
                }
            }

            return crc;
        }

        /// <summary>
        /// Requests must be five bytes. A request whose first byte is 252 or 253 accepts an empty
        /// reply; otherwise the reply must be five bytes and not all zeros. After that, first bytes
        /// up to 251 or equal to 255 need the CRC of reply bytes 0 to 3 to match byte 4, and first
        /// bytes 252 to 254 need all five reply bytes equal. Example: a request starting with 254
        /// and an empty reply fails the length check.
        /// </summary>
        public static bool IsSmartDuplineAnswerValid(byte[] request, byte[] response)
        {
            if (request.Length != 5)
            {
                return false;
            }

            // This is the only path where an empty reply counts as valid. A five-byte reply to
            // these requests still falls through to the checks below.
            if (request[0] == 252 || request[0] == 253) // io
            {
                if (response.Length == 0)
                {
                    return true;
                }
            }

            if (response.Length != 5)
            {
                return false;
            }

            // An all-zero reply is rejected before either content check runs.
            if (response[0] == 0 && response[1] == 0 && response[2] == 0 && response[3] == 0 && response[4] == 0)
            {
                return false;
            }

            if (request[0] <= 251 || request[0] == 255) // generic
            {
                if (CalculateCrcSmartDupline(new[] { response[0], response[1], response[2], response[3] }) != response[4])
                {
                    return false;
                }
            }
            else if (request[0] == 252 || request[0] == 253 || request[0] == 254) // broadscast
            {
                if (!new[] { response[0], response[1], response[2], response[3], response[4] }.All(x => x == response[0]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Collects the request bytes of every item whose reply fails validation. Null or empty
        /// input gives an empty list.
        /// </summary>
        internal static List<byte[]> GetCommandsInError(List<CommandItem> commands)
        {
            if (commands == null || !commands.Any())
            {
                return new List<byte[]>();
            }

            List<byte[]> commandsInError = new List<byte[]>();
            foreach (CommandItem command in commands)
            {
                if (!IsSmartDuplineAnswerValid(command.Request, command.Reply))
                {
                    commandsInError.Add(command.Request);
                }
            }

            return commandsInError;
        }

        /// <summary>
        /// Mirrors GetCommandsInError but keeps whole items that pass, so each kept item still
        /// carries both its Request and its Reply.
        /// </summary>
        internal static List<CommandItem> GetValidResponse(List<CommandItem> commands)
        {
            if (commands == null || !commands.Any())
            {
                return new List<CommandItem>();
            }

            List<CommandItem> commandsSuccess = new List<CommandItem>();
            foreach (CommandItem command in commands)
            {
                if (IsSmartDuplineAnswerValid(command.Request, command.Reply))
                {
                    commandsSuccess.Add(command);
                }
            }

            return commandsSuccess;
        }

        /// <summary>
        /// Passes moduleAddress to the S5cp2 factory twice, together with the command byte.
        /// </summary>
        internal static List<int[]> GenerateBroadcastCommandByte(byte moduleAddress, byte commandByte)
        {
            return new List<int[]>()
            {
                SmartDuplineCommandFactory.GetS5cp2Command(moduleAddress, moduleAddress, commandByte).GetRawData()
            };
        }

        /// <summary>
        /// Same shape as GenerateBroadcastCommandByte, built with S5cp4 and the distance value.
        /// </summary>
        internal static List<int[]> GenerateBroadcastVacantDistanceByte(byte moduleAddress, byte vacantDistance)
        {
            return new List<int[]>()
            {
                SmartDuplineCommandFactory.GetS5cp4Command(moduleAddress, moduleAddress, vacantDistance).GetRawData()
            };
        }

        /// <summary>
        /// Clears only address 32 with a W13 of two zero bytes. GenerateResetAllEchoMaskCommand
        /// clears all seven even addresses from 32 to 44.
        /// </summary>
        internal static List<int[]> GenerateResetEchoMaskCommand(byte moduleAddress)
        {
            return new List<int[]>()
            {
                SmartDuplineCommandFactory.GetW13Command(moduleAddress, 0, 0, 32).GetRawData(),
            };
        }

        internal static List<int[]> GenerateResetAllEchoMaskCommand(byte moduleAddress)
        {
            return new List<int[]>()
            {
                SmartDuplineCommandFactory.GetW13Command(moduleAddress, 0, 0, 32).GetRawData(),
                SmartDuplineCommandFactory.GetW13Command(moduleAddress, 0, 0, 34).GetRawData(),
                SmartDuplineCommandFactory.GetW13Command(moduleAddress, 0, 0, 36).GetRawData(),
                SmartDuplineCommandFactory.GetW13Command(moduleAddress, 0, 0, 38).GetRawData(),
                SmartDuplineCommandFactory.GetW13Command(moduleAddress, 0, 0, 40).GetRawData(),
                SmartDuplineCommandFactory.GetW13Command(moduleAddress, 0, 0, 42).GetRawData(),
                SmartDuplineCommandFactory.GetW13Command(moduleAddress, 0, 0, 44).GetRawData(),
            };
        }

        /// <summary>
        /// Two R1 reads, at 8 and then at 4, in that order.
        /// </summary>
        internal static IEnumerable<int[]> GenerateModuleDiagnosticByte(byte moduleAddress)
        {
            return new List<int[]>()
            {
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 8).GetRawData(),
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 4).GetRawData(),
            };
        }

        /// <summary>
        /// A single R1 read at 14, the same address as the first read in
        /// GenerateEchoArrayCommandByte.
        /// </summary>
        internal static IEnumerable<int[]> GenerateModuleCarparkStatusByte(byte moduleAddress)
        {
            return new List<int[]>()
            {
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 14).GetRawData() ,
            };
        }

        /// <summary>
        /// Writes seven byte pairs with W16 at the even addresses 32 to 44, the same addresses
        /// GenerateResetAllEchoMaskCommand zeroes, then writes height alone with W12 at 46.
        /// </summary>
        internal static List<int[]> GenerateSetEchoMaskCommandByte(byte moduleAddress, byte a0, byte a1, byte b0, byte b1, byte c0, byte c1, byte d0, byte d1, byte e0, byte e1, byte f0, byte f1, byte g0, byte g1, byte height)
        {
            return new List<int[]>
            {
                SmartDuplineCommandFactory.GetW16Command(moduleAddress, a0, a1, 32).GetRawData(),
                SmartDuplineCommandFactory.GetW16Command(moduleAddress, b0, b1, 34).GetRawData(),
                SmartDuplineCommandFactory.GetW16Command(moduleAddress, c0, c1, 36).GetRawData(),
                SmartDuplineCommandFactory.GetW16Command(moduleAddress, d0, d1, 38).GetRawData(),
                SmartDuplineCommandFactory.GetW16Command(moduleAddress, e0, e1, 40).GetRawData(),
                SmartDuplineCommandFactory.GetW16Command(moduleAddress, f0, f1, 42).GetRawData(),
                SmartDuplineCommandFactory.GetW16Command(moduleAddress, g0, g1, 44).GetRawData(),
                SmartDuplineCommandFactory.GetW12Command(moduleAddress, height, 46).GetRawData()
            };
        }

        /// <summary>
        /// Needs exactly 15 bytes, otherwise it returns an empty list. Bytes go out in pairs
        /// through S5cp24 to S5cp30 and the fifteenth alone through S5cp31, all with address 255.
        /// </summary>
        internal static List<int[]> GenerateEeprom2BTableColorWriteRequest(List<byte> colorsContent)
        {
            List<int[]> result = new List<int[]>();

            if (colorsContent.Count == 15)
            {
                result.Add(SmartDuplineCommandFactory.GetS5cp24Command(255, colorsContent[0], colorsContent[1]).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS5cp25Command(255, colorsContent[2], colorsContent[3]).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS5cp26Command(255, colorsContent[4], colorsContent[5]).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS5cp27Command(255, colorsContent[6], colorsContent[7]).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS5cp28Command(255, colorsContent[8], colorsContent[9]).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS5cp29Command(255, colorsContent[10], colorsContent[11]).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS5cp30Command(255, colorsContent[12], colorsContent[13]).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS5cp31Command(255, colorsContent[14]).GetRawData());
            }

            return result;
        }

        /// <summary>
        /// Needs exactly 15 bytes, otherwise it returns an empty list. It writes them three at a
        /// time with W8 at addresses 16, 19, 22, 25 and 28, covering 16 to 30.
        /// </summary>
        internal static List<int[]> GenerateUnicastTableColorDefaultWriteRequest(byte moduleAddress, List<byte> colorsContent)
        {
            List<int[]> ret = new List<int[]>();
            if (colorsContent.Count == 15)
            {
                ret.Add(SmartDuplineCommandFactory.GetW8Command(moduleAddress, 16, colorsContent[0], colorsContent[1], colorsContent[2]).GetRawData());
                ret.Add(SmartDuplineCommandFactory.GetW8Command(moduleAddress, 19, colorsContent[3], colorsContent[4], colorsContent[5]).GetRawData());
                ret.Add(SmartDuplineCommandFactory.GetW8Command(moduleAddress, 22, colorsContent[6], colorsContent[7], colorsContent[8]).GetRawData());
                ret.Add(SmartDuplineCommandFactory.GetW8Command(moduleAddress, 25, colorsContent[9], colorsContent[10], colorsContent[11]).GetRawData());
                ret.Add(SmartDuplineCommandFactory.GetW8Command(moduleAddress, 28, colorsContent[12], colorsContent[13], colorsContent[14]).GetRawData());
            }

            return ret;
        }

        /// <summary>
        /// Zeroes the same five three-byte slots that GenerateUnicastTableColorDefaultWriteRequest
        /// writes.
        /// </summary>
        internal static List<int[]> GenerateUnicastTableColorAllOffWriteRequest(byte moduleAddress)
        {
            return new List<int[]>
            {
                SmartDuplineCommandFactory.GetW8Command(moduleAddress, 16, 0x00, 0x00, 0x00).GetRawData(),
                SmartDuplineCommandFactory.GetW8Command(moduleAddress, 19, 0x00, 0x00, 0x00).GetRawData(),
                SmartDuplineCommandFactory.GetW8Command(moduleAddress, 22, 0x00, 0x00, 0x00).GetRawData(),
                SmartDuplineCommandFactory.GetW8Command(moduleAddress, 25, 0x00, 0x00, 0x00).GetRawData(),
                SmartDuplineCommandFactory.GetW8Command(moduleAddress, 28, 0x00, 0x00, 0x00).GetRawData(),
            };
        }

        /// <summary>
        /// Emits S7a frames in bands of 40 based on maxModuleValue, at most seven frames. Example:
        /// 100 is under 120, so the frames use 1, 41 and 81. Any value under 40, negatives
        /// included, gives a single frame with 1, and 240 or above gives all seven.
        /// </summary>
        internal static IEnumerable<int[]> GenerateModuleModulesDiagnosticStatus(int maxModuleValue)
        {
            List<int[]> result = new List<int[]>();

            if (maxModuleValue < 40)
            {
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(1).GetRawData());
            }
            else if (maxModuleValue < 80)
            {
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(1).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(40).GetRawData());
            }
            else if (maxModuleValue < 120)
            {
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(1).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(41).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(81).GetRawData());
            }
            else if (maxModuleValue < 160)
            {
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(1).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(41).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(81).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(121).GetRawData());
            }
            else if (maxModuleValue < 200)
            {
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(1).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(41).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(81).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(121).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(161).GetRawData());
            }
            else if (maxModuleValue < 240)
            {
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(1).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(41).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(81).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(121).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(161).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(201).GetRawData());
            }
            else
            {
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(1).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(41).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(81).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(121).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(161).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(201).GetRawData());
                result.Add(SmartDuplineCommandFactory.GetS7aCommand(241).GetRawData());
            }

            return result;
        }

        /// <summary>
        /// Two R1 reads, at 32 and then at 36.
        /// </summary>
        internal static IEnumerable<int[]> GetLaneSensorAboveModeInfo(byte moduleAddress)
        {
            return new List<int[]>()
            {
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 32).GetRawData(),
                SmartDuplineCommandFactory.GetR1Command(moduleAddress, 36).GetRawData()
            };
        }
    }
}
