/*
 * Reports how far a download has progressed. It carries a command identifier plus received and
 * total byte counts, read after optional controller info; Completion is derived from the two
 * counts.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_DownloadPercentage : NotifyBase
	{
		#region [ DataMembers ]
		/// <summary>
		/// Starts at 1, not 0, so Completion returns 0 before any message has been read.
		/// </summary>
		private uint	m_numBytesTotal		= 1;
		private uint	m_cmdIdentifier;
		private uint	m_numBytesReceived;
		#endregion ////[ DataMembers ]

		public uint CmdIdentifier
		{
			get { return m_cmdIdentifier; }
		}

		public uint NumBytesReceived
		{
			get { return m_numBytesReceived; }
		}

		public uint NumBytesTotal
		{
			get { return m_numBytesTotal; }
		}

		public float Completion
		{
			// Float division gives a percentage: 512 received of 2048 total yields 100 * 512 /
			// 2048 = 25.
			get { return ((100.0F * m_numBytesReceived) / m_numBytesTotal); }
		}

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public Notify_DownloadPercentage() : base(ConfiguratorCommands.Notify_DownloadPercentage)
		{
		}
		#endregion ////Constructors

		#region De-Serialization Implementation
		// deserialization
		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			// The three controller strings are read only when the next item is a string; otherwise
			// the stream starts directly with the command identifier.
			if (formatter.NextDataType() == DataType.String)
			{
				base.ReadControllerInfo(formatter);
			}

			this.m_cmdIdentifier = formatter.ReadObjectAs<uint>();
			this.m_numBytesReceived = formatter.ReadObjectAs<uint>();
			this.m_numBytesTotal = formatter.ReadObjectAs<uint>();
		}
		#endregion ////De-Serialization Implementation
	}
}
