/*
 * Keeps an in-memory set of registered options and synchronises it with the options database,
 * matching each option to a DbOption row by the triple SystemName, OwnerId and Context. Saves
 * insert a new row for an unknown option or update only the assets that need saving. Loads copy
 * row values back into the registered options. The counters _total, _done and _block are shared by
 * saves and loads to drive the progress events they publish.
 */
using Microsoft.EntityFrameworkCore;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Timers;

using FENTATIA.DataAccess.Events;
using FENTATIA.DataAccess.Models.DbOptions;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.DataAccess.Models {
    public class OptionsRepository {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        internal OptionsRepository() {
            _optionsList = new HashSet<IOptionBase>();
        }
        /// <summary>
        /// Returns the live set rather than a copy, so changes made through it skip the database
        /// deletion done by UnregisterOption.
        /// </summary>
        public HashSet<IOptionBase> Options => _optionsList;



        /// <summary>
        /// Registra un'opzione
        /// </summary>
        /// <returns>true se registrato, false se già registrato</returns>
        public bool RegisterOption( IOptionBase aggregator ) {
            // Duplicates are decided by the HashSet's default comparer, so registering the same
            // instance again leaves one entry and returns false.
            if ( !_optionsList.Contains(aggregator) ) {
                _optionsList.Add(aggregator);
                return true;
            }
            return false;
        }



        /// <summary>
        /// Annulla registrazione e cancella l'opzione dal db in caso si tratti di opzioni ripetuta
        /// </summary>
        public bool UnregisterOption(IOptionBase aggregator) {
            if (_optionsList.Contains(aggregator)) {
                _optionsList.Remove(aggregator);
                // Only options with a non-negative OwnerId lose their database row and assets;
                // others are just dropped from memory.
                if (aggregator.Identifier.OwnerId >= 0) {
                    DeleteOption(aggregator);
                }
                return true;
            }
            return false;
        }



        /// <summary>
        /// Resolved from the factory on every access rather than cached.
        /// </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();



        /// <summary>
        /// Save coming on thread pool
        /// </summary>
        public void SaveOptions() {
            // Here _total counts every registered option, so progress reports options scanned, not
            // options saved.
            _total = _optionsList.Count;
            _done = 0;
            _block = 0;
            var changed = new HashSet<IOptionBase>();
            foreach (var opt in _optionsList) {
                _done++;
                _block++;
                // _block reaches 201 before publishing and is reset, so 500 options publish at
                // _done 201 and 402.
                if (_block > 200) {
                    EvtService.Publish(new DataAccessProgressEvent(EnumDataAccessEventType.Save, _total, _done));
                    _block = 0;
                }
                var state = opt.FullAssetsState;
                // An option counts as changed only when its combined asset state is both
                // persistent and not saved.
                if (state.NeedToBeSaved()) {
                    changed.Add(opt);
                }
            }
            // When nothing changed, no database context is opened.
            if (changed.Count == 0) { return; }
            HashSet<DbOption> dboList = new();
            HashSet<DbOptionAsset> dboaList = new();
            using (var ctx = new DataAccessContextPx()) {
                ctx.MigrateAndSetAutodetectChanges(false, true);
                var dboOpt = new Dictionary<(string, int, string), DbOption>();
                // All rows are read once with their assets and indexed by the triple, avoiding one
                // query per option; TryAdd keeps the first row of any duplicate triple.
                foreach (var dbo in ctx.Options.Include(o => o.Assets)) { dboOpt.TryAdd((dbo.SystemName, dbo.OwnerId, dbo.Context), dbo); }
                foreach (var t in changed) {
                    var dbOption = dboOpt.GetValueOrDefault((t.Identifier.SystemName, t.Identifier.OwnerId, t.Identifier.Context));
                    // An option with no row gets a new DbOption built from it, and the new row's
                    // assets are queued for insertion with it.
                    if (dbOption == null) {
                        dbOption = DbOptionHelper.GetDbOption(t);
                        dboList.Add(dbOption);
                        dboaList.UnionWith(dbOption.Assets);
                    }
                    else {
                        // For an existing row, only assets needing a save are written: a name not
                        // yet stored creates a new asset, and an existing one is updated in place
                        // on the loaded row. SingleOrDefault throws if two stored assets share a
                        // name.
                        var list = (dbOption.Assets).ToList();
                        foreach (var ass in t.GetManagedAssets()) {
                            if (ass.State.NeedToBeSaved()) {
                                var asset = list.SingleOrDefault(a => a.Name == ass.Name);
                                if (asset == null) {
                                    var dba = DbOptionHelper.GetDbOptionAsset(ass, t.Identifier);
                                    if (dba != null) dbOption.Assets.Add(dba);
                                }
                                else {
                                    DbOptionHelper.SetDbOptionAsset(asset, ass);
                                }
                                ass.Save();
                            }
                        }
                    }
                    // Runs for every changed option, new or existing, before SaveChanges is
                    // called.
                    t.ResetIsNotSave();
                }
                // New rows and their assets are inserted together with the updates to existing
                // rows in one SaveChanges call.
                ctx.Options.AddRange(dboList);
                ctx.OptionAssets.AddRange(dboaList);
                ctx.SaveChanges();
                dboList.Clear();
                dboaList.Clear();
            }
        }

        /// <summary>
        /// No chunk for Runner only
        /// </summary>
        public void SaveOptionsNoChunk() {
            _done = 0;
            _block = 0;
            var changed = new HashSet<IOptionBase>();
            foreach (var opt in _optionsList) {
                var state = opt.FullAssetsState;
                if (state.NeedToBeSaved()) {
                    changed.Add(opt);
                }
            }
            // Unlike SaveOptions, _total is the number of changed options, so progress here counts
            // options saved.
            _total = changed.Count;
            // An initial event with zero done is published, then a one-second timer republishes
            // the counters while the blocking parallel save runs.
            EvtService.Publish(new DataAccessProgressEvent(EnumDataAccessEventType.Save, changed.Count, _done));
            var timer = new System.Timers.Timer();
            // Hook up the Elapsed event for the timer.   
            timer.Elapsed += OnTimedSaveEvent;
            timer.Interval = 1000;
            timer.Enabled = true;
            SaveParallelProject(changed);
            changed.Clear();
            timer.Elapsed -= OnTimedSaveEvent;
            timer.Interval = 1000;
            timer.Enabled = false;
        }
        /// <summary>
        /// Salvataggio in parallelo con async/await
        /// </summary>
        private void SaveParallelProject(HashSet<IOptionBase> changed) {
            // At most four options are saved at once, each with its own context, because a
            // DbContext does not support concurrent operations.
            var options = new ParallelOptions { MaxDegreeOfParallelism = 4 };
            // GetAwaiter().GetResult() blocks until every option is written, making the method
            // synchronous and rethrowing any worker's exception here.
            Parallel.ForEachAsync(changed, options, async (opt, ct) => {
                HashSet<DbOption> dboList = new();
                HashSet<DbOptionAsset> dboaList = new();
                using (var ctx = new DataAccessContextPx()) {
                    ctx.MigrateAndSetAutodetectChanges(false, true);
                    _done++;
                    _block++;
                    DbOption? dbOption = null;
                    // SingleOrDefaultAsync throws if two rows share the option's triple; an empty
                    // table skips the query and the option is inserted as new.
                    if (ctx.Options.Any()) {
                        Expression<Func<DbOption, bool>> expr = o => o.SystemName == opt.Identifier.SystemName
                                                        && o.OwnerId == opt.Identifier.OwnerId
                                                        && o.Context == opt.Identifier.Context;
                        dbOption = await ctx.Options.Include(o => o.Assets)
                                                     .SingleOrDefaultAsync(expr);
                    }
                    if (dbOption == null) {
                        dbOption = DbOptionHelper.GetDbOption(opt);
                        dboList.Add(dbOption);
                        dboaList.UnionWith(dbOption.Assets);
                    }
                    else {
                        // When the Assets navigation is null, no asset is written for the option,
                        // though ResetIsNotSave still runs.
                        if (dbOption.Assets != null) {
                            var list = dbOption.Assets.ToList();
                            foreach (var ass in opt.GetManagedAssets()) {
                                if (ass.State.NeedToBeSaved()) {
                                    var asset = list.SingleOrDefault(a => a.Name == ass.Name);
                                    if (asset == null) {
                                        var dba = DbOptionHelper.GetDbOptionAsset(ass, opt.Identifier);
                                        if (dba != null) dbOption.Assets.Add(dba);
                                    }
                                    else {
                                        DbOptionHelper.SetDbOptionAsset(asset, ass);
                                    }
                                    ass.Save();
                                }
                            }
                        }
                    }
                    opt.ResetIsNotSave();
                    // Each option is committed separately by its own SaveChangesAsync, so options
                    // that finish are stored even if another one fails.
                    ctx.Options.AddRange(dboList);
                    ctx.OptionAssets.AddRange(dboaList);
                    await ctx.SaveChangesAsync();
                    dboList.Clear();
                    dboaList.Clear();
                }
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Runs on a timer thread every second and publishes whatever the counters hold at that
        /// moment.
        /// </summary>
        private void OnTimedSaveEvent(object sender, ElapsedEventArgs e) {
            EvtService.Publish(new DataAccessProgressEvent(EnumDataAccessEventType.Save, _total, _done));
        }


        /// <summary>
        /// Removes the first row matching the triple together with its assets, removing the assets
        /// before the parent row. If no row matches, only the final SaveChanges runs and has
        /// nothing pending.
        /// </summary>
        private void DeleteOption( IOptionBase valueToDelete ) {
            using (var ctx = new DataAccessContextPx()) {
                ctx.MigrateAndSetAutodetectChanges(false);
                var q = ctx.Options
                            .Where(o => o.SystemName == valueToDelete.Identifier.SystemName
                                    && o.OwnerId == valueToDelete.Identifier.OwnerId
                                    && o.Context == valueToDelete.Identifier.Context)
                            .Include(o => o.Assets)
                            .FirstOrDefault();
                if (q != null) {
                    ctx.OptionAssets.RemoveRange(q.Assets);
                    ctx.Options.Remove(q);
                    ctx.SaveChanges();
                    q.Assets.Clear();
                }
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Clears only the in-memory registrations; stored rows remain in the database.
        /// </summary>
        public void ResetOptions() {
            _optionsList.Clear();
        }


        /// <summary>
        /// Load only non asset properties
        /// </summary>
        public void LoadOtherproperties() {
            // Every registered option is counted as done, including options with no row, which
            // keep their current values.
            _total = _optionsList.Count;
            _done = 0;
            _block = 0;
            using (var ctx = new DataAccessContextPx()) {
                ctx.MigrateAndSetAutodetectChanges(false);
                var dboOpt = new Dictionary<(string, int, string), DbOption>();
                // Rows are only copied from and never written back, so they are read untracked,
                // once, and indexed by the triple; TryAdd keeps the first of duplicate triples.
                foreach (var dbo in ctx.Options.AsNoTracking().Include(o => o.Assets)) { dboOpt.TryAdd((dbo.SystemName, dbo.OwnerId, dbo.Context), dbo); }
                int htBack = 0;
                foreach (var opt in _optionsList) {
                    _done++;
                    _block++;
                    if (_block > 200) {
                        FactoryEventService.GetEventService().Publish(new DataAccessProgressEvent(EnumDataAccessEventType.Load, _total, _done));
                        _block = 0;
                    }
                    if (dboOpt.TryGetValue((opt.Identifier.SystemName, opt.Identifier.OwnerId, opt.Identifier.Context), out DbOption? dbOption)) {
                        DbOptionHelper.SetModelOptions(opt, dbOption);
                        // ResetIsNotSave runs only for options that were found in the database.
                        opt.ResetIsNotSave();
                        htBack++;
                    }
                }
                // With 300 registered, 250 loaded and 260 distinct rows, at least 10 rows belong
                // to no registered option.
                _logger.Info($"LoadOtherproperties: opzioni registrate={_total}, caricate da db={htBack}, righe db={dboOpt.Count}");
            }
        }



        /// <summary>
        /// used to retrieve options for grid view
        /// </summary>
        /// <param name="optionToUpdate"></param>
        public void LoadOptionAssetsValue(ObjectModel.OptionModels.OptionBase optionToUpdate) {
            using (var ctx = new DataAccessContextPx()) {
                ctx.MigrateAndSetAutodetectChanges(false);
                // Queries a single row by the triple; if none exists, the option is left
                // unchanged, and no save state is reset here.
                DbOption? dbOption = ctx.Options.Include(o => o.Assets).Where(o => o.SystemName == optionToUpdate.Identifier.SystemName
                                                && o.OwnerId == optionToUpdate.Identifier.OwnerId
                                                && o.Context == optionToUpdate.Identifier.Context).FirstOrDefault();
                if (dbOption != null) {
                    DbOptionHelper.SetModelOptions(optionToUpdate, dbOption);
                }
            }
        }
        /// <summary>
        /// Reset database
        /// </summary>
        public void Reset() {
            using (var ctx = new DataAccessContextPx()) {
                ctx.MigrateAndSetAutodetectChanges(false);
                // Each option row is removed, then every asset row is removed by the second loop,
                // and both deletions are committed by one SaveChanges.
                foreach (var o in ctx.Options.Include(o => o.Assets)) {
                    ctx.Options.Remove(o);
                }
                foreach (var oa in ctx.OptionAssets.Select(o => o)) {
                    ctx.OptionAssets.Remove(oa);
                }
                ctx.SaveChanges();
            }
        }



        private readonly HashSet<IOptionBase> _optionsList;
        /// <summary>
        /// _done and _block are incremented during saves and loads, and _block counts items since
        /// the last published progress event.
        /// </summary>
        private int _total;
        private int _done;
        private int _block;
    }
}
