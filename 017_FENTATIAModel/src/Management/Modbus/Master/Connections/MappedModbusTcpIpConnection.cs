/*
 * Holds the settings of one Modbus TCP/IP connection as plain get/set properties: identifiers,
 * name, endpoint, response word order, timing values, and six remap strings, one for each
 * direction (read, write) and word count (one, two, four). Reset puts the object into a sentinel
 * state in which ConnectionUId, IpPort, ResponseTimeout and RequestInterval read -1 and the
 * strings read empty. A freshly built object differs from that state: its int values stay 0.
 */
using FENTATIA.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Modbus.Master.Connections
{
    public class MappedModbusTcpIpConnection : IResettable
    {
        /// <summary>
        /// Set by the int constructor; the parameterless constructor leaves it at 0, and Reset sets
        /// it to -1.
        /// </summary>
        public int ConnectionUId { get; set; }

        public int InstallationUId { get; set; }

        /// <summary>
        /// Backing fields start as empty strings, so Name, IpAddress and the remap properties read
        /// as empty rather than null on a new instance unless null is assigned later.
        /// </summary>
        private string _name = "";
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        private string _ipAddress = "";
        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }
        }

        public int IpPort { get; set; }

        public WordOrder ResponseWordOrder { get; set; }

        public int ResponseTimeout { get; set; }

        public int RequestInterval { get; set; }

        private string _writeOneWordRemap = "";
        public string WriteOneWordRemap
        {
            get
            {
                return _writeOneWordRemap;
            }
            set
            {
                _writeOneWordRemap = value;
            }
        }

        private string _writeTwoWordRemap = "";
        public string WriteTwoWordRemap
        {
            get
            {
                return _writeTwoWordRemap;
            }
            set
            {
                _writeTwoWordRemap = value;
            }
        }

        private string _writeFourWordRemap = "";
        public string WriteFourWordRemap
        {
            get
            {
                return _writeFourWordRemap;
            }
            set
            {
                _writeFourWordRemap = value;
            }
        }
       
        private string _readOneWordRemap = "";
        public string ReadOneWordRemap
        {
            get
            {
                return _readOneWordRemap;
            }
            set
            {
                _readOneWordRemap = value;
            }
        }

        private string _readTwoWordRemap = "";
        public string ReadTwoWordRemap
        {
            get
            {
                return _readTwoWordRemap;
            }
            set
            {
                _readTwoWordRemap = value;
            }
        }

        private string _readFourWordRemap = "";
        public string ReadFourWordRemap
        {
            get
            {
                return _readFourWordRemap;
            }
            set
            {
                _readFourWordRemap = value;
            }
        }

        public MappedModbusTcpIpConnection(int connectionUId)
        {
            ConnectionUId = connectionUId;
        }
        public MappedModbusTcpIpConnection()
        {

        }
        /// <summary>
        /// Sets the int values to -1 and the strings to empty, while InstallationUId and
        /// ResponseWordOrder keep their current values. The remap fields are cleared directly
        /// rather than through their setters, which only assign, so the outcome is the same.
        /// </summary>
        public void Reset()
        {
            ConnectionUId = -1;
            Name = string.Empty;
            IpAddress = string.Empty;
            IpPort = -1;
            ResponseTimeout = -1;
            RequestInterval = -1;
            _writeOneWordRemap = string.Empty;
            _writeTwoWordRemap = string.Empty;
            _writeFourWordRemap = string.Empty;
            _readOneWordRemap = string.Empty;
            _readTwoWordRemap = string.Empty;
            _readFourWordRemap = string.Empty;
        }
    }
}
