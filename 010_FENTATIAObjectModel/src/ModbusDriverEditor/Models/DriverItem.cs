/*
 * Models a Modbus driver as the root of a tree of configurations. It holds the driver's identity
 * (an id plus a version, which form the driver key and the fallback hash), serial and TCP port
 * settings, protocol and source. Setting Protocol derives PortType, and setting Name regenerates
 * the image file names. Each serial parameter is stored as one comma-separated string with '*'
 * marking the default, and the list and default accessors parse that string on every read. GetCopy
 * deep-copies the driver under a new id, passing the new item down as parent of the copied
 * configurations, addresses and options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class DriverItem : DriverTreeNode
    {
        #region properties

        /// <summary>
        /// Both constructors create this list, so it starts non-null.
        /// </summary>
        public List<DriverConfiguration> ConfigurationList;


        private string _DriverHash;
        private string _name;
        private PROTOCOL_TYPE _protocol;

        /// <summary>
        /// This initializer gives both constructors the version "0.0".
        /// </summary>
        public string _Version = "0.0";
        #endregion

        #region constructor
        /// <summary>
        /// Leaves DriverOpt and DriverAddessList null and the four serial strings empty; only the
        /// id-taking constructor fills in defaults.
        /// </summary>
        public DriverItem()
        {
            ConfigurationList = new List<DriverConfiguration>();
        }

        /// <summary>
        /// Fills serial defaults from enum descriptions and one slave address whose three parts are
        /// each 1, with range 1 to 255.
        /// </summary>
        public DriverItem(long iddriver)
        {
            IdDriver = iddriver;
            Version = "0.0";
            DriverOpt = new DriverOptions();
            BaudRate = BaudRateEnum.BR9600.GetDescription();
            DataBits = DataBitsEnum.BIT8.GetDescription();
            Parity = ParityEnum.NONE.GetDescription();
            StopBit = StopBitsEnum.STOP1.GetDescription();
            DriverAddessList = new List<DriverAddress>()
            {
                new DriverAddress()
                {
                    Device = DEVICE_SIDE.SLAVE,

                    Addr1 = 1,
                    Addr1Min = 1,
                    Addr1Max = 255,

                    Addr2 = 1,
                    Addr2Min = 1,
                    Addr2Max = 255,

                    Addr3 = 1,
                    Addr3Min = 1,
                    Addr3Max = 255
                }
            };
            ConfigurationList = new List<DriverConfiguration>();
        }
        #endregion

        public DriverOptions DriverOpt { get; set; }
        public List<DriverAddress> DriverAddessList { get; set; }
        #region driver info. Behind
        #region #X#
        public string DriverKey
        {
            // Example: IdDriver 42 and Version "1.3" give "42v1.3".
            get => IdDriver.ToString() + "v" + Version;
        }
        public string DriverHash
        {
            get
            {
                // A null or empty stored hash falls back to DriverKey, so assigning an empty
                // string restores the computed key.
                if (string.IsNullOrEmpty(_DriverHash))
                {
                    return DriverKey;
                }
                return _DriverHash;
            }
            set { _DriverHash = value; }
        }

        public long IdDriver { get; set; }

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                // Every assignment regenerates the image names, and GenerateImageNames calls
                // ToLower on the name, so assigning null throws.
                GenerateImageNames();
            }
        }

        public string Brand { get; set; }

        public string Version
        {
            get => _Version;
            set
            {
                if (_Version != value)
                {
                    _Version = value;

                    // "0" is normalized to "0.0" by assigning through the property again. That
                    // nested call stops because "0.0" differs from "0" and needs no further
                    // change.
                    if (Version == "0")
                    {
                        Version = "0.0";
                    }
                }
            }
        }

        public IdTypeLabelEnum IdTypeLabel { get; set; }
        public PORT_TYPE PortType { get; set; }
        public SLAVE_ADDR_TYPE SlaveAddressType { get; set; }

        public ADDRESS_MAPPING_MODE AddressMapSize { get; set; } = ADDRESS_MAPPING_MODE.WORD;

        public string TCPaddress { get; set; } = string.Empty;
        public int TCPport { get; set; } = 502;
        public bool AreTcpIpAddressAndPortValid()
        {
            // Any non-empty address and positive port pass; the address text is not parsed.
            return TCPaddress.IsNotNullOrEmpty() && TCPport > 0;
        }

        public string CombineTpcAddressAndPort()
        {
            // Example: address "plc1" and port 502 give "plc1:502".
            return $"{TCPaddress}:{TCPport}";
        }


        /// <summary>
        /// Stays -1 until GetCopy copies another item's value, because the setter is private.
        /// </summary>
        public int InstrumType { get; private set; } = -1;

        public string CodeAddress { get; set; } = "0";

        public StatusCodeEnum DriverStatus { get; set; }

        public int DriverDate { get; set; } //date of edit

        public bool IsLocked { get; set; } //locked, it is in Driver manager and cannot be edited, viewed, cloned,

        public string Notes { get; set; } = "";

        public string ExtraOption1_Guid { get; set; } = "";
        public string ExtraOption2 { get; set; } = "";

        public int HiddenStatus { get; set; }

        public string ImageSmallName { get; set; }
        public string ImageBigName { get; set; }

        #endregion

        #endregion

        public PROTOCOL_TYPE Protocol
        {
            get => _protocol;
            set
            {
                _protocol = value;
                SetPortType();
            }
        }

        public int InstrumCode { get; set; }

        public int ErrSkipThres { get; set; } = 3;
        public int ErrSkipCount { get; set; } = 5;

        public int DataMaxSize { get; set; } = 10;

        public int Autoscan { get; set; }

        public int ConfigsNum { get; set; }

        public string BaudRate { get; set; } = string.Empty;

        public string DataBits { get; set; } = string.Empty;

        public string Parity { get; set; } = string.Empty;

        public string StopBit { get; set; } = string.Empty;

        public IList<string> BaudRateList => GetPortParamList(BaudRate, "BaudRate");
        public string DefaultBaudRate => GetDefaultPortParam(BaudRate, "BaudRate");

        public IList<string> DataBitsList => GetPortParamList(DataBits, "DataBits");

        public string DefaultDataBits => GetDefaultPortParam(DataBits, "DataBits");

        public IList<string> ParityList => GetPortParamList(Parity, "Parity");

        public string DefaultParity => GetDefaultPortParam(Parity, "Parity");

        public IList<string> StopBitList => GetPortParamList(StopBit, "StopBit");

        public string DefaultStopBit => GetDefaultPortParam(StopBit, "StopBit");

        /// <summary>
        /// Reads the property named by propertyName through reflection, splits it on commas and
        /// strips every '*'. Example: "9600*,19200" gives ["9600", "19200"]. Spaces are not
        /// trimmed, and an empty string yields one empty entry.
        /// </summary>
        private IList<string> GetPortParamList(string property, string propertyName)
        {
            var propertyInfo = this.GetType().GetProperty(propertyName);
            if (propertyInfo != null)
            {
                var dataSource = propertyInfo.GetValue(this) as string;
                if (dataSource != null)
                {
                    return dataSource.Split(',').Select(o => o.Replace("*", "")).ToList();
                }
            }
            return new List<string>();
        }

        /// <summary>
        /// Returns the first entry containing '*', with the stars removed, or the first entry when
        /// none is marked. Example: "9600,19200*" gives "19200", and "9600,19200" gives "9600". An
        /// empty string returns an empty string.
        /// </summary>
        public string GetDefaultPortParam(string property, string propertyName)
        {
            var propertyInfo = this.GetType().GetProperty(propertyName);
            if (propertyInfo != null)
            {
                var dataSource = propertyInfo.GetValue(this) as string;
                if (dataSource != null)
                {
                    var entries = dataSource.Split(',').ToList();
                    var defaultValue = entries.FirstOrDefault(o => (o.IndexOf("*") >= 0));
                    if (defaultValue == null)
                    {
                        return entries.FirstOrDefault();
                    }
                    return defaultValue.Replace("*", "");
                }
            }
            return string.Empty;
        }

        public bool UseFrameOptimization { get; set; }

        public DriverSource Source { get; set; }

        public bool DriverSourceWithoutFrames
        {
            //This property hides all fames in UWP
            get
            {
                switch (Source)
                {
                    case DriverSource.IXRITOR:
                        return false;
                    case DriverSource.UCS:
                    case DriverSource.SD2DUG24:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Matches enum names exactly and case-sensitively. Any other text, including "NULL" and
        /// null, reads as IXRITOR, so GetDriverSourceText output always maps back to the same
        /// source.
        /// </summary>
        public static DriverSource GetDriverSource(string sourceText)
        {
            if (sourceText == DriverSource.UCS.ToString())
            {
                return DriverSource.UCS;
            }
            else if (sourceText == DriverSource.SD2DUG24.ToString())
            {
                return DriverSource.SD2DUG24;
            }
            else //IXRITOR is default for all other cases
            {
                return DriverSource.IXRITOR;
            }
        }

        public string GetDriverSourceText(bool ixritorAsNull = false)
        {
            if (Source == DriverSource.UCS)
            {
                return DriverSource.UCS.ToString();
            }
            else if (Source == DriverSource.SD2DUG24)
            {
                return DriverSource.SD2DUG24.ToString();
            }
            else
            {
                // With ixritorAsNull set, IXRITOR is written as the literal text "NULL".
                if (!ixritorAsNull)
                {
                    return DriverSource.IXRITOR.ToString();
                }
                else
                {
                    return "NULL";
                }
            }
        }

        /// <summary>
        /// Lower-cases the name, drops every listed separator and joins the remaining pieces.
        /// Example: "My Meter v1.2" gives "mymeterv12", so the images are "mymeterv12_1.png" and
        /// "mymeterv12_2.png". A hyphen is kept because it is not a separator.
        /// </summary>
        public void GenerateImageNames()
        {
            char[] charSeparators = new char[] { '#', ';', '&', '.',  '\'', '´', ',', '¨', '/', ':', '!', '?', '*', '$', '{', '}', '[', ']', '(', ')', '@', '>', '<', '|', ' ', '+', '=', '%', '~', '^' };
            var withoutSpaces = _name.ToLower().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
            string withoutSpaces2 = string.Join("", withoutSpaces);


            ImageSmallName = withoutSpaces2 + "_1.png";
            ImageBigName = withoutSpaces2 + "_2.png";
        }
        #region XML Importation


        /// <summary>
        /// Scans GroupList of every configuration and starts from 0. With no groups it returns 0,
        /// and ids below 1 never raise the result. Example: ids 3, 7 and 5 give 7.
        /// </summary>
        public int GetMaxIdDrvGroup()
        {
            var maxIdDrvGroup = 0;

            // Obtaining $IdDriverGroup max for future operations
            foreach (var decConfig in ConfigurationList)
            {
                foreach (DriverGroup decGroup in decConfig.GroupList)
                {
                    if (maxIdDrvGroup < decGroup.IdDriverGroup)
                        maxIdDrvGroup = decGroup.IdDriverGroup;
                }
            }

            return maxIdDrvGroup;
        }

        /// <summary>
        /// Works like GetMaxIdDrvGroup over each configuration's TrendList: it returns 0 with no
        /// trends, otherwise the largest positive trend id.
        /// </summary>
        public int GetMaxIdDrvTrend()
        {
            var maxIdDrvTrend = 0;
            // Obtaining $IdDrvTrend max for future operations
            foreach (var decConfig in ConfigurationList)
            {
                foreach (DriverTrend decTrend in decConfig.TrendList)
                {
                    if (maxIdDrvTrend < decTrend.IdDrvTrend)
                        maxIdDrvTrend = decTrend.IdDrvTrend;
                }
            }
            return maxIdDrvTrend;
        }

        #endregion

        /// <summary>
        /// Builds a parentless copy under newIdDriver. Passing copyFrames on to each configuration
        /// decides whether calculation frames are copied.
        /// </summary>
        public DriverItem GetCopy(long newIdDriver, bool copyFrames = false)
        {
            DriverItem newSt = new DriverItem()
            {
                Parent = null,
                IdDriver = newIdDriver,
                _name = _name,
                Brand = Brand,
                Version = Version,

                IdTypeLabel = IdTypeLabel,
                PortType = PortType,
                SlaveAddressType = SlaveAddressType,
                AddressMapSize = AddressMapSize,
                TCPaddress = TCPaddress,
                TCPport = TCPport,

                InstrumType = InstrumType,

                DriverStatus = DriverStatus,
                DriverDate = DriverDate,
                IsLocked = IsLocked,

                CodeAddress = CodeAddress,

                HiddenStatus = HiddenStatus,

                ImageSmallName = ImageSmallName,
                ImageBigName = ImageBigName,
                Protocol = Protocol,
                InstrumCode = InstrumCode,

                Notes = Notes,
                ExtraOption1_Guid = ExtraOption1_Guid,
                ExtraOption2 = ExtraOption2,
                Autoscan = Autoscan,
                ErrSkipThres = ErrSkipThres,
                ErrSkipCount = ErrSkipCount,
                DataMaxSize = DataMaxSize,
                ConfigsNum = ConfigsNum,
                BaudRate = BaudRate,
                DataBits = DataBits,
                Parity = Parity,
                StopBit = StopBit,
                UseFrameOptimization = UseFrameOptimization,
                Source = Source
            };

            // When the source list is null, the copy keeps the empty list from its constructor. A
            // null address list or DriverOpt stays null in the copy, because the parameterless
            // constructor does not create them.
            if (ConfigurationList != null)
            {
                newSt.ConfigurationList = new List<DriverConfiguration>();

                foreach (DriverConfiguration decConfig in ConfigurationList)
                {
                    DriverConfiguration newDecConfig = decConfig.GetCopy(newSt, copyFrames);
                    newSt.ConfigurationList.Add(newDecConfig);
                }
            }

            if (DriverAddessList != null)
            {
                newSt.DriverAddessList = new List<DriverAddress>();

                foreach (DriverAddress decAddress in DriverAddessList)
                {
                    DriverAddress newAddress = decAddress.GetCopy(newSt);
                    newSt.DriverAddessList.Add(newAddress);
                }
            }
            if (DriverOpt != null)
            {
                newSt.DriverOpt = DriverOpt.GetCopy(newSt);
            }

            return newSt;
        }

        /// <summary>
        /// Only MODBUS_TCP (Ethernet) and MODBUS_RTU (RS485) change PortType; any other protocol
        /// keeps the previous value.
        /// </summary>
        private void SetPortType()
        {
            if (_protocol == PROTOCOL_TYPE.MODBUS_TCP) PortType = PORT_TYPE.ETHERNET;
            else if (_protocol == PROTOCOL_TYPE.MODBUS_RTU) PortType = PORT_TYPE.RS485;
        }
    }
}
