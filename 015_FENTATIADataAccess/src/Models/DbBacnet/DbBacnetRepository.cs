/*
 * Saves and loads a BacnetModel's two dictionaries as rows of the DbBacnets table. Saving replaces
 * the table contents with one row per provider and per object, each serialized with
 * Newtonsoft.Json and tagged "Provider" or "Object". Loading reads every row back, deserializes it
 * by its tag and writes it into the matching dictionary of the caller's model.
 */
using System.Linq;
using FENTATIA.ObjectModel.GatewayBacnet;

namespace FENTATIA.DataAccess.Models.DbBacnet;

public class DbBacnetRepository:IDbBacnetRepository
{
    public void SaveBacnetObjects(BacnetModel objetToSave)
    {
        using var context = new DataAccessContextPx();
        context.MigrateAndSetAutodetectChanges();
        // Cleared before the new rows are added, so each save holds only the current model and
        // nothing from earlier saves.
        context.BacnetData.ClearDbSet();


        // Provider keys and object keys share the Key primary key column, so a key may not appear
        // in both lists.
        foreach (var provider in objetToSave.ProviderList)
        {
            DbBacnet DbObj=new DbBacnet();
            DbObj.Key = provider.Key;
            DbObj.ObjectType = "Provider";
            DbObj.ObjectContent = Newtonsoft.Json.JsonConvert.SerializeObject(provider.Value);
            context.BacnetData.Add(DbObj);
        }

        foreach (var obj in objetToSave.ObjectList)
        {
            DbBacnet DbObj=new DbBacnet();
            DbObj.Key = obj.Key;
            DbObj.ObjectType = "Object";
            DbObj.ObjectContent = Newtonsoft.Json.JsonConvert.SerializeObject(obj.Value);
            context.BacnetData.Add(DbObj);
        }

        context.SaveChanges();
    }

    public void LoadBacnetObjects(BacnetModel toLoad)
    {
        using var context = new DataAccessContextPx();
        context.MigrateAndSetAutodetectChanges(true);
        bool hasDb = true;
        try
        {
            // An empty table returns early and leaves toLoad untouched. If the query throws, the
            // table is treated as missing and the method also returns without loading.
            if (!context.BacnetData.Any())
                return ;
        }
        catch
        {
            hasDb = false; //no migrated
        }

        if (!hasDb)
            return ;
        
        
        foreach (DbBacnet cfg in context.BacnetData.ToList())
        {
            // Rows with any other ObjectType value are skipped.
            if (cfg.ObjectType == "Provider")
            {
                BacnetDataProvider dataObj = Newtonsoft.Json.JsonConvert.DeserializeObject<BacnetDataProvider>(cfg.ObjectContent);
                // Uses the key from the deserialized object, not the row's Key. The indexer
                // replaces an existing entry with the same key and keeps entries that have no
                // stored row.
                toLoad.ProviderList[dataObj.Key] = dataObj;
            }
            else if (cfg.ObjectType == "Object")
            {
                BacnetDataObject dataObj = Newtonsoft.Json.JsonConvert.DeserializeObject<BacnetDataObject>(cfg.ObjectContent);
                toLoad.ObjectList[dataObj.Key] = dataObj;
            }
        }
    }
}
