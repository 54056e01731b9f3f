/*
 * Publishes a PNBFWPIR90 module's first output-direction signal as binary input 0 and
 * SignalOutput1 as binary output 0. Both are added after the base class setup.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBFWPIR90 : GenericsModuleMap<PNBFWPIR90>
	{
		public MapPNBFWPIR90( PNBFWPIR90 module )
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
			// The signal is taken by position from the module's Output signal list. The as cast
			// passes null to GetObject if that entry is not a ModuleSignal.
			AddObject( GetObject( 0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
