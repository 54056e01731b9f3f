
/*
 * Holds where one register sits in a Modbus map: the source register object, an owner key, the
 * base and maximum address, the slave address and a settable map status.
 */
namespace FENTATIA.Model.GatewayModbus
{
    //////////////////////
    //               ////
    //  MapObject    ////
    //               ////
    //////////////////////   
    public class MapObject
    {
        public MapObject(ModbusInfoObject reg, int ownKey, int add, int addressMax, int slaveAdd)
        {
            Reg = reg;
            // Key is copied from reg.SysName only here, so a later rename of Reg.SysName does not
            // change Key, and a null reg throws at this line.
            Key = reg.SysName;
            KeyOwner = ownKey;
            AddressBase = add;
            AddressMax = addressMax;
            SlaveAddress = slaveAdd;
        }
        public ModbusInfoObject Reg { get; internal set; }

        public string Key { get; internal set; }

        public int KeyOwner { get; internal set; }

        public int AddressBase { get; set; }

        public int AddressMax { get; set; }

        public MapStatus StatusMap { get; set; }

        public int SlaveAddress { get; set; }
    }
}
