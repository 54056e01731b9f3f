/*
 * Publishes a PNBEWLS1 module's input as binary input 0 and its output as binary output 1. The
 * object numbers run on from one type to the next, and the objects are added after the base class
 * setup.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBEWLS1 : GenericsModuleMap<PNBEWLS1>
	{
		public MapPNBEWLS1( PNBEWLS1 module )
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
			// The output takes the number 1, which follows the input's 0, so no number is used by
			// both objects.
			AddObject( GetObject( 1, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
