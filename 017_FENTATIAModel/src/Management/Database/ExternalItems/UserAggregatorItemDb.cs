/*
 * Groups UserItemDb entries under one aggregator identified by UId, Name and Kind. Its published,
 * realtime and live-web flags are true when any held item has that flag. Items enter through
 * AddItemDb and leave through Remove or Reset, and each departing item is reset first.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Database.ExternalItems
{
	public class UserAggregatorItemDb : IResettable
	{
		public enum KindOfAggregator
		{
			Function,
			Module
		};

		private readonly List<UserItemDb> _lstItemDb;
		public int UId { get; set; }

		public string Name { get; set; }

		public KindOfAggregator Kind { get; set; }

		/// <summary>
		/// With an empty list every derived flag is false, because Any returns false on no
		/// elements.
		/// </summary>
		public bool IsPublished
		{
			get { return _lstItemDb.Any(i => i.IsPublished); }
		}

		public bool IsInRealtime
		{
			get { return _lstItemDb.Any(i => i.IsInRealtime); }
		}

		public bool IsVisibileInLiveWeb
		{
			get { return _lstItemDb.Any(i => i.IsVisibileInLiveWeb); }
		}

		public UserAggregatorItemDb()
		{
			_lstItemDb = new List<UserItemDb>();
		}

		public IEnumerable<UserItemDb> GetLstItemDb()
		{
			return new List<UserItemDb>(_lstItemDb);
		}

		internal UserItemDb GetItemDb(int itemDbUId)
		{
			return _lstItemDb.SingleOrDefault(i => i.UId == itemDbUId);
		}

		/// <summary>
		/// Resetting before removal means anyone still holding the item sees UId -1 afterwards.
		/// SingleOrDefault throws if two items share the UId.
		/// </summary>
		public void Remove(int itemDbUId)
		{
			var itemDb = _lstItemDb.SingleOrDefault(i => i.UId == itemDbUId);
			if (itemDb == null)
				return;
			itemDb.Reset();
			_lstItemDb.Remove(itemDb);
		}

		public void AddItemDb(UserItemDb itemDb)
		{
			_lstItemDb.Add(itemDb);
		}

		public void Reset()
		{
			foreach (var itemDb in _lstItemDb)
			{
				itemDb.Reset();
			}
			_lstItemDb.Clear();
		}
	}
}
