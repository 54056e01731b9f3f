/*
 * Holds two database commands: a reset request that sends a time window and a list of ids to
 * delete, and a time-range query whose reply fills Min and Max.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Database
{
	#region Definitions

	[Serializable]
	public class DatabaseExecuteReset : BaseCommand.BaseCommand
	{
		public DatabaseExecuteReset()
			: base(ConfiguratorCommands.Database_Reset)
		{
			// The id list starts empty rather than null, so a reset with no ids still writes a
			// collection, and both times start at zero.
			DeleteIds = new List<int>();
			DeleteTimeStart = 0;
			DeleteTimeEnd = 0;
		}

		public int DeleteTimeStart { get; set; }
		public int DeleteTimeEnd { get; set; }
		public List<int> DeleteIds { get; set; }

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<int>(DeleteTimeStart);
			formatter.WriteObjectAs<int>(DeleteTimeEnd);
			formatter.WriteCollectionOf<int>(DeleteIds);
		}
	}

	[Serializable]
	public class GetDatabaseTimeRange : BaseCommand.BaseCommand
	{
		public GetDatabaseTimeRange() : base(ConfiguratorCommands.Database_GetTimeRange)
		{
			Min = 0;
			Max = 0;
		}

		public int Min { get; set; }
		public int Max { get; set; }

		/// <summary>
		/// Sends nothing beyond the command code; Min and Max stay 0 until a reply is read into
		/// them.
		/// </summary>
		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			Min = formatter.ReadObjectAs<int>();
			Max = formatter.ReadObjectAs<int>();
		}
	}

	#endregion
}
