/*
 * Publishes a PNBELTEMANA module's single input signal as analog input 0. This object is added
 * after the base class setup in SetupMap has run.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	internal class MapPNBELTEMANA : GenericsModuleMap<PNBELTEMANA>
	{
		public MapPNBELTEMANA( PNBELTEMANA module )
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
			// Unlike the binary maps, this input is given the analog input object type.
			AddObject( GetObject( 0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT ) );
		}
	}
}
