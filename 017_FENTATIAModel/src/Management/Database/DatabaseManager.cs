/*
 * Holds one list of aggregators, each with its logged items, and drives it through tokens: every
 * public call builds a request from the factory and hands it to the inherited ProcessToken, and
 * OnProcessToken answers it. Compile replaces the list with a freshly built one and carries over
 * matching choices. The window reads detached user copies and writes them back by id through Save.
 * Serialization writes the list out as XML for the configuration file or the installation, and
 * deserialization replaces the list wholesale. Every path here that changes a history property
 * then calls UpdateHistoryUIds, so the output ids match the enabled outputs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Database.ExternalItems;
using FENTATIA.Model.Management.Database.InternalItems;
using FENTATIA.Model.Management.Database.Providers;
using FENTATIA.Model.Management.Database.SerializationInstallationItem;
using FENTATIA.Model.Management.Database.SerializationInstallationItemV2;
using FENTATIA.Model.Management.Database.SerializationItem;
using FENTATIA.Model.Management.Database.Tokens.Request;
using FENTATIA.Model.Management.Database.Tokens.Response;
using FENTATIA.Model.Management.Tokens;

namespace FENTATIA.Model.Management.Database
{
    /// <summary>
    /// Keeps, per function and module (aggregator), the signals (items) the controller's database
    /// logs: in history (with a storage period and optional min/max and sample count), in events and
    /// in real time. A compile rebuilds the aggregators from the installation and keeps the user's
    /// choices; the window reads and saves them; they are written to the configuration file and to
    /// the installation, and restored from it.
    /// </summary>
    public class DatabaseManager : Manager
    {
        /// <summary>
        /// The only state. Compile, save and copy update it; deserialization and reset replace it.
        /// Every lookup is by aggregator UId and takes the first match.
        /// </summary>
        private List<AggregatorItemDb> _lstAggregatorItemDb = new List<AggregatorItemDb>();

        public static DatabaseManager Instance { get; private set; }

        /// <summary>
        /// Runs once before first use, so Instance is set before any caller reads it; the private
        /// constructor keeps other instances from being made.
        /// </summary>
        static DatabaseManager()
        {
            if (Instance == null) { Instance = new DatabaseManager(); }
        }

        private DatabaseManager()
        {
        }

        /// <summary>
        /// Source of fresh ids for history outputs, fetched anew on each use.
        /// </summary>
        private static UniqueIdentifierHelper UniqueIdentifierManager => UniqueIdentifierHelper.GetInstance();

        #region Calls

        public TokenResponse ProcessCompile()
        {
            return ProcessToken(TokenFactory.Compile(new CompileItemProvider()));
        }

        public GetAggregatorItemDbResponse ProcessGetAggregatorItemDb()
        {
            // The as cast gives null if the answer is any other response type.
            return ProcessToken(TokenFactory.GetAggregatorItemDbRequest()) as GetAggregatorItemDbResponse;
        }

        public TokenResponse ProcessSave(IList<UserAggregatorItemDb> lstUserAggregatorItemDb)
        {
            // A null list is ignored by OnSave.
            return ProcessToken(TokenFactory.Save(lstUserAggregatorItemDb));
        }

        /// <summary>
        /// Gives the copy of an element the source's logging choices (history, events, real time)
        /// on the signals copied from the source's; a source not compiled yet has none to give.
        /// </summary>
        public void CopyAggregator(Core.AbstractElement source, Core.AbstractElement copy, IDictionary<int, int> signalCopyMatch)
        {
            var from = _lstAggregatorItemDb.FirstOrDefault(a => a.UId == source.UId);
            // The copy's aggregator is built fresh from the element; nothing happens when the
            // source has no aggregator or the factory gives none.
            var to = from == null ? null : AggregatorItemDbFactory.GetAggregatorItemDb(copy);
            if (to == null)
                return;
            foreach (var item in from.GetLstItemDb())
            {
                // signalCopyMatch maps a source item UId to its copy's UId; source items with no
                // entry, or whose copy has no such item, are skipped.
                var target = signalCopyMatch.TryGetValue(item.UId, out var copyUId) ? to.GetItemDb(copyUId) : null;
                if (target == null)
                    continue;
                target.IsInHistory = item.IsInHistory;
                target.IsInEvent = item.IsInEvent;
                target.IsInRealtime = item.IsInRealtime;
                var hp = item.GetHistoryProperty();
                // History set by the system on the copy is kept. Otherwise a new object is made,
                // so later edits to the copy's history leave the source's alone.
                if (hp != null && !target.IsSetHistoryBySystem)
                    target.HistoryProperty = new HistoryProperty(hp.Dmd, hp.EnableMin, hp.EnableMax, hp.EnableNumOfSamples);
                UpdateHistoryUIds(target);
            }
            // Any earlier entry with the copy's UId is dropped before the new one is added, so the
            // list holds one aggregator per id.
            _lstAggregatorItemDb.RemoveAll(a => a.UId == to.UId);
            _lstAggregatorItemDb.Add(to);
        }

        #endregion Calls

        /// <summary>
        /// Unknown tokens, compile and save get null.
        /// </summary>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case CompileRequest request:
                    OnCompile(request);
                    return null;
                case GetAggregatorItemDbRequest request:
                    return new GetAggregatorItemDbResponse(request, _lstAggregatorItemDb.Select(ToUser).ToList());
                case SaveRequest request:
                    OnSave(request.LstUserAggregatorItemDb);
                    return null;
                case SerializationDatabaseRequest request:
                    // Both serialization cases return the XML text in the response.
                    return new SerializationTokenResponse(request, Serialize(GetConfigurationRoot()));
                case SerializationInstallationDatabaseV2Request request:
                    return new SerializationTokenResponse(request, Serialize(GetInstallationRootV2()));
                case DeSerializationInstallationV2TokenRequest request:
                    // Replaces the whole list. An empty document gives the provider a null root;
                    // if the provider builds nothing, the list becomes empty rather than keeping
                    // the previous one.
                    _lstAggregatorItemDb = new ResumeItemProviderV2
                    {
                        AggregatorItemDbToResume = Deserialize<SerializableInstallationAggregatorItemDbRootV2>(request.TheDoc)
                    }.BuildItemProviderDb()?.ToList() ?? new List<AggregatorItemDb>();
                    return new DeSerializationTokenResponse(request);
                case DeSerializationInstallationTokenRequest request:
                    // Same as above, for the earlier installation format.
                    _lstAggregatorItemDb = new ResumeItemProvider
                    {
                        AggregatorItemDbToResume = Deserialize<SerializableInstallationAggregatorItemDbRoot>(request.TheDoc)
                    }.BuildItemProviderDb()?.ToList() ?? new List<AggregatorItemDb>();
                    return new DeSerializationTokenResponse(request);
                case GetUsedItemDbUidTokenRequest request:
                    // ToList runs the lazy GetHistoryUIds before the response leaves.
                    return new GetUsedItemDbUidTokenResponse(request, GetHistoryUIds().ToList());
                case GetInternalUsedUidTokenRequest request:
                    return new GetInternalUsedUidTokenResponse(request,
                        _lstAggregatorItemDb.SelectMany(a => new[] { a.UId }.Concat(a.GetLstItemDb().Select(i => i.UId))).Distinct().ToList());
            }

            return null;
        }

        protected override void OnReset()
        {
            // Each aggregator is reset before the list is dropped, so holders of old references
            // see reset objects.
            _lstAggregatorItemDb.ForEach(a => a.Reset());
            _lstAggregatorItemDb = new List<AggregatorItemDb>();
        }

        /// <summary>
        /// Rebuilds the aggregators from the provider; items that were there before keep their
        /// history, event and real-time choices. Items set in history by the user take the
        /// installation's storage period; the outputs of the history get their ids.
        /// </summary>
        private void OnCompile(CompileRequest request)
        {
            // A null provider or null build leaves the previous list untouched.
            var built = request.AggregatorItemDbProvider?.BuildItemProviderDb();
            if (built == null)
                return;

            foreach (var aggregator in built)
            {
                // Matched by UId. An aggregator new to this compile has no old one, so its items
                // keep what the provider built.
                var old = _lstAggregatorItemDb.FirstOrDefault(a => a.UId == aggregator.UId);
                foreach (var itemDb in aggregator.GetLstItemDb())
                {
                    var oldItem = old?.GetItemDb(itemDb.UId);
                    if (oldItem != null)
                    {
                        itemDb.IsInHistory = oldItem.IsInHistory;
                        itemDb.IsInEvent = oldItem.IsInEvent;
                        itemDb.IsInRealtime = oldItem.IsInRealtime;
                        // System-set history is not overwritten. Otherwise the old property object
                        // itself is reused, so its output ids survive the compile.
                        if (oldItem.GetHistoryProperty() != null && !itemDb.IsSetHistoryBySystem)
                            itemDb.HistoryProperty = oldItem.GetHistoryProperty();
                    }
                    // Runs after the restore, so the restored property cannot replace what SetDmd
                    // sets.
                    if (request.UIOption != null)
                        itemDb.SetDmd(request.UIOption.Dmd);
                    // Runs last, so ids are allocated for the enables that were finally chosen.
                    UpdateHistoryUIds(itemDb);
                }
            }

            // Aggregators missing from the new build are dropped along with their choices.
            _lstAggregatorItemDb = built.ToList();
        }

        private static void UpdateHistoryUIds(ItemDb itemDb)
        {
            // Existing ids are kept, enabled outputs without an id get a new one, and disabled
            // outputs lose theirs. UIdDmd is always present once a property exists.
            var hp = itemDb.HistoryProperty;
            if (hp == null)
                return;
            hp.UIdDmd ??= UniqueIdentifierManager.GetNewId();
            // For example, EnableMax true with UIdMax null gets a new id; with UIdMax 12 it keeps
            // 12; EnableMax false sets UIdMax to null whatever it was.
            hp.UIdMax = hp.EnableMax ? hp.UIdMax ?? UniqueIdentifierManager.GetNewId() : null;
            hp.UIdMin = hp.EnableMin ? hp.UIdMin ?? UniqueIdentifierManager.GetNewId() : null;
            hp.UIdNumOfSamples = hp.EnableNumOfSamples ? hp.UIdNumOfSamples ?? UniqueIdentifierManager.GetNewId() : null;
        }

        /// <summary>
        /// Copies the window's choices onto the items with the same ids.
        /// </summary>
        private void OnSave(IList<UserAggregatorItemDb> lstUserAggregatorItemDb)
        {
            // A null list changes nothing.
            if (lstUserAggregatorItemDb == null)
                return;

            foreach (var userAggregator in lstUserAggregatorItemDb)
            {
                // Aggregators and items sent by the window that are no longer in the list are
                // ignored.
                var aggregator = _lstAggregatorItemDb.FirstOrDefault(a => a.UId == userAggregator.UId);
                if (aggregator == null)
                    continue;
                foreach (var userItem in userAggregator.GetLstItemDb())
                {
                    var itemDb = aggregator.GetItemDb(userItem.UId);
                    if (itemDb == null)
                        continue;
                    itemDb.IsInHistory = userItem.IsInHistory;
                    itemDb.IsInEvent = userItem.IsInEvent;
                    itemDb.IsInRealtime = userItem.IsInRealtime;
                    var userHp = userItem.HistoryProperty;
                    // An item whose history is set by the system keeps it; only its flags follow
                    // the window.
                    if (userHp != null && !itemDb.IsSetHistoryBySystem)
                    {
                        // An item with no history yet gets one with every output off, and the next
                        // lines then set the outputs.
                        var hp = itemDb.GetHistoryProperty() ?? new HistoryProperty(userHp.Dmd, false, false, false);
                        hp.Dmd = userHp.Dmd;
                        // The window has one flag for min and max, so both follow it.
                        hp.EnableMin = hp.EnableMax = userHp.EnableMinMax;
                        hp.EnableNumOfSamples = userHp.EnableNumOfSamples;
                        itemDb.HistoryProperty = hp;
                    }
                    UpdateHistoryUIds(itemDb);
                }
            }
        }

        /// <summary>
        /// Builds new objects, so edits made in the window do not touch the manager until Save
        /// copies them back by id. IsAvailable is always true here.
        /// </summary>
        private static UserAggregatorItemDb ToUser(AggregatorItemDb aggregator)
        {
            var user = new UserAggregatorItemDb
            {
                UId = aggregator.UId,
                Name = aggregator.Name,
                Kind = (UserAggregatorItemDb.KindOfAggregator)aggregator.Kind
            };
            foreach (var itemDb in aggregator.GetLstItemDb())
            {
                var hp = itemDb.GetHistoryProperty();
                user.AddItemDb(new UserItemDb
                {
                    UId = itemDb.UId,
                    Name = itemDb.Name,
                    IsAvailable = true,
                    IsInHistory = itemDb.IsInHistory,
                    IsSetHistoryBySystem = itemDb.IsSetHistoryBySystem,
                    IsInEvent = itemDb.IsInEvent,
                    IsInRealtime = itemDb.IsInRealtime,
                    IsUsed = itemDb.IsUsed,
                    IsAnalogue = itemDb.IsAnalogue,
                    Owner = user,
                    HistoryProperty = hp == null ? null : new UserHistoryProperty(hp.Dmd, hp.EnableMin || hp.EnableMax, hp.EnableNumOfSamples)
                });
            }
            return user;
        }

        /// <summary>
        /// An iterator that runs only when enumerated. For each item with a history property it
        /// yields the non-null ids in the order UIdDmd, max, min, sample count.
        /// </summary>
        private IEnumerable<int> GetHistoryUIds()
        {
            foreach (var itemDb in _lstAggregatorItemDb.SelectMany(a => a.GetLstItemDb()))
            {
                var hp = itemDb.HistoryProperty;
                if (hp == null)
                    continue;
                foreach (var uid in new[] { hp.UIdDmd, hp.UIdMax, hp.UIdMin, hp.UIdNumOfSamples })
                    if (uid.HasValue)
                        yield return uid.Value;
            }
        }

        #region Serialization

        /// <summary>
        /// The database part of the configuration file: the published items of each aggregator.
        /// </summary>
        private SerializableAggregatorItemDbRoot GetConfigurationRoot()
        {
            var root = new SerializableAggregatorItemDbRoot();
            // Only published aggregators, and within them only published items, are written.
            foreach (var aggregator in _lstAggregatorItemDb.Where(a => a.IsPublished))
            {
                var sAggregator = new SerializableAggregatorItemDb { UId = aggregator.UId, Name = aggregator.Name };
                foreach (var itemDb in aggregator.GetLstItemDb().Where(i => i.IsPublished))
                {
                    var hp = itemDb.HistoryProperty;
                    sAggregator.ItemDbs.Add(new SerializableItemDb
                    {
                        UId = itemDb.UId,
                        Name = itemDb.Name,
                        IsInEvent = itemDb.IsInEvent ? true : null,
                        IsCounter = itemDb.IsCounter ? true : null,
                        SerializableHistoryProperty = hp == null || !itemDb.IsInHistory ? null : new SerializableHistoryProperty
                        {
                            Dmd = hp.Dmd,
                            UIdDmd = hp.UIdDmd,
                            UIdMax = hp.UIdMax,
                            UIdMin = hp.UIdMin,
                            UIdNumOfSamples = hp.UIdNumOfSamples
                        }
                    });
                }
                root.AggregatorItemDbs.Add(sAggregator);
            }
            return root;
        }

        /// <summary>
        /// What the installation keeps: every item with a choice, so the choices are restored on load.
        /// </summary>
        private SerializableInstallationAggregatorItemDbRootV2 GetInstallationRootV2()
        {
            var root = new SerializableInstallationAggregatorItemDbRootV2();
            // Unlike the configuration, real-time aggregators and items are kept even when
            // unpublished. Every flag and enable is written, so a load can restore them.
            foreach (var aggregator in _lstAggregatorItemDb.Where(a => a.IsPublished || a.IsInRealtime))
            {
                var sAggregator = new SerializableInstallationAggregatorItemDbV2 { UId = aggregator.UId, Name = aggregator.Name, IsPublished = aggregator.IsPublished };
                foreach (var itemDb in aggregator.GetLstItemDb().Where(i => i.IsPublished || i.IsInRealtime))
                {
                    var hp = itemDb.GetHistoryProperty();
                    sAggregator.ItemDbs.Add(new SerializableInstallationItemDbV2
                    {
                        UId = itemDb.UId,
                        Name = itemDb.Name,
                        IsInEvent = itemDb.IsInEvent,
                        IsInHistory = itemDb.IsInHistory,
                        IsPublished = itemDb.IsPublished,
                        IsInRealtime = itemDb.IsInRealtime,
                        SerializableHistoryProperty = hp == null ? null : new SerializableInstallationHistoryPropertyV2
                        {
                            Dmd = hp.Dmd,
                            UIdDmd = hp.UIdDmd,
                            UIdMax = hp.UIdMax,
                            UIdMin = hp.UIdMin,
                            UIdNumOfSamples = hp.UIdNumOfSamples,
                            EnableMin = hp.EnableMin,
                            EnableMax = hp.EnableMax,
                            EnableNumOfSamples = hp.EnableNumOfSamples
                        }
                    });
                }
                root.AggregatorItemDbs.Add(sAggregator);
            }
            return root;
        }

        private static string Serialize<T>(T root)
        {
            using (var writer = new StringWriter())
            {
                // The root type chosen by the caller decides the XML shape.
                new XmlSerializer(typeof(T)).Serialize(writer, root);
                return writer.ToString();
            }
        }

        /// <summary>
        /// A missing or empty document gives null instead of throwing; text that is not the
        /// expected XML still makes XmlSerializer throw.
        /// </summary>
        private static T Deserialize<T>(StringBuilder theDoc) where T : class
        {
            if (theDoc == null || theDoc.Length == 0)
                return null;
            using (var reader = new StringReader(theDoc.ToString()))
            {
                return new XmlSerializer(typeof(T)).Deserialize(reader) as T;
            }
        }

        #endregion Serialization
    }
}
