/*
 * Stores which Modbus TCP connection a virtual module option uses, by its numeric id, together
 * with a virtual address, and raises change notifications for both. ConnectionName has no field of
 * its own: each read asks the shared ModbusTcpIpConnectionManager for the connection with that id
 * and returns its name, or an empty string if none comes back.
 */
using System;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using FENTATIA.Model.Management.Modbus.Master.Connections.Tokens;

namespace FENTATIA.Model.Options
{
    [Serializable]
    public class OptionVmoduleModbus : Option
    {
        private int _modbusConnectionTcpId;
        private int _virtualAddress;

        public OptionVmoduleModbus()
            : base(OptionFamilies.Module_VmoduleModbus)
        {

        }

        /// <summary>
        /// Changing the id raises only "ModbusConnectionTcpId", not "ConnectionName", although the
        /// name read next will come from the new id.
        /// </summary>
        public int ModbusConnectionTcpId
        {
            get
            {
                return this._modbusConnectionTcpId;
            }
            set
            {
                if (this._modbusConnectionTcpId != value)
                {
                    this._modbusConnectionTcpId = value;
                    this.OnPropertyChanged("ModbusConnectionTcpId");
                }
            }
        }
        public int VirtualAddress
        {
            get
            {
                return this._virtualAddress;
            }
            set
            {
                if (this._virtualAddress != value)
                {
                    this._virtualAddress = value;
                    this.OnPropertyChanged("VirtualAddress");
                }
            }
        }
        public string ConnectionName
        {
            get
            {
                // The "as" cast gives null both when the manager returns null and when it returns
                // some other response type, and either case yields an empty string.
                GetConnectionByUIdResponse response = ModbusTcpIpConnectionManager.Instance.ProcessToken(TokenFactory.GetConnectionByUIdRequest(this._modbusConnectionTcpId)) as GetConnectionByUIdResponse;
                if (response == null)
                {
                    return String.Empty;
                }
                ModbusTcpIpConnection connection = response.ModbusTcpIpConnection;
                // A response without a connection also gives an empty string, so callers never
                // receive null from this getter.
                if (connection != null)
                {
                    return connection.Name;
                }
                return String.Empty;
            }
        }

        public override void Reset()
        {

        }

        public override string GetAsTag()
        {
            return String.Empty;
        }
    }
}
