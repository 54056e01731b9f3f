/*
 * Rebuilds aggregator item databases from a serialized root by matching its entries against the
 * installation's functions and modules by UId. The factory supplies each matched AggregatorItemDb,
 * and ResumeItemProviderDb copies realtime, event and history state onto its items and passes
 * stored history UIds to the shared UniqueIdentifierHelper. Resumed aggregators accumulate in a
 * private list, and BuildItemProviderDb returns a copy of it. AggregatorItemDbToResume must be set
 * before building.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Database.InternalItems;
using FENTATIA.Model.Management.Database.SerializationInstallationItem;

namespace FENTATIA.Model.Management.Database.Providers
{
	public class ResumeItemProvider : IAggregatorItemDbProvider
	{
		public SerializableInstallationAggregatorItemDbRoot AggregatorItemDbToResume { get; internal set; }
		/// <summary>
		/// Never cleared, so a repeated build returns earlier aggregators as well, while the UId
		/// check stops them being added twice.
		/// </summary>
		private readonly IList<AggregatorItemDb> _lstItemProviderDb;

		private static Installation.Installation CurInstallation
		{
			get { return Installation.Installation.GetInstance(); }
		}

		private static UniqueIdentifierHelper UniqueIdentifierManager
		{
			get { return UniqueIdentifierHelper.GetInstance(); }
		}

		public ResumeItemProvider()
		{
			_lstItemProviderDb = new List<AggregatorItemDb>();
		}

		/// <summary>
		/// Returns null, not an empty list, when the root is missing or empty.
		/// </summary>
		public IList<AggregatorItemDb> BuildItemProviderDb()
		{
			//si on a rien a resumer
			if ((AggregatorItemDbToResume?.AggregatorItemDbs.Count ?? 0) == 0)
			{
				return null;
			}

			var lstAidis = AggregatorItemDbToResume.AggregatorItemDbs.OfType<SerializableInstallationAggregatorItemDb>().ToList();

			// Functions go before modules, so a module sharing a function's UId is skipped as a
			// duplicate. SingleOrDefault throws if the serialized list repeats a UId.
			foreach (var fx in CurInstallation.AllFunctions)
			{
				SerializableInstallationAggregatorItemDb aidi = lstAidis.SingleOrDefault(a => a.UId == fx.UId);
				if (aidi != null)
				{
					var aggregatorItemDb = AggregatorItemDbFactory.GetAggregatorItemDb(fx as AbstractElement, true);
					if (aggregatorItemDb != null)
						ResumeItemProviderDb(aggregatorItemDb, aidi);
				}
			}

			foreach (var module in CurInstallation.AllModules)
			{
				SerializableInstallationAggregatorItemDb aidi = lstAidis.SingleOrDefault(a => a.UId == module.UId);
				if (aidi != null)
				{
					var aggregatorItemDb = AggregatorItemDbFactory.GetAggregatorItemDb(module as AbstractElement, true);
					if (aggregatorItemDb != null)
						ResumeItemProviderDb(aggregatorItemDb, aidi);
				}
			}
			return new List<AggregatorItemDb>(_lstItemProviderDb);
		}

		private void ResumeItemProviderDb(AggregatorItemDb providerDb, SerializableInstallationAggregatorItemDb aggregatorItemDb)
		{
			if (providerDb == null)
				return;

			// Keeps one resumed aggregator per UId.
			if (_lstItemProviderDb.GetSingleOrDefault(ip => ip.UId == providerDb.UId, "A AggregatorItemDb has more than one occurence", "ResumeItemProvider") != null)
				return;

			var lstUiidis = aggregatorItemDb.ItemDbs.OfType<SerializableInstallationItemDb>().ToList();

			// Iterates a copied list, but the items are the aggregator's own, so the assignments
			// below change it in place. Items with no serialized match keep their current state.
			foreach (var itemDb in providerDb.GetLstItemDb())
			{
				var uiid = lstUiidis.SingleOrDefault(i => i.UId == itemDb.UId);
				if (uiid != null)
				{
					itemDb.IsInRealtime = uiid.IsInRealtime;
					// A missing IsInEvent counts as false.
					itemDb.IsInEvent = uiid.IsInEvent != null && uiid.IsInEvent.Value;
					// When this test fails, the item's existing history state is left untouched
					// rather than cleared.
					if (uiid.IsInHistory != null && uiid.IsInHistory.Value && uiid.SerializableHistoryProperty != null)
					{
						// Must come before the reads of HistoryProperty below, because the getter
						// returns null while IsInHistory and IsSetHistoryBySystem are both false.
						itemDb.IsInHistory = true;
						// The one serialized EnableMinMax flag sets both EnableMin and EnableMax.
						itemDb.HistoryProperty = new HistoryProperty(uiid.SerializableHistoryProperty.Dmd, uiid.SerializableHistoryProperty.EnableMinMax, uiid.SerializableHistoryProperty.EnableMinMax, uiid.SerializableHistoryProperty.EnableNumOfSamples);
						// Each non-null history UId is copied and handed to RestoreUid on the
						// shared helper. Null ones stay null, as the constructor left them.
						if (uiid.SerializableHistoryProperty.UIdDmd != null)
						{
							itemDb.HistoryProperty.UIdDmd = uiid.SerializableHistoryProperty.UIdDmd.Value;
							UniqueIdentifierManager.RestoreUid(itemDb.HistoryProperty.UIdDmd.Value);
						}

						if (uiid.SerializableHistoryProperty.UIdMax != null)
						{
							itemDb.HistoryProperty.UIdMax = uiid.SerializableHistoryProperty.UIdMax.Value;
							UniqueIdentifierManager.RestoreUid(itemDb.HistoryProperty.UIdMax.Value);
						}

						if (uiid.SerializableHistoryProperty.UIdMin != null)
						{
							itemDb.HistoryProperty.UIdMin = uiid.SerializableHistoryProperty.UIdMin.Value;
							UniqueIdentifierManager.RestoreUid(itemDb.HistoryProperty.UIdMin.Value);
						}

						if (uiid.SerializableHistoryProperty.UIdNumOfSamples != null)
						{
							itemDb.HistoryProperty.UIdNumOfSamples = uiid.SerializableHistoryProperty.UIdNumOfSamples.Value;
							UniqueIdentifierManager.RestoreUid(itemDb.HistoryProperty.UIdNumOfSamples.Value);
						}
					}
				}
			}

			_lstItemProviderDb.Add(providerDb);
		}
	}
}
