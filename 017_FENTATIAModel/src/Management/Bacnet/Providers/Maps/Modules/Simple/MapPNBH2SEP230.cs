/*
 * Publishes a PNBH2SEP230 module's alarm signal as binary input 0 and its output as binary output
 * 1. Both are added after the base class setup has run.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBH2SEP230 : GenericsModuleMap<PNBH2SEP230>
	{
		public MapPNBH2SEP230( PNBH2SEP230 module )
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
			// The alarm signal, rather than an input signal, is the one published as a binary
			// input object.
			AddObject( GetObject( 0, Module.SignalAlarm1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 1, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
