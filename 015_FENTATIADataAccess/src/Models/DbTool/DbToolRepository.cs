/*
 * Persists the tool's element list as one row per element and restores it. Saving numbers rows
 * from 1 and stores each element as JSON with embedded type names. Loading matches each row to an
 * existing element by data type and swaps in the deserialized object only if every "$type" in its
 * JSON resolves to an allowed type.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.DataAccess.Models.DbTool {
    public class DbToolRepository : IDbToolRepository {

        public void SaveElementObjects(ToolSettingsModel objetToSave) {
            using DataAccessContextTool dbToolContext = new();
            dbToolContext.MigrateAndSetAutodetectChanges();
            // Keys restart at 1 on every save and are never generated by the database, so earlier
            // rows must be gone before AddRange; three elements get keys 1, 2, 3.
            dbToolContext.ToolData.ClearDbSet();
            int key = 1;
            // TypeNameHandling.All writes a "$type" entry so the concrete BaseData subclass can be
            // rebuilt on load.
            JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

            var db = objetToSave.Tool.Elements.Select(ele => new DbTool() {
                Key = key++,
                ProjectNum = ele.ProjectNum,
                DataType = (int)ele.DataType,
                DataJson = JsonConvert.SerializeObject(ele, settings)
            }).ToList();

            dbToolContext.ToolData.AddRange(db);
            dbToolContext.SaveChanges();
        }

        public void LoadElementObjects(ToolSettingsModel toLoad) {
            using DataAccessContextTool dbToolContext = new();
            dbToolContext.MigrateAndSetAutodetectChanges(true);
            bool ok = true;
            try {
                // An empty table, or a query that throws, returns early and leaves the current
                // elements untouched.
                if (!dbToolContext.ToolData.Any()) { return; }
            }
            catch {
                ok = false;
            }

            if (!ok) {
                return;
            }
            else {
                foreach (var dbItem in dbToolContext.ToolData) {
                    var type = dbItem.DataType;
                    // Only rows whose data type matches an element already in the list are
                    // applied, replacing the first element of that type; other rows are ignored.
                    BaseData? todel = toLoad.Tool.Elements.FirstOrDefault(o => (int)o.DataType == type);
                    if (todel != null) {
                        JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
                        var model = "";
                        try {
                            model = dbItem.DataJson;
                            // JSON naming any type outside the allowed set is skipped before
                            // deserialization, so the existing element stays.
                            if (!HasOnlyDataTypes(model)) {
                                continue;
                            }
                            var be = JsonConvert.DeserializeObject<BaseData>(model, settings);
                            // Remove and Add run only after deserialization succeeds; any
                            // exception in this block is swallowed and the old element is kept.
                            toLoad.Tool.Elements.Remove(todel);
                            toLoad.Tool.Elements.Add(be);
                        }
                        catch {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks every "$type" property at any depth. A scalar root passes. A "$type" that is not
        /// a string, or that Type.GetType cannot resolve, fails.
        /// </summary>
        private static bool HasOnlyDataTypes(string json) {
            var root = JToken.Parse(json);
            if (root is not JContainer container) { return true; }
            foreach (var prop in container.DescendantsAndSelf().OfType<JProperty>().Where(p => p.Name == "$type")) {
                var type = prop.Value.Type == JTokenType.String ? Type.GetType((string)prop.Value!, false) : null;
                if (type == null || !IsDataType(type)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Arrays are judged by element type, and closed generics by their definition plus every
        /// argument, so List&lt;T&gt; with T deriving from BaseData passes. Other accepted types
        /// derive from BaseData or share its assembly, or are primitives, enums, string, decimal,
        /// DateTime, Guid or public System.Collections.Generic/ObjectModel types.
        /// </summary>
        private static bool IsDataType(Type type) {
            if (type.IsArray) { return IsDataType(type.GetElementType()!); }
            if (type.IsGenericType && !type.IsGenericTypeDefinition) {
                return IsDataType(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsDataType);
            }
            return typeof(BaseData).IsAssignableFrom(type)
                || type.Assembly == typeof(BaseData).Assembly
                || type.IsPrimitive || type.IsEnum
                || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid)
                || type == typeof(Nullable<>)
                || (type.IsPublic && (type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel"));
        }
    }
}
