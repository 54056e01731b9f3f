/*
 * Parses the subnet-search notification: after the controller info it reads the status, the
 * submaster count, the retry count, the synchronizing flag and a list of synchronization
 * percentages.
 */
using System.Collections.Generic;

using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	#region Definitions

	[System.Serializable]
	public class Notify_SearchSubnets : NotifyBase
	{
		public enum SearchStatusType
		{
			NotExecuted,
			InProgress,
			Completed
		}

		#region Properties

		public SearchStatusType SearchStatus { get; private set; }

		public int NumSubmasters { get; private set; }

		public int NumSearchRetries { get; private set; }
		
		public bool IsSynchronizing { get; private set; }

		public List<byte> SynchroPercentages { get; private set; }

		#endregion

		/// <summary>
		/// Until a notification is read, the status is NotExecuted, the counts are 0 and the
		/// percentage list is empty.
		/// </summary>
		public Notify_SearchSubnets()
			: base(BaseCommand.ConfiguratorCommands.Notify_SearchSubnets)
		{
			this.SearchStatus = SearchStatusType.NotExecuted;
			this.NumSubmasters = 0;
			this.NumSearchRetries = 0;
			this.IsSynchronizing = false;
			this.SynchroPercentages = new List<byte>();
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			ReadControllerInfo(formatter);

			SearchStatus = (SearchStatusType)formatter.ReadObjectAs<int>();
			NumSubmasters = formatter.ReadObjectAs<int>();
			NumSearchRetries = formatter.ReadObjectAs<int>();
			IsSynchronizing = formatter.ReadObjectAs<bool>();

			// The percentages are read into the list created by the constructor.
			formatter.ReadCollectionOf<byte>(this.SynchroPercentages);

		}
	}

	#endregion
}
