/*
 * Decodes one log line from the controller: after the controller info it reads a timestamp, a
 * category, a level and the message text, in that order.
 */
using System;

using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.Logging;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable]
	public class Notify_LogMessage : NotifyBase
	{
		#region [ DataMembers ]
		/// <summary>
		/// Nullable, so a notice not yet deserialized can be told apart from one whose timestamp is
		/// 0; deserialization always sets it.
		/// </summary>
		public uint? TimeStamp { get; private set; }
		public IO.Logging.Logging.LoggingCategoryType LoggingCategory { get; private set; }
		public IO.Logging.Logging.LoggingLevelType LoggingLevel { get; private set; }
		public string LogMessage { get; set; }
		public long test { get; set; }
		#endregion ////[ DataMembers ]

		public Notify_LogMessage() : base(ConfiguratorCommands.Notify_LogMessage)
		{
			this.LogMessage = string.Empty;
			this.TimeStamp = null;
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo(formatter);
			this.TimeStamp = formatter.ReadObjectAs<uint>();
			// Category and level arrive as ints and are cast to the enums in IO.Logging.Logging
			// without a range check.
			this.LoggingCategory = (IO.Logging.Logging.LoggingCategoryType)formatter.ReadObjectAs<int>();
			this.LoggingLevel = (IO.Logging.Logging.LoggingLevelType)formatter.ReadObjectAs<int>();
			this.LogMessage = formatter.ReadObjectAs<string>();
		}
	}
}
