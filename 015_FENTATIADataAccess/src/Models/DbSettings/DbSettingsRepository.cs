/*
 * Stores the project settings as one JSON row per settings element and reads them back into an
 * existing model. Saving replaces the whole table; loading only overwrites elements that the model
 * already holds, matched by project number and data type.
 */
using Newtonsoft.Json;

using NLog;

using System.Collections.Generic;
using System.Linq;

using FENTATIA.DataAccess;

using FENTATIA.Extensions;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.DataAccess.Models.DbSettings
{
    public class DbSettingsRepository : IDbSettingsRepository
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        public void SaveElementObjects(ProjectSettingsModel objetToSave)
        {
            _log.AddInfo("Start saving settings", TraceFeatures.DataAccess);
            using (var dgi = new DataAccessContext())
            {
                dgi.MigrateAndSetAutodetectChanges(false);

                // SaveChanges here writes the clearing before any row is added, so the keys
                // numbered from 1 below start on an empty table.
                dgi.SettingsData.ClearDbSet();
                dgi.SaveChanges();

                // Keys run across all projects: two projects with 3 and 2 elements get keys 1 to
                // 5.
                int key = 1;
                foreach (SettingsElements settingsElements in objetToSave.Project)
                    foreach (BaseData baseData in settingsElements.Elements)
                    {
                        DbSettings dbSettings = new DbSettings();
                        dbSettings.Key = key++;
                        dbSettings.ProjectNum = baseData.ProjectNum;
                        dbSettings.DataType = (int)baseData.DataType;
                        try
                        {
                            // TypeNameHandling.All writes the concrete type into the JSON, which
                            // lets the load step rebuild the right BaseData subclass.
                            JsonSerializerSettings settings = new JsonSerializerSettings
                            {
                                TypeNameHandling = TypeNameHandling.All
                            };
                            dbSettings.DataJson = JsonConvert.SerializeObject(baseData, settings);
                        }
                        catch
                        {
                            string msg = string.Format("Error on saving settings ! ProjectNum={0} DataType={1}", baseData.ProjectNum, baseData.DataType.ToString());
                            _log.AddError(msg, TraceFeatures.DataAccess);
                        }
                        dgi.SettingsData.Add(dbSettings);
                    }
                // All new rows are written in this single SaveChanges call.
                dgi.SaveChanges();
            }
            _log.AddInfo("Settings saved", TraceFeatures.DataAccess);
        }


        public bool LoadElementObjects(ProjectSettingsModel toLoad)
        {
            bool result = true;

            using (DataAccessContext dgi = new DataAccessContext())
            {
                bool validDbSettings = true;
                try
                {
                    // An empty table leaves the model untouched and counts as success; a failing
                    // query, handled just below, also returns true.
                    if (!dgi.SettingsData.Any())
                        return result;
                }
                catch
                {

                    validDbSettings = false;
                }
                if (!validDbSettings)
                    return result;

                foreach (DbSettings dbItem in dgi.SettingsData)
                {
                    var selected = toLoad.Project.FirstOrDefault(o => o.Number == dbItem.ProjectNum);
                    if (selected != null)
                    {
                        // DataType is compared as its integer value, since that is how it is
                        // stored in the row.
                        BaseData currentDataType = selected.Elements.FirstOrDefault(o => (int)o.DataType == dbItem.DataType);
                        if (currentDataType != null)
                        {
                            JsonSerializerSettings settings = new JsonSerializerSettings
                            {
                                TypeNameHandling = TypeNameHandling.All
                            };
                            try
                            {
                                // The deserialized element replaces the existing one; the old one
                                // is removed and the new one appended, so it moves to the end of
                                // the list.
                                BaseData toAdd = JsonConvert.DeserializeObject<BaseData>(dbItem.DataJson, settings);
                                selected.Elements.Remove(currentDataType);
                                selected.Elements.Add(toAdd);
                            }
                            catch
                            {
                                string msg = string.Format("Error on reading settings ! ProjectNum={0} DataType={1}", currentDataType.ProjectNum, currentDataType.DataType.ToString());
                                _log.AddError(msg, TraceFeatures.DataAccess);

                                // The first unreadable row stops loading and returns false;
                                // elements already replaced by earlier rows stay replaced.
                                result = false;

                                return result;
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
