/*
 * Publishes a PNBFWTEMTHE module's single input as binary input 0 and its two outputs as binary
 * outputs 1 and 2. These objects are added after the base class setup.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBFWTEMTHE : GenericsModuleMap<PNBFWTEMTHE>
	{
		public MapPNBFWTEMTHE( PNBFWTEMTHE module )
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
			// The output numbers continue after the input's 0, so SignalOutput1 is 1 and
			// SignalOutput2 is 2.
			AddObject( GetObject( 1, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 2, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
