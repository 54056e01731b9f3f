/*
 * Saves and loads a ModbusModel's provider and object dictionaries through the DbModbuss table.
 * Saving clears the table and adds one JSON row per entry, tagged "Provider" or "Object", then
 * commits once. Loading reads all rows into a list, deserializes each by its tag and stores it
 * into the matching dictionary of the caller's model.
 */
using System.Linq;
using FENTATIA.ObjectModel.GatewayModbus;

namespace FENTATIA.DataAccess.Models.DbModbus;

public class DbModbusRepository:IDbModbusRepository
{
    public void SaveModbusObjects(ModbusModel objetToSave)
    {
        using var context = new DataAccessContextPx();
        context.MigrateAndSetAutodetectChanges();
        // Cleared first so that the saved rows match the current model exactly.
        context.ModbusData.ClearDbSet();


        foreach (var provider in objetToSave.ProviderList)
        {
            DbModbus DbObj=new DbModbus();
            DbObj.Key = provider.Key;
            DbObj.ObjectType = "Provider";
            DbObj.ObjectContent = Newtonsoft.Json.JsonConvert.SerializeObject(provider.Value);
            context.ModbusData.Add(DbObj);
        }

        // Objects share the Key primary key column with providers, so their keys must differ from
        // every provider key.
        foreach (var obj in objetToSave.ObjectList)
        {
            DbModbus DbObj=new DbModbus();
            DbObj.Key = obj.Key;
            DbObj.ObjectType = "Object";
            DbObj.ObjectContent = Newtonsoft.Json.JsonConvert.SerializeObject(obj.Value);
            context.ModbusData.Add(DbObj);
        }

        context.SaveChanges();
    }

    public void LoadModbusObjects(ModbusModel toLoad)
    {
        using var context = new DataAccessContextPx();
        context.MigrateAndSetAutodetectChanges(true);
        bool hasDb = true;
        try
        {
            // An empty table returns early. If the query throws, the table is treated as missing
            // and the load is skipped.
            if (!context.ModbusData.Any())
                return ;
        }
        catch
        {
            hasDb = false; //no migrated
        }

        if (!hasDb)
            return ;
        
        
        foreach (DbModbus cfg in context.ModbusData.ToList())
        {
            // Rows with tags other than "Provider" or "Object" are ignored.
            if (cfg.ObjectType == "Provider")
            {
                ModbusDataProvider dataObj = Newtonsoft.Json.JsonConvert.DeserializeObject<ModbusDataProvider>(cfg.ObjectContent);
                // Uses the deserialized object's Key as the dictionary key, replacing any entry
                // with the same key.
                toLoad.ProviderList[dataObj.Key] = dataObj;
            }
            else if (cfg.ObjectType == "Object")
            {
                ModbusDataObject dataObj = Newtonsoft.Json.JsonConvert.DeserializeObject<ModbusDataObject>(cfg.ObjectContent);
                toLoad.ObjectList[dataObj.Key] = dataObj;
            }
        }
    }
}
