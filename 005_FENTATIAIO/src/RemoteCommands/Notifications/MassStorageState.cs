/*
 * Holds a snapshot of one removable storage device: its kind, whether it is mounted, its names and
 * its space figures. The parameterless constructor sets every field to an empty or zero default.
 * The other two constructors chain onto it, so any field they don't take keeps that default.
 */
using System;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable]
	public class MassStorageState
	{
		public enum MassStorageDevices
		{
			Device_Usb = 0,
			Device_SdCard,
			Device_Unknown,
		}

		public MassStorageDevices DeviceType { get; internal set; }
		public bool IsMounted { get; internal set; }
		public string DeviceName { get; internal set; }
		/// <summary>
		/// The setter is private, so only the three-argument constructor can set a mount point; on
		/// every other path it stays empty.
		/// </summary>
		public string MountPoint { get; private set; }
		public string Description { get; internal set; }

		public ulong TotalSpace { get; internal set; }
		public ulong AvailableSpace { get; internal set; }
		public ulong UsedSpace { get; internal set; }

		public MassStorageState()
		{
			this.DeviceType = MassStorageDevices.Device_Unknown;
			this.IsMounted = false;
			this.DeviceName = string.Empty;
			this.MountPoint = string.Empty;
			this.Description = string.Empty;

			this.TotalSpace = 0;
			this.AvailableSpace = 0;
			this.UsedSpace = 0;
		}

		public MassStorageState(MassStorageDevices deviceType, bool isMounted)
			: this()
		{
			this.DeviceType = deviceType;
			this.IsMounted = isMounted;
		}

		public MassStorageState(MassStorageDevices deviceType, string mountPoint, bool isMounted)
			: this(deviceType, isMounted)
		{
			this.MountPoint = mountPoint;
		}

	}
}
