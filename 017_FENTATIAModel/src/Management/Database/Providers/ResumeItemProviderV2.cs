/*
 * Resumes aggregator item databases from a serialized root by pairing each function and module of
 * the current installation with the serialized aggregator that has the same UId. For every pair,
 * the factory's AggregatorItemDb has its items updated in place with realtime, event and history
 * data, and each stored history UId goes to RestoreUid on the shared UniqueIdentifierHelper. The
 * resumed aggregators are kept in a private list that BuildItemProviderDb returns as a copy.
 * AggregatorItemDbToResume must be assigned first.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Database.InternalItems;
using FENTATIA.Model.Management.Database.SerializationInstallationItemV2;

namespace FENTATIA.Model.Management.Database.Providers
{
	public class ResumeItemProviderV2 : IAggregatorItemDbProvider
	{
		public SerializableInstallationAggregatorItemDbRootV2 AggregatorItemDbToResume { get; internal set; }
		/// <summary>
		/// Persists across calls to BuildItemProviderDb, so results from earlier calls are included
		/// again and not re-added.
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

		public ResumeItemProviderV2()
		{
			_lstItemProviderDb = new List<AggregatorItemDb>();
		}

		/// <summary>
		/// Yields null when there is no root or it holds zero aggregators, and a possibly empty
		/// list otherwise.
		/// </summary>
		public IList<AggregatorItemDb> BuildItemProviderDb()
		{
			//si on a rien a resumer
			if ((AggregatorItemDbToResume?.AggregatorItemDbs.Count ?? 0) == 0)
			{
				return null;
			}

			var lstAidis = AggregatorItemDbToResume.AggregatorItemDbs.OfType<SerializableInstallationAggregatorItemDbV2>().ToList();

			// Functions are handled before modules, so on a shared UId the module is skipped by
			// the duplicate check. A repeated UId in the serialized list makes SingleOrDefault
			// throw.
			foreach (var fx in CurInstallation.AllFunctions)
			{
				SerializableInstallationAggregatorItemDbV2 aidi = lstAidis.SingleOrDefault(a => a.UId == fx.UId);
				if (aidi != null)
				{
					var aggregatorItemDb = AggregatorItemDbFactory.GetAggregatorItemDb(fx as AbstractElement, true);
					if (aggregatorItemDb != null)
						ResumeItemProviderDb(aggregatorItemDb, aidi);
				}
			}

			foreach (var module in CurInstallation.AllModules)
			{
				SerializableInstallationAggregatorItemDbV2 aidi = lstAidis.SingleOrDefault(a => a.UId == module.UId);
				if (aidi != null)
				{
					var aggregatorItemDb = AggregatorItemDbFactory.GetAggregatorItemDb(module as AbstractElement, true);
					if (aggregatorItemDb != null)
						ResumeItemProviderDb(aggregatorItemDb, aidi);
				}
			}
			return new List<AggregatorItemDb>(_lstItemProviderDb);
		}

		private void ResumeItemProviderDb(AggregatorItemDb providerDb, SerializableInstallationAggregatorItemDbV2 aggregatorItemDb)
		{
			if (providerDb == null)
				return;

			// An aggregator already in the list is not resumed again.
			if (_lstItemProviderDb.GetSingleOrDefault(ip => ip.UId == providerDb.UId, "A AggregatorItemDb has more than one occurence", "ResumeItemProvider") != null)
				return;

			var lstUiidis = aggregatorItemDb.ItemDbs.OfType<SerializableInstallationItemDbV2>().ToList();

			// The copied list holds the aggregator's own items, so setting their flags here
			// updates the aggregator. Unmatched items are left as they are.
			foreach (var itemDb in providerDb.GetLstItemDb())
			{
				var uiid = lstUiidis.SingleOrDefault(i => i.UId == itemDb.UId);
				if (uiid != null)
				{
					itemDb.IsInRealtime = uiid.IsInRealtime;
					// Null is treated as false.
					itemDb.IsInEvent = uiid.IsInEvent != null && uiid.IsInEvent.Value;
					// History is applied only when the flag is true and a serialized property
					// exists. Otherwise the item's current history state stays as it was.
					if (uiid.IsInHistory != null && uiid.IsInHistory.Value && uiid.SerializableHistoryProperty != null)
					{
						// Set before HistoryProperty is read back, since the getter hides the
						// stored value while IsInHistory and IsSetHistoryBySystem are false.
						itemDb.IsInHistory = true;
						// EnableMin and EnableMax are read from separate serialized flags.
						itemDb.HistoryProperty = new HistoryProperty(uiid.SerializableHistoryProperty.Dmd, uiid.SerializableHistoryProperty.EnableMin, uiid.SerializableHistoryProperty.EnableMax, uiid.SerializableHistoryProperty.EnableNumOfSamples);
						// Only non-null UIds are copied and passed to the helper's RestoreUid. The
						// others remain null from the constructor.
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
