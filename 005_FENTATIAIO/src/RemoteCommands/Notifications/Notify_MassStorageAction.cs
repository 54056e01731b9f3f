/*
 * Decodes a storage device event into a MassStorageState: device type, mount flag and three space
 * figures. The space figures arrive in kilobytes and are stored in bytes. Device name, mount point
 * and description are not in the message, so they keep their empty defaults.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_MassStorageAction : NotifyBase
	{
		public MassStorageState MassStorageDevice { get; private set; }

		public Notify_MassStorageAction() : base(ConfiguratorCommands.Notify_MassStorageAction)
		{
			this.MassStorageDevice = new MassStorageState();
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo( formatter );
			this.MassStorageDevice.DeviceType = (MassStorageState.MassStorageDevices)formatter.ReadObjectAs<int>();
			this.MassStorageDevice.IsMounted = formatter.ReadObjectAs<bool>();
			UInt32 TotalSpaceInKBytes = formatter.ReadObjectAs<UInt32>();
			// Widening to ulong before the multiply avoids 32-bit overflow: 8,000,000 KB becomes
			// 8,192,000,000 bytes.
			this.MassStorageDevice.TotalSpace = (ulong)TotalSpaceInKBytes * 1024;
			UInt32 AvailableSpaceInKBytes = formatter.ReadObjectAs<UInt32>();
			this.MassStorageDevice.AvailableSpace = (ulong)AvailableSpaceInKBytes * 1024;
			UInt32 UsedSpaceInKBytes = formatter.ReadObjectAs<UInt32>();
			this.MassStorageDevice.UsedSpace = (ulong)UsedSpaceInKBytes * 1024;
		}
	}
}
