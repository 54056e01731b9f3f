/*
 * Publishes a PNBDDINCON4 module's four inputs as binary inputs 0 to 3 and its single output as
 * binary output 0. SetupMap adds these through SetupMapRev after the base class setup has run.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBDDINCON4 : GenericsModuleMap<PNBDDINCON4>
	{
		public MapPNBDDINCON4( PNBDDINCON4 module )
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
			AddObject( GetObject( 3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			// Because the object type differs, this output can take number 0 even though
			// SignalInput1 already holds 0 as a binary input.
			AddObject( GetObject( 0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
