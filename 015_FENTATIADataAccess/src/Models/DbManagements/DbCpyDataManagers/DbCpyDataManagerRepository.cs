/*
 * Persists the whole CpyData object model as a single manager row holding a flat list of JSON
 * items, each tagged with the short class name of its object type. Save serialises the nine object
 * lists in a fixed order into items with consecutive Ids and stores them under manager Id 1. Load
 * probes the table, takes the first manager row and routes each item into the matching list by its
 * tag. Both sides build the tags with nameof, so a save and a later load only match while the
 * class names stay the same.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using FENTATIA.ObjectModel.Management.CpyDataManager;
using Newtonsoft.Json;

namespace FENTATIA.DataAccess.Models.DbManagements.DbCpyDataManagers
{
    /// <summary>
    /// Wrapper class for CpyDataManager: used to Save Load configuration to/from Database via EntityFramework
    /// </summary>
    public class DbCpyDataManagerRepository : IDbCpyDataManagerRepository
    {
        /// <summary>
        /// Saves Manager into database
        /// </summary>
        public void SaveCpyDataManager(CpyDataManagerObjectModel objetToSave)
        {
            using (var dbContext = new DataAccessContext())
            {
                dbContext.ManagerCpyData.ClearDbSet();

                // Always Id 1, so the repository keeps one manager record, and LoadCpyDataManager
                // reads whichever manager row it gets first.
                DbCpyDataManager managerCpyData = new DbCpyDataManager() { Id = 1 };

                // One counter runs across all nine lists, so item Ids are unique within the
                // manager; with 2 sensors and 1 display, the sensors get Ids 1 and 2 and the
                // display gets 3, and the functions continue from 4.
                int identityNr = 1;

                // Each item holds the object as Newtonsoft JSON with default settings plus a tag
                // from nameof, which is the class name without namespace, for example
                // SensorObject.
                foreach (SensorObject sensorObject in objetToSave.SensorsList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(SensorObject),
                        ObjectContent = JsonConvert.SerializeObject(sensorObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }

                foreach (DisplayObject displayObject in objetToSave.DisplaysList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(DisplayObject),
                        ObjectContent = JsonConvert.SerializeObject(displayObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }

                foreach (FunctionObject functionObject in objetToSave.FunctionsList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(FunctionObject),
                        ObjectContent = JsonConvert.SerializeObject(functionObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }

                foreach (GroupObject groupObject in objetToSave.GroupsList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(GroupObject),
                        ObjectContent = JsonConvert.SerializeObject(groupObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }

                foreach (BayObject bayObject in objetToSave.BaysList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(BayObject),
                        ObjectContent = JsonConvert.SerializeObject(bayObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }

                // The remaining loops use var but follow the same pattern; the tag still comes
                // from nameof of the class named in the initializer, not from the element's
                // runtime type.
                foreach (var groupCompositionObject in objetToSave.GroupCompositionsList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(GroupCompositionObject),
                        ObjectContent = JsonConvert.SerializeObject(groupCompositionObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }

                foreach (var knownErrorObject in objetToSave.KnownErrorsList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(KnownErrorObject),
                        ObjectContent = JsonConvert.SerializeObject(knownErrorObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }


                foreach (var totemObject in objetToSave.TotemsList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(TotemObject),
                        ObjectContent = JsonConvert.SerializeObject(totemObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }


                foreach (var zoneCounterObject in objetToSave.ZoneCountersList)
                {
                    DbCpyDataItem dbCpyDataItem = new DbCpyDataItem()
                    {
                        Id = identityNr++,
                        ObjectTypeName = nameof(ZoneCounterObject),
                        ObjectContent = JsonConvert.SerializeObject(zoneCounterObject)
                    };

                    managerCpyData.Items.Add(dbCpyDataItem);
                }


                // Adding the parent also adds the items attached to its collection, and all of
                // them are written in this one SaveChanges call.
                dbContext.ManagerCpyData.Add(managerCpyData);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Loads Manager from Database
        /// </summary>
        public void LoadCpyDataManager(CpyDataManagerObjectModel objectToLoad)
        {
            // Appends to the lists already in objectToLoad without clearing them; nothing is added
            // when the probe fails, when the table has no rows or when no tag matches.
            using (var dbContext = new DataAccessContext())
            {
                bool tableExists = true;
                try
                {
                    // Any exception from this probe query is swallowed and ends the load with
                    // nothing added to objectToLoad.
                    bool exists = dbContext.ManagerCpyData.Include(nameof(DbCpyDataManager.Items)).Any();
                    if (!exists)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    tableExists = false;
                }

                if (!tableExists)
                {
                    return;
                }

                // First cannot find an empty set here, because the probe above already found at
                // least one manager; if several exist, only the first returned is read.
                DbCpyDataManager managerCpyData = dbContext.ManagerCpyData.Include(nameof(DbCpyDataManager.Items)).First();

                // Each item's tag is compared with the same nameof strings used in
                // SaveCpyDataManager, in the same order of types; an item whose tag matches none
                // of the nine branches is skipped without an error.
                foreach (var dbObject in managerCpyData.Items.ToList())
                {
                    if (dbObject.ObjectTypeName == nameof(SensorObject))
                    {
                        // DeserializeObject rebuilds the object from its JSON, and under
                        // Newtonsoft's default settings any JSON property the type no longer has
                        // is ignored rather than raising an error.
                        SensorObject sensorObj = JsonConvert.DeserializeObject<SensorObject>(dbObject.ObjectContent);
                        objectToLoad.SensorsList.Add(sensorObj);
                    }
                    else if (dbObject.ObjectTypeName == nameof(DisplayObject))
                    {
                        DisplayObject displayObj = JsonConvert.DeserializeObject<DisplayObject>(dbObject.ObjectContent);
                        objectToLoad.DisplaysList.Add(displayObj);
                    }
                    else if (dbObject.ObjectTypeName == nameof(FunctionObject))
                    {
                        FunctionObject functionObj = JsonConvert.DeserializeObject<FunctionObject>(dbObject.ObjectContent);
                        objectToLoad.FunctionsList.Add(functionObj);
                    }
                    else if (dbObject.ObjectTypeName == nameof(GroupObject))
                    {
                        GroupObject groupObj = JsonConvert.DeserializeObject<GroupObject>(dbObject.ObjectContent);
                        objectToLoad.GroupsList.Add(groupObj);
                    }
                    else if (dbObject.ObjectTypeName == nameof(BayObject))
                    {
                        BayObject bayObj = JsonConvert.DeserializeObject<BayObject>(dbObject.ObjectContent);
                        objectToLoad.BaysList.Add(bayObj);
                    }
                    else if (dbObject.ObjectTypeName == nameof(GroupCompositionObject))
                    {
                        GroupCompositionObject groupCompObj = JsonConvert.DeserializeObject<GroupCompositionObject>(dbObject.ObjectContent);
                        objectToLoad.GroupCompositionsList.Add(groupCompObj);
                    }
                    else if (dbObject.ObjectTypeName == nameof(KnownErrorObject))
                    {
                        KnownErrorObject knownErrObj = JsonConvert.DeserializeObject<KnownErrorObject>(dbObject.ObjectContent);
                        objectToLoad.KnownErrorsList.Add(knownErrObj);
                    }
                    else if (dbObject.ObjectTypeName == nameof(TotemObject))
                    {
                        TotemObject totemObj = JsonConvert.DeserializeObject<TotemObject>(dbObject.ObjectContent);
                        objectToLoad.TotemsList.Add(totemObj);
                    }
                    else if (dbObject.ObjectTypeName == nameof(ZoneCounterObject))
                    {
                        ZoneCounterObject zoneCountObj = JsonConvert.DeserializeObject<ZoneCounterObject>(dbObject.ObjectContent);
                        objectToLoad.ZoneCountersList.Add(zoneCountObj);
                    }
                }
            }
        }
    }
}
