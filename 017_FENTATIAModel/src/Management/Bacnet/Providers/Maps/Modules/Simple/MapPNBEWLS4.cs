/*
 * Maps a PNBEWLS4 module onto BACnet objects. SetupMap first runs the base class setup, and
 * SetupMapRev then adds the module's own eight objects in one pass.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	/// <summary>
	/// Publishes four binary inputs numbered 0 to 3 and four binary outputs numbered 4 to 7.
	/// </summary>
	internal class MapPNBEWLS4 : GenericsModuleMap<PNBEWLS4>
	{
		public MapPNBEWLS4( PNBEWLS4 module )
			: base ( module )
		{
		}

		/// <summary>
		/// The base setup runs before SetupMapRev, so the objects from this class are always added
		/// after whatever the base class does.
		/// </summary>
		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Across both object types the numbers run 0 to 7 without a gap, and each one is used
			// exactly once.
			AddObject( GetObject( 0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			// The output numbers follow the last input at 3, running from 4 to 7.
			AddObject( GetObject( 4, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			// Within each run the number goes up by one per signal: SignalOutput2 is 5, one more
			// than SignalOutput1 at 4.
			AddObject( GetObject( 5, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 6, Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
			AddObject( GetObject( 7, Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ) );
		}
	}
}
