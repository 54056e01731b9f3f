/*
 * Describes one item inside a UserAggregatorItemDb: its flags, name, owner link and optional
 * history settings, with IsPublished and IsVisibileInLiveWeb derived from the stored flags.
 */
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Database.ExternalItems
{
	public class UserItemDb : IResettable
	{
		private UserHistoryProperty _historyProperty;
		public int UId { get; set; }
		/// <summary>
		/// Reads through Owner, so it throws a NullReferenceException until Owner has been
		/// assigned.
		/// </summary>
		public int OwnerUId
		{
			get { return Owner.UId; }
		}
		public bool IsAvailable { get; set; }
		public bool IsPublished
		{
			get { return IsInHistory || IsInEvent; }
		}

		public string Name { get; set; }

		public bool IsInHistory { get; set; }
		public bool IsSetHistoryBySystem { get; set; }
		public bool IsInEvent { get; set; }
		public bool IsInRealtime { get; set; }
		public bool IsUsed { get; set; }
		/// <summary>
		/// True when any of realtime, used or published holds. For example, IsInEvent alone makes
		/// IsPublished true and therefore this true.
		/// </summary>
		public bool IsVisibileInLiveWeb { get { return IsInRealtime || IsUsed || IsPublished; } }
		public UserAggregatorItemDb Owner { get; set; }

		public UserHistoryProperty HistoryProperty
		{
			// A stored property stays hidden, returning null, unless IsInHistory or
			// IsSetHistoryBySystem is true, so the setter and getter need not agree.
			get { return IsInHistory || IsSetHistoryBySystem ? _historyProperty : null; }
			set { _historyProperty = value; }
		}

		public UserItemDb()
		{
			UId = -1;
			Name = string.Empty;
			IsInHistory = false;
			IsInEvent = false;
			HistoryProperty = null;
			IsAvailable = false;
			IsUsed = false;
			IsInRealtime = false;
			IsSetHistoryBySystem = false;
			IsAnalogue = false;
		}

		public bool IsAnalogue { get; internal set; }

		public void Reset()
		{
			UId = -1;
			Name = string.Empty;
			IsInHistory = false;
			IsInEvent = false;
			HistoryProperty = null;
			IsAvailable = false;
			IsUsed = false;
			IsInRealtime = false;
			IsSetHistoryBySystem = false;
			IsAnalogue = false;
		}
	}
}
