/*
 * Publishes a PNBEWLS3 module's three inputs as binary inputs 0 to 2 and its three outputs as
 * binary outputs 3 to 5. These are added in SetupMapRev, which runs only after the base class
 * setup.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBEWLS3 : GenericsModuleMap<PNBEWLS3>
	{
		public MapPNBEWLS3( PNBEWLS3 module )
			: base ( module )
		{
		}

		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			AddObject( GetObject( 0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			// Each output's number is the input count plus its position minus one. For
			// SignalOutput1 that is 3 + 1 - 1 = 3, and for SignalOutput3 it is 3 + 3 - 1 = 5. No
			// two objects in this map share a number.
			AddObject( GetObject( 3, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 4, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 5, Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
