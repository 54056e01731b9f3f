/*
 * Holds the enums behind the settings values, plus helpers that turn stored integer indexes into
 * option lists or into concrete values and strings. Each list method builds a new Dictionary keyed
 * by the integer that gets stored in the settings. Where an enum exists, the keys equal its
 * numeric values. The texts are either fixed strings or localization keys. Each lookup method
 * casts an int to its enum and switches on it, returning a fixed fallback for any value without a
 * matching case, so no input throws.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Settings
{
    public static class DataEnum
    {
        #region Enums

        /// <summary>
        /// Members have no explicit values, so they are numbered 0 to 4 by position: B04_57600 is 3
        /// and B05_115200 is 4, whatever the digits in their names say.
        /// </summary>
        public enum    BaudRateEnum
        {
            B00_9600,
            B01_19200 ,
            B02_38400,
            B04_57600,
            B05_115200,

        }

        public enum CpyServerEnum
        {
            S00_Disable,
            S01_Internal,
            S02_External,
        }

        /// <summary>
        /// Members are numbered by position from Global = 0 to Tool = 13; inserting or reordering a
        /// member changes the number of every member after it.
        /// </summary>
        public enum DataType
        {
            Global,
            Ide,
            App,
            Free1,
            Bacnet,
            Modbus,
            Modem,
            Mail,
            Sentilo,
            Info,
            Free2,
            Cntrl,
            Recovery,
            Tool
        }

        /// <summary>
        /// Each member is a single bit, so values combine with |; P02 is bit 0 (0x01) up to P10 at
        /// bit 8 (0x100), and None means no bit is set.
        /// </summary>
        [Flags]
        public enum PrjEnBit
        {
            None                = 0,
            P02                 = 0x01,
            P03                 = 0x02,
            P04                 = 0x04, 
            P05                 = 0x08,
            P06                 = 0x10,
            P07                 = 0x20,
            P08                 = 0x40,
            P09                 = 0x80,
            P10                 = 0x100,
        }

        public enum ModemModeEnum
        {
            A00_Disable = 0,
            A01_Enable,
            A02_Backup
        }

        /// <summary>
        /// No member has the value 1; M03_UsbRouter follows M02_UsbModem and so equals 3.
        /// </summary>
        public enum ModemTypeEnum
        {
            M00_Disable = 0,
            M02_UsbModem = 2,
            M03_UsbRouter
        }

        public enum ParityEnum
        {
            P00_None,
            P01_Even,
            P02_Odd,
        }

        public enum RtuPortEnum
        {
            P00_Disable = 0,
            P01_ComA,
            P02_ComB,
        }

        public enum StopBitEnum
        {
            S00_1,
            S01_2,
        }


        #endregion Enums

        #region Methods 

        /// <summary>
        /// Keys 0, 2 and 3 mirror ModemTypeEnum's values, so a selected key can be stored and later
        /// passed to GetModemTypeString.
        /// </summary>
        public static IDictionary<int, string> GetModemTypeList()
        {
            var key = new Dictionary<int, string>();

            key.Add( 0, FENTATIA.Localization.Keys.Settings.Modem.TypeList.Disable ); 
            key.Add( 2, FENTATIA.Localization.Keys.Settings.Modem.TypeList.UsbModem );
            key.Add( 3, FENTATIA.Localization.Keys.Settings.Modem.TypeList.UsbRouter );

            return key; 
        }

        /// <summary>
        /// An index without a case, such as 1 or 99, keeps the initial "Disable"; 2 returns
        /// "UsbModem".
        /// </summary>
        public static string GetModemTypeString( int typeIndex )
        {
            var modem = (ModemTypeEnum)typeIndex;

            var key = "Disable";
            switch (modem)
            {
                case ModemTypeEnum.M00_Disable     :   key = "Disable"; break;
                case ModemTypeEnum.M02_UsbModem    :   key = "UsbModem"; break;
                case ModemTypeEnum.M03_UsbRouter   :   key = "UsbRouter"; break;
            }
            return key;
        }


        public static IDictionary<int, string> GetModemModeList()
        {
            var key = new Dictionary<int, string>();

            key.Add( 0, FENTATIA.Localization.Keys.Settings.Modem.ModeList.Disable ); 
            key.Add( 1, FENTATIA.Localization.Keys.Settings.Modem.ModeList.Enable );
            key.Add( 2, FENTATIA.Localization.Keys.Settings.Modem.ModeList.Backup );

            return key; 
        }

        /// <summary>
        /// Returns fixed names rather than localization keys; 1 gives "AlwaysActive", and an
        /// unmatched value such as 5 falls back to "Eth0Check", the same result as 0.
        /// </summary>
        public static string GetModemModeString( int modeIndex )
        {
            var mode = (ModemModeEnum)modeIndex;

            var key = "Eth0Check";
            switch (mode)
            {
                case ModemModeEnum.A00_Disable     :   key = "Eth0Check"; break;
                case ModemModeEnum.A01_Enable      :   key = "AlwaysActive"; break;
                case ModemModeEnum.A02_Backup      :   key = "Eth0Backup"; break;
            }
            return key;
        }

        /// <summary>
        /// Builds 25 entries: key 0 is "Disable", and keys 1 to 24 read "1 hour" through "24 hour",
        /// each key being the hour count.
        /// </summary>
        public static IDictionary<int, string> GetModemresetPeriodList()
        {
            IDictionary<int, string> key = new Dictionary<int, string>();

            key.Add( 0, "Disable" );

            for ( int i = 1; i <= 24; i++ )
            {
                key.Add( i, $"{i} hour" );
            }

            return key;
        }

          /// <summary>
          /// Keys follow RtuPortEnum: 0 disables the port, and 1 and 2 are the two COM ports.
          /// </summary>
          public static IDictionary<int, string> GetRtuPortList()
        {
            var key = new Dictionary<int, string>();

            key.Add( 0, "Disable" );  
            key.Add( 1, "COM1" );
            key.Add( 2, "COM2" );

            return key; 
        }

        /// <summary>
        /// Keys 0 to 4 line up with BaudRateEnum's positional values, so passing a key to
        /// GetBaudRateNumber yields the rate shown here.
        /// </summary>
        public static IDictionary<int, string> GetBaudRateList()
        {
            var key = new Dictionary<int, string>();

            key.Add( 0, "9600" ); 
            key.Add( 1, "19200" );
            key.Add( 2, "38400" );
            key.Add( 3, "57600" );
            key.Add( 4, "115200" );

            return key; 
        }

        /// <summary>
        /// Index 3 casts to B04_57600 and returns 57600; an index outside 0 to 4 keeps the 9600
        /// default.
        /// </summary>
        public static int GetBaudRateNumber(int baudRateIndex)
        {
            var enumB = (BaudRateEnum)baudRateIndex;

            int key = 9600;
            switch (enumB)
            {
                case BaudRateEnum.B00_9600     :   key = 9600;    break;
                case BaudRateEnum.B01_19200    :   key = 19200;   break;
                case BaudRateEnum.B02_38400    :   key = 38400;   break;
                case BaudRateEnum.B04_57600    :   key = 57600;   break;
                case BaudRateEnum.B05_115200   :   key = 115200;  break;
            }

            return key;
        }

        public static IDictionary<int, string> GetParityList()
        {
            var key = new Dictionary<int, string>();

            key.Add( 0, "None" ); 
            key.Add( 1, "Even" );
            key.Add( 2, "Odd" );

            return key; 
        }

        /// <summary>
        /// Returns lowercase names, unlike the capitalized texts of GetParityList; an unmatched
        /// index gives "none".
        /// </summary>
        public static string GetParityString(int parityIndex)
        {
            var parity = (ParityEnum)parityIndex;

            var key = "none";
            switch (parity)
            {
                case ParityEnum.P00_None    :   key = "none"; break;
                case ParityEnum.P01_Even    :   key = "even"; break;
                case ParityEnum.P02_Odd     :   key = "odd";  break;
            }
            return key;
        }

        public static IDictionary<int, string> GetStopBitList()
        {
            var key = new Dictionary<int, string>();

            key.Add( 0, "1" ); 
            key.Add( 1, "2" );

            return key; 
        }

        /// <summary>
        /// Index 1 gives 2 stop bits; any other index, including 0, gives 1.
        /// </summary>
        public static int GetStopBitNumber(int stopBitIndex)
        {
            var enumS = (StopBitEnum)stopBitIndex;

            int key = 1;
            switch (enumS)
            {
                case StopBitEnum.S00_1  :   key = 1; break;
                case StopBitEnum.S01_2  :   key = 2; break;
            }

            return key;
        }


        #endregion Methods
    }
 }
