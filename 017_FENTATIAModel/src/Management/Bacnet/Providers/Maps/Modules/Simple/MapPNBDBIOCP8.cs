/*
 * Publishes a PNBDBIOCP8 module's four input signals as binary inputs 0 to 3 and its four output
 * signals as binary outputs 0 to 3. These are added in SetupMapRev, which SetupMap calls only
 * after the base class setup has run.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBDBIOCP8 : GenericsModuleMap<PNBDBIOCP8>
	{
		public MapPNBDBIOCP8( PNBDBIOCP8 module )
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
			// Numbering starts again at 0 for the outputs, so each of 0 to 3 is used twice, once
			// per object type. For example, 0 with OBJECT_BINARY_INPUT is SignalInput1, while 0
			// with OBJECT_BINARY_OUTPUT is SignalOutput1; in BACnet the type and the number
			// together identify an object.
			AddObject( GetObject( 0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 1, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 2, Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 3, Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
