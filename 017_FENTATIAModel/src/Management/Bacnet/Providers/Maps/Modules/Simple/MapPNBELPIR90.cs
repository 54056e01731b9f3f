/*
 * Publishes a PNBELPIR90 module's first two output-direction signals as binary inputs 0 and 1, and
 * SignalOutput1 as binary output 0. All three are added after the base class setup.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBELPIR90 : GenericsModuleMap<PNBELPIR90>
	{
		public MapPNBELPIR90( PNBELPIR90 module )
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
			// The first two entries of the module's Output signal list are read by position. The
			// as cast hands null to GetObject for any entry that is not a ModuleSignal.
			AddObject( GetObject( 0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
