/*
 * An AggregatorItemDb groups ItemDb entries, and each entry may carry a HistoryProperty holding
 * Dmd, min, max and sample-count settings plus an optional UId for each. The aggregator's
 * published and realtime flags are true when any of its items has them. Items are added with
 * AddItemDb, read by UId or through a copy of the list, and reset when removed or when the
 * aggregator is reset. SetDmd pushes a default Dmd onto an item's stored history unless the system
 * set that history.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Database.InternalItems
{
	public class HistoryProperty : IResettable
	{
		public int Dmd { get; set; }
		public bool EnableMin { get; set; }
		public bool EnableMax { get; set; }
		public bool EnableNumOfSamples { get; set; }
		/// <summary>
		/// All four UIds start null and return to null on Reset, and are only filled in when set
		/// separately.
		/// </summary>
		public int? UIdDmd { get; set; }
		public int? UIdMax { get; set; }
		public int? UIdMin { get; set; }
		public int? UIdNumOfSamples { get; set; }

		public HistoryProperty(int dmd, bool enableMin, bool enableMax, bool enableNumOfSamples)
		{
			Dmd = dmd;
			EnableMin = enableMin;
			EnableMax = enableMax;
			EnableNumOfSamples = enableNumOfSamples;
			UIdDmd = null;
			UIdMax = null;
			UIdMin = null;
			UIdNumOfSamples = null;
		}

		public void Reset()
		{
			Dmd = -1;
			EnableMin = false;
			EnableMax = false;
			EnableNumOfSamples = false;
			UIdDmd = null;
			UIdMax = null;
			UIdMin = null;
			UIdNumOfSamples = null;
		}
	}

	public class ItemDb : IResettable
	{
		private HistoryProperty _historyProperty;
		public int UId { get; set; }
		public int OwnerUId
		{
			get { return Owner.UId; }
		}

		public bool IsStateFunction { get; set; }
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
		public AggregatorItemDb Owner { get; set; }

		/// <summary>
		/// Returns null unless IsInHistory or IsSetHistoryBySystem is true. GetHistoryProperty
		/// below returns the stored value regardless of those flags.
		/// </summary>
		public HistoryProperty HistoryProperty
		{
			get
			{
				if (IsInHistory || IsSetHistoryBySystem)
				{
					return _historyProperty;
				}
				return null;
			}
			set { _historyProperty = value; }
		}

		public ItemDb()
		{
			UId = -1;
			Name = string.Empty;
			IsInHistory = false;
			IsInEvent = false;
			HistoryProperty = null;
			IsUsed = false;
			IsInRealtime = false;
			IsStateFunction = false;
			IsAnalogue = false;
		}

		public HistoryProperty GetHistoryProperty()
		{
			return _historyProperty;
		}

		public bool IsAnalogue { get; internal set; }
		public bool IsCounter { get; set; }

		public void Reset()
		{
			UId = -1;
			Name = string.Empty;
			IsInHistory = false;
			IsInEvent = false;
			HistoryProperty = null;
			IsUsed = false;
			IsInRealtime = false;
			IsStateFunction = false;
			IsAnalogue = false;
		}

		/// <summary>
		/// Reads the field directly, so an item not currently in history still gets the new Dmd if
		/// a property is stored, unless the system set it.
		/// </summary>
		internal void SetDmd(int dmdDefault)
		{
			//si on a une property
			//et si on a pas set property par systeme
			//comme periode de stockage de base le dmd par defaut du parent
			if (_historyProperty != null && !IsSetHistoryBySystem)
				_historyProperty.Dmd = dmdDefault;
		}
	}

	public class AggregatorItemDb : IResettable
	{
		public enum KindOfAggregator
		{
			Function,
			Module
		};

		private readonly List<ItemDb> _lstItemDb;
		public int UId { get; set; }

		public string Name { get; set; }

		public KindOfAggregator Kind { get; set; }

		public bool IsPublished
		{
			get { return _lstItemDb.Any(i => i.IsPublished); }
		}

		public bool IsInRealtime
		{
			get { return _lstItemDb.Any(i => i.IsInRealtime); }
		}

		public AggregatorItemDb()
		{
			_lstItemDb = new List<ItemDb>();
		}

		//le source la liste sous renouvelable
		internal IList<ItemDb> GetLstItemDb()
		{
			return new List<ItemDb>(_lstItemDb);
		}

		internal ItemDb GetItemDb(int itemDbUId)
		{
			return _lstItemDb.SingleOrDefault(i => i.UId == itemDbUId);
		}

		/// <summary>
		/// Missing UIds are ignored; SingleOrDefault throws if two items share the UId.
		/// </summary>
		public void Remove(int itemDbUId)
		{
			var itemDb = _lstItemDb.SingleOrDefault(i => i.UId == itemDbUId);
			if (itemDb == null)
				return;
			itemDb.Reset();
			_lstItemDb.Remove(itemDb);
		}

		public void AddItemDb(ItemDb itemDb)
		{
			_lstItemDb.Add(itemDb);
		}

		/// <summary>
		/// Items are reset before the list is cleared, so outside references to them see UId -1 and
		/// cleared flags.
		/// </summary>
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
