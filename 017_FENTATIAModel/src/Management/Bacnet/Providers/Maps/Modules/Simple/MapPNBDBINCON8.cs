/*
 * Maps a PNBDBINCON8 module onto BACnet objects. SetupMap runs the base class setup, and
 * SetupMapRev then adds one object for each input signal.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
	/// <summary>
	/// Publishes the module's eight signals as binary input objects numbered 0 to 7.
	/// </summary>
	internal class MapPNBDBINCON8 : GenericsModuleMap<PNBDBINCON8>
	{
		public MapPNBDBINCON8( PNBDBINCON8 module )
			: base ( module )
		{
		}

		/// <summary>
		/// Keeping base.SetupMap first means the base setup always runs before the module's own
		/// objects are added; swapping the two calls changes that order.
		/// </summary>
		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Number n is paired with SignalInput n+1, so 0 goes with SignalInput1 and 7 with
			// SignalInput8; changing a number moves that signal to a different object number.
			AddObject( GetObject( 0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 4, Module.SignalInput5, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 5, Module.SignalInput6, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 6, Module.SignalInput7, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
			AddObject( GetObject( 7, Module.SignalInput8, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT ) );
		}
	}
}
