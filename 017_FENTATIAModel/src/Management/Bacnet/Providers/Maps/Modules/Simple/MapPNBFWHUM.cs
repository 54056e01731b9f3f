/*
 * Publishes a PNBFWHUM module's humidity and temperature signals as analog inputs and its single
 * output as binary output 0. All are added after the base class setup.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBFWHUM : GenericsModuleMap<PNBFWHUM>
	{
		public MapPNBFWHUM( PNBFWHUM module )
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
			AddObject( GetObject( 0, Module.SignalInput1Humidity, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT ) );
			// The analog input numbers are 0 and 2, and this map assigns nothing to 1. Humidity is
			// 0 and temperature is 2.
			AddObject( GetObject( 2, Module.SignalInput2Temperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT ) );
			AddObject( GetObject( 0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
