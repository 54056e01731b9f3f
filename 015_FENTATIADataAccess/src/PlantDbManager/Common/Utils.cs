/*
 * Converts configuration strings into enum values and computes Unix-epoch seconds from a local
 * date and time. ConvertToEnum parses any enum name without regard to case and only traces
 * failures, while the serial helpers map fixed string codes to parity, baud rate and port enums,
 * each with a fallback for unknown input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using FENTATIA.Extensions;

namespace FENTATIA.DataAccess.PlantDbManager.Common
{
    public static class Utils
    {
        /// <summary>
        /// Created once in the static constructor and shared by every call, so failed parses in
        /// ConvertToEnum can be traced without building a logger each time.
        /// </summary>
        private static readonly Logger _logger;

        static Utils()
        {
            _logger = LogManager.GetCurrentClassLogger();
        }

        public static T ConvertToEnum<T>(string text)
        {
            // Starting from default(T) means a null, empty or unknown name returns the zero-valued
            // member of the enum instead of throwing; the exception is only passed to AddTrace
            // with the tag "Utils".
            var outValue = default(T);
            try
            {
                // ignoreCase is true, so "parity_none" matches Parity_None; Enum.Parse also
                // accepts numeric text and comma-separated flag names.
                outValue = (T)Enum.Parse(typeof(T), text, true);
            }
            catch (Exception e)
            {
                _logger.AddTrace(e.ToString(), new[] { "Utils" });
            }

            return outValue;
        }


        public static IEnumerable<T> GetValues<T>()
        {
            // Yields every declared member of T in value order; if T is not an enum,
            // Enum.GetValues throws ArgumentException.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        public static ParityBitEnum GetSerialParity(string parityStr)
        {
            // Matching is exact and case-sensitive: "n", null and any other text fall to
            // Parity_None, the same result as "N".
            switch (parityStr)
            {
                case "N":
                    return ParityBitEnum.Parity_None;
                case "E":
                    return ParityBitEnum.Parity_Even;
                case "O":
                    return ParityBitEnum.Parity_Odd;
                case "M":
                    return ParityBitEnum.Parity_Mark;
                case "S":
                    return ParityBitEnum.Parity_Space;
                default:
                    return ParityBitEnum.Parity_None;
            }
        }

        public static BaudRateEnum GetBaudRate(string baudRate)
        {
            // Keys are plain decimal text, so "9600.0" or an unlisted rate such as "14400" falls
            // back to BaudRate_9600.
            switch (baudRate)
            {
                case "110":
                    return BaudRateEnum.BaudRate_110;
                case "150":
                    return BaudRateEnum.BaudRate_150;
                case "300":
                    return BaudRateEnum.BaudRate_300;
                case "600":
                    return BaudRateEnum.BaudRate_600;
                case "1200":
                    return BaudRateEnum.BaudRate_1200;
                case "2400":
                    return BaudRateEnum.BaudRate_2400;
                case "4800":
                    return BaudRateEnum.BaudRate_4800;
                case "9600":
                    return BaudRateEnum.BaudRate_9600;
                case "19200":
                    return BaudRateEnum.BaudRate_19200;
                case "38400":
                    return BaudRateEnum.BaudRate_38400;
                case "57600":
                    return BaudRateEnum.BaudRate_57600;
                case "115200":
                    return BaudRateEnum.BaudRate_115200;
                case "256000":
                    return BaudRateEnum.BaudRate_256000;
                default:
                    return BaudRateEnum.BaudRate_9600;
            }
        }

        public static ComPortEnum GetComPortId(string comPort)
        {
            // "TCPIP" maps to Com3, and "Undefined", null and any unknown text all map to
            // LocalBus.
            switch (comPort)
            {
                case "Undefined":
                    return ComPortEnum.LocalBus;
                case "COM_1":
                    return ComPortEnum.Com1;
                case "COM_2":
                    return ComPortEnum.Com2;
                case "TCPIP":
                    return ComPortEnum.Com3;
                default:
                    return ComPortEnum.LocalBus;
            }
        }
        /// <summary>
        /// Takes only the calendar day of date, ignoring its time and Kind, and treats the given
        /// hours and minutes as local time. It converts that to UTC and returns whole seconds since
        /// 1970-01-01 UTC. For example, on a UTC+1 machine, 1 Jan 1970 with hours 1 and minutes 0
        /// returns 0. Hours outside 0-23 or minutes outside 0-59 make the DateTime constructor
        /// throw.
        /// </summary>
        public static long GetEpoch(DateTime date, int hours, int minutes)
        {
            var utcBase = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            var utcInputDate = new DateTime(date.Year, date.Month, date.Day, hours, minutes, 0, DateTimeKind.Local);

            return Convert.ToInt64((utcInputDate.ToUniversalTime() - utcBase).TotalSeconds);
        }
    }
}
