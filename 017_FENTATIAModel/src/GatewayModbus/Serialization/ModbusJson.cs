/*
 * Root object for saving a Modbus gateway as JSON: a DataModbus settings block plus a list of
 * ModbusXmlObjectJson items.
 */
using System.Collections.Generic;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.ObjectModel.GatewayModbus;

namespace FENTATIA.Model.GatewayModbus.Serialization
{
    //////////////////////
    //               ////
    //  ModbusJson   ////
    //               ////
    //////////////////////     
    public class ModbusJson
    {
        public ModbusJson()
        {
            // Items starts as an empty list, but Settings stays null until assigned, so code that
            // reads a new instance can loop over Items but must check Settings.
            Items = new List<ModbusXmlObjectJson>();
        }
        // settings
        public DataModbus Settings { get; set; }
        // items
        public IList<ModbusXmlObjectJson> Items { get; set; }
    }
}
