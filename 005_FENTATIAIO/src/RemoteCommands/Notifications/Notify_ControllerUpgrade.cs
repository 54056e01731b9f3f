/*
 * Decodes progress reports from a controller upgrade into a state and an optional log line.
 * Deserialization reads the controller info only when the next item is a string, then the state
 * code and the message. GetMessage formats the two for display.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_ControllerUpgrade : NotifyBase
	{
		#region [ Enums ]
		public enum ControllerUpgradeStates
		{
			None = 0,
			DownloadStart = 1,
			DownloadExecuted = 3,
			StartExtraction = 4,
			SystemUpgrade = 5,
			CortexUpgrade = 6,
			Reboot = 7,
			DownloadError = 100,
			SystemError = 101,
			CortexError = 102
		};
		#endregion ////[ Enums ]

		#region [ DataMembers ]
		public string LogMessage { get; private set; }
		public ControllerUpgradeStates CurrentState { get; private set; }
		#endregion ////[ DataMembers ]

		public Notify_ControllerUpgrade() : base(ConfiguratorCommands.Notify_ControllerUpgrade)
		{
			this.LogMessage = string.Empty;
			this.CurrentState = ControllerUpgradeStates.None;
		}

		// deserialization
		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			// Controller info is optional in this stream, so the next item's type is checked
			// first. If the stream starts with the int state instead, the three controller strings
			// stay empty.
			if (formatter.NextDataType() == DataType.String)
			{
				base.ReadControllerInfo(formatter);
			}

			// The cast does no range check, so a code not listed in ControllerUpgradeStates (for
			// example 2) is kept as that raw number.
			this.CurrentState = (ControllerUpgradeStates)formatter.ReadObjectAs<int>();
			this.LogMessage = formatter.ReadObjectAs<string>();
		}

		public string GetMessage()
		{
			// With no log text the result is only the state name, e.g. "Reboot"; otherwise the
			// text is appended, as in "Reboot: text".
			if (string.IsNullOrEmpty(this.LogMessage))
			{
				return string.Format("{0}", this.CurrentState.ToString());
			}

			return string.Format("{0}: {1}", this.CurrentState.ToString(), this.LogMessage);
		}
	}
}
