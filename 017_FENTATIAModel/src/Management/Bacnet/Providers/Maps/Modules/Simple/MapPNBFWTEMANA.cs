/*
 * Publishes a PNBFWTEMANA module's input as analog input 0 and its output as binary output 1. Both
 * are added in SetupMapRev, which runs after the base class setup.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBFWTEMANA : GenericsModuleMap<PNBFWTEMANA>
	{
		public MapPNBFWTEMANA( PNBFWTEMANA module )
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
			AddObject( GetObject( 0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT ) );
			// The output takes number 1 even though its object type is different from the analog
			// input at 0.
			AddObject( GetObject( 1, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
