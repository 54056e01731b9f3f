/*
 * Saves and loads the InfoList of an ElementModel through the DbElements table. Saving clears the
 * table and writes one row per element, numbering the Key values from 1 and storing Tool as JSON.
 * Loading adds an ElementInfo to the caller's list for every row whose Tool deserializes, and logs
 * the rows that fail.
 */
using System.Linq;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.Element;

namespace FENTATIA.DataAccess.Models.DbElement;

public class DbElementRepository:IDbElementRepository
{
    private static readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

    public void SaveElementObjects(ElementModel objetToSave)
    {
        using var context = new DataAccessContextPx();
        context.MigrateAndSetAutodetectChanges();
        context.ElementData.ClearDbSet();
        int i = 1;
        foreach (var obj in objetToSave.InfoList)
        {
            DbElement DbObj=new DbElement();
            // Keys follow list order: the first element gets 1 and the third gets 3. Key only
            // makes rows unique, while the element's own identity is kept in Id.
            DbObj.Key = i++;
            DbObj.Id = obj.Id;
            DbObj.ObjectType =(int) obj.ObjectType;
            DbObj.Tool = Newtonsoft.Json.JsonConvert.SerializeObject(obj.Tool);
            context.ElementData.Add(DbObj);
        }

        context.SaveChanges();
    }

    public void LoadElementObjects(ElementModel toLoad)
    {
        using var context = new DataAccessContextPx();
        context.MigrateAndSetAutodetectChanges(true);
        bool hasDb = true;
        try
        {
            // An empty table returns early. If the query throws, the table is treated as missing
            // and nothing is loaded.
            if (!context.ElementData.Any())
                return ;
        }
        catch
        {
            hasDb = false; //no migrated
        }

        if (!hasDb)
            return ;
        
        // Loaded elements are appended, so anything already in InfoList stays and a second load
        // adds duplicates.
        foreach (var cfg in context.ElementData)
        {
            var dataObj=new ElementInfo();
            dataObj.Id = cfg.Id;
            // The stored integer is cast to the enum without a range check.
            dataObj.ObjectType=(ElementEnum.ObjEnum)cfg.ObjectType;
            
            try
            {
                dataObj.Tool =
                    Newtonsoft.Json.JsonConvert.DeserializeObject<ElementDataTool>(cfg.Tool);
            
                toLoad.InfoList.Add(dataObj);
            }
            catch
            {                
                // Only a Tool that fails to deserialize is logged; that row is skipped and loading
                // continues with the next one.
                var error = $"Error on reading elements ! Id={dataObj.Id} ObjectType={dataObj.ObjectType}";
                _log.AddError(error,"DataAccess");
            }
           
        }

    }
}
