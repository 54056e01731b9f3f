/*
 * Decodes a notice that the controller is busy, including who is holding it. After the shared
 * controller info, the remote IP, port and controller name are read only if more input remains.
 * When they are absent, all three stay empty and IsBooting reports true.
 */
using System;

using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable]
	public class Notify_ControllerBusy : NotifyBase
	{
		#region [ DATAMemebrs ]
		public string RemoteIpAddress { get; private set; }
		public string RemotePort { get; private set; }
		public string ControllerName { get; private set; }
		#endregion ////[ DATAMemebrs ]

		public Notify_ControllerBusy() : base(ConfiguratorCommands.Notify_ControllerBusy)
		{
			this.RemoteIpAddress = string.Empty;
			this.RemotePort = string.Empty;
			this.ControllerName = string.Empty;
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			// firstly reading notification ip address
			base.ReadControllerInfo(formatter);

			// remaining string are not going to be filled when the controller is booting
			if (!formatter.MoreInputDataAvailable())
			{
				return;
			}
			this.RemoteIpAddress = formatter.ReadObjectAs<string>();
			this.RemotePort = formatter.ReadObjectAs<string>();
			this.ControllerName = formatter.ReadObjectAs<string>();
		}

		public override string ToString()
		{
			// Joins RemoteIpAddress and RemotePort with a colon. When both are empty, as in a
			// booting notice, the result is just ":".
			return string.Format("{0}:{1}", this.RemoteIpAddress, this.RemotePort);
		}

		public bool IsBooting
		{
			get
			{
				// True only when all three remote fields are null, empty or whitespace, which is
				// the state left when deserialization returned early.
				return string.IsNullOrWhiteSpace(this.RemoteIpAddress) && 
					   string.IsNullOrWhiteSpace(this.RemotePort) && 
					   string.IsNullOrWhiteSpace(this.ControllerName);
			}
		}
	}
}
