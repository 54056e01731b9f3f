/*
 * Saves and loads the car-park object list of one configuration index, opening and disposing a new
 * DataAccessContext in each call so nothing is tracked between calls. Save finds or creates the
 * manager row for that index and rebuilds its Items from the given list. Load clears the given
 * list and refills it from the stored rows, turning the stored ObjectType text back into the enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.DataAccess.Models.DbManagements.DbCarParkLlpManagers
{
    public class DbCarParkLlpManagerRepository : IDbCarParkLlpManagerRepository
    {
        public void SaveCarParkLlpManager(IList<CarParkLlpObject> objectsToSave, int currentConfigurationIndex)
        {
            using (var dbContext = new DataAccessContext())
            {
                // Include loads the stored Items with the manager, so the Clear below acts on the
                // rows already saved for this index.
                var managerCarParkLlp = dbContext.ManagerCarParkLlpData.Include(nameof(DbCarParkLlpManager.Items))
                    .SingleOrDefault(m => m.Id == currentConfigurationIndex);

                if (managerCarParkLlp == null)
                {
                    managerCarParkLlp = new DbCarParkLlpManager() { Id = currentConfigurationIndex };
                    dbContext.ManagerCarParkLlpData.Add(managerCarParkLlp);
                }
                else
                {
                    // Empties the tracked collection before the new objects are added, so the
                    // stored items are rebuilt from objectsToSave rather than merged with the old
                    // ones.
                    managerCarParkLlp.Items.Clear();
                }


                foreach (var objectToSave in objectsToSave)
                {
                    // The row key is BayId plus ManagerId, so each BayId may appear only once in
                    // objectsToSave; ObjectType is stored as the text that the enum's ToString
                    // returns.
                    var dbCarParkLlpObject = new DbCarParkLlpObject()
                    {
                        ManagerId = currentConfigurationIndex,
                        BayId = objectToSave.BayId,
                        Lane = objectToSave.Lane,
                        Line = objectToSave.Line,
                        Position = objectToSave.Position,
                        ObjectId = objectToSave.ObjectId,
                        ObjectType = objectToSave.ObjectType.ToString(),
                        Manager = managerCarParkLlp
                    };

                    managerCarParkLlp.Items.Add(dbCarParkLlpObject);
                }

                dbContext.SaveChanges();
            }
        }

        public void LoadCarParkLlpManager(IList<CarParkLlpObject> objectsToLoad, int currentConfigurationIndex)
        {
            // Cleared first, so every early return below leaves the caller with an empty list
            // rather than stale entries.
            objectsToLoad.Clear();

            using (var dbContext = new DataAccessContext())
            {
                bool tableExists = true;
                try
                {
                    // Any exception from this probe query is caught and ends the load with an
                    // empty list, the same outcome as a table with no rows.
                    bool exists = dbContext.ManagerCarParkLlpData.Include(nameof(DbCarParkLlpManager.Items)).Any();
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

                // Id is the key, so at most one manager matches; when none exists for this index
                // the list stays empty.
                var managerCarParkLlp = dbContext.ManagerCarParkLlpData.Include(nameof(DbCarParkLlpManager.Items))
                    .SingleOrDefault(m => m.Id == currentConfigurationIndex);

                if (managerCarParkLlp == null)
                {
                    return;
                }

                foreach (var existingObject in managerCarParkLlp.Items.ToList())
                {
                    var carParkLlpObject = new CarParkLlpObject
                    {
                        BayId = existingObject.BayId,
                        Lane = existingObject.Lane,
                        Line = existingObject.Line,
                        Position = existingObject.Position,
                        ObjectId = existingObject.ObjectId,
                    };

                    // Enum.Parse turns the stored text back into the enum and throws if it matches
                    // no member name or number, so renaming an enum member stops rows saved under
                    // the old name from loading.
                    carParkLlpObject.ObjectType = (ObjectType)Enum.Parse(typeof(ObjectType), existingObject.ObjectType);

                    objectsToLoad.Add(carParkLlpObject);
                }
            }
        }
    }
}
