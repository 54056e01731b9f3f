/*
 * Publishes a PNBEWLS2 module's two inputs as binary inputs 0 and 1 and its two outputs as binary
 * outputs 2 and 3. SetupMap adds them after the base class setup has run.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBEWLS2 : GenericsModuleMap<PNBEWLS2>
	{
		public MapPNBEWLS2( PNBEWLS2 module )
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
			// The output numbers follow on from the inputs, so output k gets the number k + 1:
			// SignalOutput1 is 2 and SignalOutput2 is 3.
			AddObject( GetObject( 2, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 3, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
