/*
 * Decodes a list of log entries sent in answer to a command. After the controller info it reads
 * the command identifier and a count, then that many ReportLogEntry records, adding each to
 * LogEntries. ReportLogEntry is a plain holder with public fields.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Reviewed. It is a log file parameter")]
	public class ReportLogEntry
	{
		public int uid;
		public string timestamp;
		public int errorCode;
		public string logString;
	}

	[Serializable()]
	public class Notify_ReportLogs : NotifyBase
	{
		#region [ DataMembers ]
		public uint CmdIdentifier { get; private set; }
		public List<ReportLogEntry> LogEntries { get; private set; }
		#endregion ////[ DataMembers ]

		public Notify_ReportLogs() : base(ConfiguratorCommands.Notify_ReportLogs)
		{
			this.LogEntries = new List<ReportLogEntry>();
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo(formatter);
			CmdIdentifier = formatter.ReadObjectAs<uint>();

			// The count is read as a uint; zero leaves LogEntries empty.
			uint numOfLogs = formatter.ReadObjectAs<uint>();

			for( int i=0; i < numOfLogs; i++ )
			{
				ReportLogEntry logEntry = new ReportLogEntry();
				// Fields arrive as uid, errorCode, timestamp, logString, which differs from the
				// declaration order in ReportLogEntry.
				logEntry.uid = formatter.ReadObjectAs<int>();
				logEntry.errorCode = formatter.ReadObjectAs<int>();
				logEntry.timestamp = formatter.ReadObjectAs<string>();
				logEntry.logString = formatter.ReadObjectAs<string>();
				this.LogEntries.Add( logEntry );
			}
		}
	}
}
