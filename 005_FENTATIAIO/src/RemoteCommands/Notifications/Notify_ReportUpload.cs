/*
 * Decodes an uploaded report. The controller info and command identifier are always present. The
 * report bytes and then the file name are read only while input remains, so a missing part leaves
 * ReportLoaded empty or ReportFilename null.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_ReportUpload : NotifyBase
	{
		#region [ DataMembers ]
		public uint CmdIdentifier { get; private set; }
		public List<byte> ReportLoaded { get; private set; }
		public string ReportFilename { get; private set; }
		#endregion ////[ DataMembers ]

		public Notify_ReportUpload() : base( ConfiguratorCommands.Notify_ReportUpload )
		{
			this.ReportLoaded = new List<byte>();
		}

		protected override void DeserializeOptionalParams( IDataFormatter formatter )
		{
			this.ReadControllerInfo( formatter );
			this.CmdIdentifier = formatter.ReadObjectAs<uint>();

			if( formatter.MoreInputDataAvailable() ) { formatter.ReadCollectionOf( ReportLoaded ); }
			if( formatter.MoreInputDataAvailable() ) { this.ReportFilename = formatter.ReadObjectAs<string>(); }
		}
	}
}
