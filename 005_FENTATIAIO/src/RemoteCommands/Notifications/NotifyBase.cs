/*
 * Base for notifications received from a controller. Subclasses call ReadControllerInfo while
 * deserializing to fill the controller's IP address, MAC address and serial number, which start
 * out as empty strings.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable]
	public abstract class NotifyBase : BaseCommand.BaseCommand
	{
		#region [ DATAMemebrs ]
		public string ControllerIpAddress { get; private set; }
		public string ControllerMACAddress { get; private set; }
		public string ControllerSerialNumber { get; private set; }
		#endregion ////[ DATAMemebrs ]

		protected NotifyBase(ConfiguratorCommands cmd) : base(cmd)
		{
			this.ControllerIpAddress = string.Empty;
			this.ControllerMACAddress = string.Empty;
			this.ControllerSerialNumber = string.Empty;
		}

		/// <summary>
		/// Reads exactly three strings in a fixed order: IP, MAC, serial. Callers must call it
		/// where those fields sit in the stream.
		/// </summary>
		protected void ReadControllerInfo(IDataFormatter formatter)
		{
			this.ControllerIpAddress = formatter.ReadObjectAs<string>();
			this.ControllerMACAddress = formatter.ReadObjectAs<string>();
			this.ControllerSerialNumber = formatter.ReadObjectAs<string>();
		}
	}
}
