/*
 * Exposes one public Int32 constant, AddressMax, readable without an instance.
 */
using System;

namespace FENTATIA.Model.GatewayBacnet
{

    public class MapObject
    {

        public const Int32 AddressMax = 0x3FFFFE;
    }
}
