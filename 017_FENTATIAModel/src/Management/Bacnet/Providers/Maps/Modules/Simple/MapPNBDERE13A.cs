/*
 * Publishes a PNBDERE13A module's single output signal as binary output 0. This object is added
 * after the base class setup has run in SetupMap.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBDERE13A : GenericsModuleMap<PNBDERE13A>
	{
		public MapPNBDERE13A( PNBDERE13A module )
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
			AddObject( GetObject( 0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
