/*
 * Request token pairing a DriverItem to build with ProgFnc, a parameterless callback; the token
 * only stores both and never invokes the callback itself.
 */
using System;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class BuildDriverItemRequest : TokenRequest
    {
        public DriverItem DriverItem { get; set; }

        public Action ProgFnc { get; set; }

        public BuildDriverItemRequest(DriverItem driverItem, Action progFnc)
        {
            DriverItem = driverItem;
            ProgFnc = progFnc;
        }
    }
}
