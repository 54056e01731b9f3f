/*
 * Keeps an in-memory tree for one driver, with configurations under the driver item, groups and
 * nested sub-groups under configurations, and variables and frames under groups; trends and
 * superframes hang off configurations. LoadFromDb reads that tree through the injected query
 * object, going down only as many levels as TreeDeepLevel allows and setting each child's Parent
 * as it goes. SaveToDb replaces the stored driver by deleting and then inserting inside one
 * transaction. The Add, Delete, Create and Insert methods edit the tree in memory, using each
 * node's Parent to reach the list that owns it, and take new ids from the ids already in the tree.
 * Failures are caught, written to the console, reported through the DriverNotificator singleton
 * and turned into a false or null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.Helpers;
using FENTATIA.Extensions;

namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
    /// <summary>
    /// Holds no shared state apart from the query object, the last loaded driver and the load
    /// depth, so one instance can edit any DriverItem passed to it; only LoadFromDb, SaveToDb and
    /// DeleteFromDb use the query object.
    /// </summary>
    public class DriverTree : IDriverTree
    {

        /// <summary>
        /// Load depth, in ascending order: the loaders test it with &gt;=, so each level includes
        /// everything below it. CFG adds configurations; GRP adds groups, sub-groups, frames and
        /// superframes; VAR and MAX also add variables.
        /// </summary>
        public enum TreeDeepEnum
        {            
            ROOT, //Driver only general info
            CFG,  //cfg + general
            GRP,  //Groups + general configs
            TRN,
            VAR,  //variables + groups + general
            MAX
        };
        /// <summary>
        /// Starts at MAX, so a new instance loads the whole tree unless a caller lowers the depth
        /// before calling LoadFromDb.
        /// </summary>
        public TreeDeepEnum TreeDeepLevel { get; set; } = TreeDeepEnum.MAX;

        /// <summary>
        /// Stays null unless the first constructor is given a query object, and every database
        /// method calls through it.
        /// </summary>
        private IDbDriverEditorQueries _driverDbQuery;
        /// <summary>
        /// Holds the result of the latest LoadFromDb call; it is reset to null when that call
        /// fails.
        /// </summary>
        private DriverItem _driverItem = null;

        /// <summary>
        /// The query object is optional here, but it must be set before LoadFromDb, SaveToDb or
        /// DeleteFromDb is called.
        /// </summary>
        public DriverTree (IDbDriverEditorQueries drvDbQry = null)
        {
            _driverDbQuery = drvDbQry;
        }
        /// <summary>
        /// Leaves the query object unset, which suits callers that only build or edit trees in
        /// memory.
        /// </summary>
        public DriverTree()
        {
            
        }
       
        // Return Null, if no data for the driver hash
        public DriverItem LoadFromDb(string driverHash, VmucDriverLanguageType vmucDriverLanguageId = VmucDriverLanguageType.ENGLISH)
        {
            // The language is set on the query object before NodeGeneralGet starts the chain of
            // node queries.
            try
            {
                _driverDbQuery.DbLanguageSet(vmucDriverLanguageId);
                _driverItem = this.NodeGeneralGet(driverHash);
            }
            catch (Exception ex)
            {
                // A failed load also returns null, so the caller gets the same result as for an
                // unknown hash and must check the notification list to tell the two apart.
                _driverItem = null;
                DebugHelper.PrintDevelopDebugLog(ex.Message, DebugHelper.DebugLevel.Error);
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, "", ex.Message);
            }
            return _driverItem;
        }

        // Save to DB
        public bool SaveToDb(DriverItem driver)
        {
            // dbError records a failed delete as well as an exception, and the method returns its
            // negation.
            bool dbError = false;
            // The transaction is begun outside the try block, so an exception from
            // BeginTransaction reaches the caller rather than the catch below.
            var dbTransaction = _driverDbQuery.BeginTransaction();

            try
            {
                // Saving is a replace: the stored rows for this hash are deleted first, and the
                // new tree is inserted only if that delete reports success.
                dbError = ! _driverDbQuery.DriverDelete(driver.DriverHash);

                if (!dbError)
                {
                    _driverDbQuery.DriverInsert(driver);
                }
                
                // The commit also runs when the delete reported failure, in which case nothing was
                // inserted and the method returns false.
                _driverDbQuery.CommitTransaction(dbTransaction);                
            }
            catch (Exception e)
            {
                // Any exception from the delete, the insert or the commit rolls back the whole
                // replace, so a failed save does not leave the driver half-deleted.
                _driverDbQuery.RollbackTransaction(dbTransaction);
                dbError = true;
                Console.WriteLine(e.Message);
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, "", e.Message);
            }

            return !dbError;
        }      

        // Delete driver
        public bool DeleteFromDb(string driverHash)
        {
            // Same pattern as SaveToDb without the insert: a delete that reports failure is still
            // committed and returns false, while an exception rolls back and returns false.
            var dbTransaction = _driverDbQuery.BeginTransaction();
            bool dbError = false;

            try
            {
                dbError = ! _driverDbQuery.DriverDelete(driverHash);

                _driverDbQuery.CommitTransaction(dbTransaction);
            }
            catch (Exception e)
            {
                _driverDbQuery.RollbackTransaction(dbTransaction);

                dbError = true;
                // The text of the transaction's command is logged along with the exception, to
                // show which statement was running.
                Console.WriteLine("Exception caught deleting driver from db\n{0}", dbTransaction.CommandText);
                Console.WriteLine(e.ToString());
            }

            return !dbError;
        }

        // Delete driver
        public bool DeleteFromDb(long driverId)
        {
            // Same as the hash overload, but the driver is found by its numeric id.
            var dbTransaction = _driverDbQuery.BeginTransaction();
            bool dbError = false;

            try
            {
                dbError = !_driverDbQuery.DriverDelete(driverId);

                _driverDbQuery.CommitTransaction(dbTransaction);
            }
            catch (Exception e)
            {
                _driverDbQuery.RollbackTransaction(dbTransaction);

                dbError = true;
                Console.WriteLine("Exception caught deleting driver from db\n{0}", dbTransaction.CommandText);
                Console.WriteLine(e.ToString());
            }

            return !dbError;
        }

        // Copy driver item
        public IEnumerable<DriverItem> CopyDriverItem(DriverItem drvItem, uint copyNum = 1, string newName = null, 
            PROTOCOL_TYPE protocolType = PROTOCOL_TYPE.MODBUS_RTU)
        {
            // error can be set only in the null branch below, and it turns the whole result into
            // null rather than a partial list.
            bool error = false;

            List<DriverItem> driverCopyList = new List<DriverItem>();
            // A copyNum of 0 returns an empty list. Each copy gets its own id from
            // DriverIdGenerator, so the copies never share an id with the source or with each
            // other.
            for (int idx = 0; idx < copyNum; idx++)
            {
                long idDriver = DriverIdGenerator.GenerateNewIdDriver();
                var drvItemCopied = drvItem.GetCopy(idDriver, true);

                drvItemCopied.Name = "Undefined";

                // Every copy starts unlocked at version "0.1" but keeps the source's date and
                // frame-optimization setting.
                drvItemCopied.Version = "0.1";
                drvItemCopied.DriverStatus = drvItem.DriverStatus;
                drvItemCopied.IsLocked = false;
                drvItemCopied.DriverDate = drvItem.DriverDate;
                drvItemCopied.UseFrameOptimization = drvItem.UseFrameOptimization;

                // This would change the protocol type of the driver copied.
                drvItemCopied.Protocol = protocolType;

                // With newName "Meter" and copyNum 3, the names are "Meter", "Meter 1" and "Meter
                // 2", because the first copy has no suffix.
                if (!string.IsNullOrWhiteSpace(newName)) // if the new name is set
                {
                    drvItemCopied.Name = newName;
                    if (idx > 0)
                    {
                        drvItemCopied.Name = drvItemCopied.Name + " " + idx;
                    }
                }
                else // if the new name is not set
                {
                    // Without a new name the suffix counts from 1: three copies of "Meter" are
                    // named "Meter 1", "Meter 2" and "Meter 3".
                    drvItemCopied.Name = drvItem.Name;
                    drvItemCopied.Name = drvItemCopied.Name + " " + (idx + 1);
                }

                // Only OnLine changes: a copy of an online driver is marked OnLine_Error, and
                // every other status, including unlisted ones, is copied as it is.
                switch (drvItem.DriverStatus)
                {

                    case StatusCodeEnum.Created:
                    case StatusCodeEnum.Compiled:
                    case StatusCodeEnum.Multicast:
                    case StatusCodeEnum.OnLine_Error:
                        drvItemCopied.DriverStatus = drvItem.DriverStatus;
                        break;
                    case StatusCodeEnum.OnLine:
                        drvItemCopied.DriverStatus = StatusCodeEnum.OnLine_Error;
                        break;
                    default:
                        drvItemCopied.DriverStatus = drvItem.DriverStatus;
                        break;
                }

                if (drvItemCopied != null)
                {
                    driverCopyList.Add(drvItemCopied);
                } 
                else
                {
                    error = true;
                    break;
                }
                
            }

            // Callers get either a copy for every requested index or null, never a shorter list.
            if (error)
            {
                driverCopyList = null;
            }

            return driverCopyList;
        }      

        public bool AddConfiguration(DriverConfiguration drvConf)
        {
            // Adds only when Parent is already set to a DriverItem; any other parent type, or
            // none, returns false and changes nothing.
            if (drvConf.Parent is DriverItem root)
            {
                // The list is created on first use. Nothing checks for duplicates, so adding the
                // same configuration twice lists it twice.
                if (root.ConfigurationList == null) // If the list is null, create the list.
                {
                    root.ConfigurationList = new List<DriverConfiguration>();
                }
                root.ConfigurationList.Add(drvConf);
                return true;
            }
            return false;
        }

        public bool AddGroup(DriverGroup drvGroup)
        {
            // Returns false only when Parent is null. Otherwise the group goes into its
            // configuration's top-level GroupList, which is created if missing, and duplicates are
            // not checked.
            if (drvGroup.Parent != null)
            {
                var drvConf = drvGroup.Parent as DriverConfiguration;

                if (drvConf.GroupList == null)
                {
                    drvConf.GroupList = new List<DriverGroup>();
                }
                drvConf.GroupList.Add(drvGroup);
                return true;
            }
            return false;
        }

        public void AddVariable(DriverVar drvVar)
        {
            // Unlike the other Add methods this returns nothing: a variable with no Parent is
            // silently ignored.
            if (drvVar.Parent != null)
            {
                DriverGroup drvGrp = drvVar.Parent as DriverGroup;
                if (drvGrp.VarList == null)
                {
                    drvGrp.VarList = new List<DriverVar>();
                }

                drvGrp.VarList.Add(drvVar);
            }
        }

        public bool AddTrend(DriverTrend drvTrend)
        {
            // Trends are held by configurations, so Parent must be the owning DriverConfiguration;
            // a null Parent returns false.
            if (drvTrend.Parent != null)
            {
                DriverConfiguration drvConf = drvTrend.Parent as DriverConfiguration;

                if (drvConf.TrendList == null)
                {
                    drvConf.TrendList = new List<DriverTrend>();
                }
                drvConf.TrendList.Add(drvTrend);
                return true;
            }
            return false;
        }

        public bool DeleteConfiguration(DriverConfiguration drvConf, bool deleteChildren = true)
        {
            bool error = false;

            // A detached node cannot be removed from any list, so it is reported as "bad data" and
            // the method returns false.
            if (drvConf.Parent == null)
            {
                string msg = string.Empty;
                msg = "bad data";
                Console.WriteLine(msg);
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, msg, "");
                error = true;
            }
            else
            {
                try
                {
                    // Children are removed before the configuration itself, each through
                    // DeleteGroup or DeleteTrend so that they are also flagged Deleted. Their
                    // results are ignored, so a child that fails does not stop the configuration
                    // from being removed.
                    if (deleteChildren)
                    {
                        // Iterates over a ToList snapshot because DeleteGroup removes each group
                        // from this same GroupList. With deleteChildren true, GroupList and
                        // TrendList must both be non-null; otherwise the exception is caught, the
                        // configuration stays in place and false is returned.
                        foreach (var g in drvConf.GroupList.ToList())// Avoid collection modified fail
                            DeleteGroup(g, deleteChildren);

                        foreach (var t in drvConf.TrendList.ToList()) // Avoid collection modified fail
                            DeleteTrend(t);
                    }

                    DriverItem drvItem = drvConf.Parent as DriverItem;
                    // Deleted is set only when the configuration was actually in its parent's
                    // list. If it was not found, nothing changes and the method still returns
                    // true.
                    if (drvItem.ConfigurationList != null)
                    {
                        if (drvItem.ConfigurationList.IndexOf(drvConf) >= 0)
                        {
                            drvItem.ConfigurationList.Remove(drvConf);
                            drvConf.Deleted = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    error = true;
                    string msg = string.Empty;
                    Console.WriteLine("Exception caught deleting driver configuration\n");
                    Console.WriteLine(msg = e.Message);
                    DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, msg, "");
                }
            }

            return !error;
        }

        public bool DeleteGroup(DriverGroup drvGroup, bool deleteChildren = true)
        {
            bool error = false;

            if (drvGroup.Parent == null)
            {
                string msg = string.Empty;
                msg = "bad data";
                Console.WriteLine(msg);
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, msg, "");
                error = true;
            }
            else
            {
                try
                {
                    // Only this group's own variables are deleted here; its SubGroupsList is not
                    // walked, and a sub-group is removed only by its own DeleteGroup call.
                    if (deleteChildren)
                    {
                        // Avoid collection modified fail
                        foreach (var v in drvGroup.VarList.ToList())
                            DeleteVariable(v);
                    }

                    // The as-cast gives null when the parent is a group, which is why the
                    // DriverGroup test below runs before drvConf is used.
                    DriverConfiguration drvConf = drvGroup.Parent as DriverConfiguration;

                    if (drvGroup.Parent is DriverGroup parentGroup)
                    {
                        // A sub-group is detached from its parent group's SubGroupsList.
                        if (parentGroup.SubGroupsList != null && parentGroup.SubGroupsList.Remove(drvGroup))
                        {
                            drvGroup.Deleted = true;
                        }
                    }
                    else if (drvConf.GroupList != null)
                    {
                        // Deleted is set only when the group was found in its configuration's
                        // GroupList.
                        if (drvConf.GroupList.IndexOf(drvGroup) >= 0)
                        {
                            drvConf.GroupList.Remove(drvGroup);
                            drvGroup.Deleted = true;
                        }
                    }

                }
                catch (Exception e)
                {
                    error = true;
                    string msg = string.Empty;
                    Console.WriteLine("Exception caught deleting driver group");
                    Console.WriteLine(msg = e.Message);
                    DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, msg, "");
                }
            }

            return !error;
        }

        public bool DeleteVariable(DriverVar drvVar)
        {
            bool error = false;            

            // A variable with no Parent cannot be found in any list, so it is reported as "bad
            // data" and the method returns false.
            if (drvVar.Parent == null)
            {
                string msg = string.Empty;
                msg = "bad data";
                Console.WriteLine(msg);
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, msg, "");
                error = true;
            }
            else
            {
                try
                {
                    DriverGroup drvGroup = drvVar.Parent as DriverGroup;
                    if (drvGroup.VarList != null)
                    {
                        // The variable is flagged Deleted only when it was in its group's list; a
                        // stale reference leaves the list unchanged and still returns true.
                        if (drvGroup.VarList.IndexOf(drvVar) >= 0)
                        {
                            drvGroup.VarList.Remove(drvVar);
                            drvVar.Deleted = true;
                        }

                        // Also removes the variable in the same group that was cloned from this
                        // one, so a clone never outlives its source. If two variables claim this
                        // name as their source, SingleOrDefault throws; the catch then returns
                        // false although drvVar has already been removed.
                        DriverVar v = drvGroup.VarList.SingleOrDefault(v => v.ClonedFromName == drvVar.Name);
                        if (v != null)
                        {
                             drvGroup.VarList.Remove(v);
                            v.Deleted = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    error = true;
                    string msg = string.Empty;
                    Console.WriteLine("Exception caught deleting driver variable");
                    Console.WriteLine(msg = e.Message);
                    DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, msg, "");
                }
            }

            return !error;
        }

        public bool DeleteTrend(DriverTrend drvTrend)
        {
            bool error = false;

            // A trend with no Parent is reported as "bad data" and returns false, like the other
            // Delete methods.
            if (drvTrend.Parent == null)
            {
                string msg = string.Empty;
                msg = "bad data";
                Console.WriteLine(msg);
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, msg, "");
                error = true;
            }
            else
            {
                try
                {
                    DriverConfiguration drvConf = drvTrend.Parent as DriverConfiguration;

                    if (drvConf.TrendList != null)
                    {
                        // As elsewhere, Deleted is set only for a trend that was found and removed
                        // from its configuration's TrendList.
                        if (drvConf.TrendList.IndexOf(drvTrend) >= 0)
                        {
                            drvConf.TrendList.Remove(drvTrend);
                            drvTrend.Deleted = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    error = true;
                    string msg = string.Empty;
                    Console.WriteLine("Exception caught deleting driver trend");
                    Console.WriteLine(msg = e.Message);
                    DriverNotificator.Instance.AddNotification(DriverNotifyEnum.ErrorInternal, msg, "");
                }
            }

            return !error;
        }

        #region DriverTreeQuerys

        // Get next table data in the tree according to TreeDeepLevel
        private DriverItem NodeGeneralGet(string driverHash)
        {
            // Returns null when there is no general row for the hash; LoadFromDb passes that null
            // straight back to the caller.
            DriverItem driver = _driverDbQuery.DriverGeneralDataGet(driverHash);

            if (driver == null)
            {
                return null;
            }

            // At ROOT depth the driver comes back with only its general data and no
            // configurations.
            if (this.TreeDeepLevel >= TreeDeepEnum.CFG)
            {
                this.NodeConfigGet(driverHash, driver);                
            }
           
            return driver;
        }

        private void NodeConfigGet(string driverHash, DriverItem drvItem)
        {
            // The list from the query replaces whatever the item held, and each configuration is
            // linked back to the driver so that the Add and Delete methods can find it.
            drvItem.ConfigurationList = _driverDbQuery.ConfigurationListGet(driverHash).ToList();
            foreach (var drvConfig in drvItem.ConfigurationList) // Through all the driver config into the driver config list                                                                     
            {
                drvConfig.Parent = drvItem;
                // Groups and superframes are both loaded from the GRP depth down; the
                // configuration's id limits each query to that configuration.
                if (this.TreeDeepLevel >= TreeDeepEnum.GRP)
                {
                    this.NodeGroupGet(driverHash, drvConfig.IdDrvConfig, drvConfig);
                    this.NodeSuperFrameGet(driverHash, drvConfig.IdDrvConfig, drvConfig);
                }
            }
        }

        private void NodeGroupGet(string driverHash, int iddrvconfig, DriverConfiguration DrvConfig)
        {
            // A parent id of 0 asks for the configuration's top-level groups only; their
            // sub-groups are read by NodeSubGroupGet with each group's own id as the parent id.
            DrvConfig.GroupList = _driverDbQuery.GroupListGet(driverHash, iddrvconfig, 0).ToList();

            foreach (var drvGroup in DrvConfig.GroupList)
            {
                drvGroup.Parent = DrvConfig;
                if (this.TreeDeepLevel >= TreeDeepEnum.GRP)
                {
                    this.NodeSubGroupGet(driverHash, iddrvconfig, drvGroup);
                }
                // Variables are read only at VAR depth or deeper, but frames are read for every
                // group once groups are loaded at all.
                if (this.TreeDeepLevel >= TreeDeepEnum.VAR)
                {
                    this.NodeVarGet(driverHash, drvGroup.IdDriverGroup, drvGroup);
                }
                this.NodeFrameGet(driverHash, drvGroup.IdDriverGroup, drvGroup);
            }
        }

        private void NodeSubGroupGet(string driverHash, int iddrvconfig, DriverGroup DrvParentGroup)
        {
            // The same group query is reused with this group's id as the parent id, and the call
            // recurses for each child, so the depth of nesting follows the stored data and the
            // recursion ends where the query returns no rows.
            DrvParentGroup.SubGroupsList = _driverDbQuery.GroupListGet(driverHash, iddrvconfig, DrvParentGroup.IdDriverGroup).ToList();

            foreach (var drvGroup in DrvParentGroup.SubGroupsList)
            {
                drvGroup.Parent = DrvParentGroup;
                if (this.TreeDeepLevel >= TreeDeepEnum.GRP)
                {
                    this.NodeSubGroupGet(driverHash, iddrvconfig, drvGroup);
                }
                if (this.TreeDeepLevel >= TreeDeepEnum.VAR)
                {
                    this.NodeVarGet(driverHash, drvGroup.IdDriverGroup, drvGroup);
                }
                this.NodeFrameGet(driverHash, drvGroup.IdDriverGroup, drvGroup);
            }
        }

        private void NodeVarGet(string driverHash, int iddrvgroup, DriverGroup DrvGroup)
        {
            // Each variable gets its group as Parent, which DeleteVariable and the clone lookup
            // rely on.
            DrvGroup.VarList = _driverDbQuery.VariableListGet(driverHash, iddrvgroup).ToList();
            foreach (var drvVar in DrvGroup.VarList)
            {
                drvVar.Parent = DrvGroup;
            }
        }

        private void NodeSuperFrameGet(string driverHash, int idDrvConfig, DriverConfiguration drvCfg)
        {
            // Superframes belong to the configuration, not to a group, and each one is linked back
            // to it.
            drvCfg.SuperFrameLst = _driverDbQuery.SuperFrameListGet(driverHash, idDrvConfig).ToList();
            foreach (var drvSFrame in drvCfg.SuperFrameLst)
            {
                drvSFrame.Parent = drvCfg;
            }
        }

        private void NodeFrameGet(string driverHash, int iddrvgroup, DriverGroup drvGrp)
        {
            // Frames are read per group id and linked back to their group.
            drvGrp.FrameList = _driverDbQuery.FrameListGet(driverHash, iddrvgroup).ToList();
            foreach (var drvFrame in drvGrp.FrameList)
            {
                drvFrame.Parent = drvGrp;
            }
        }

        #endregion

        #region DriverTreeInsert

        public DriverItem DriverCreate(string driverName, DriverPatternType driverType)
        {
            // The pattern supplies the phase count, the label type and the group type. For
            // MonoPhaseEnergyMeter this is 1, EnergyMeter and CFGMONODIFF.
            var (totalphases, labelType, grouptype) = this.GetCreationPattern(driverType);

            // A new driver always starts as status Created with brand "CUSTOM"; its id comes from
            // the same generator that CopyDriverItem uses.
            DriverItem driver = new DriverItem(DriverIdGenerator.GenerateNewIdDriver())
            {
                Name = driverName,
                IdTypeLabel = labelType,                
                DriverStatus = StatusCodeEnum.Created,
                Brand = "CUSTOM"
            };

            // Each listed pattern gives one phase, so the result has a single configuration; any
            // other pattern gives 0 phases and a driver with no configurations.
            for (int i = 1; i <= totalphases; i++)
            {
                // i starts at 1, so the suffix is always there: the first configuration is
                // "Default1" and its group "Default Group1".
                string name = "Default" + (i > 0 ? $"{i}" : "");
                DriverConfiguration drvConfig = DriverConfigurationCreate(driver, name);                
                // DC_Generic gets its default group with no variables; every other pattern fills
                // the group from the template chosen in DriverGroupCreate.
                bool variables = driverType != DriverPatternType.DC_Generic;
                DriverGroupCreate(
                    drvConfig, "Default Group" + (i > 0 ? $"{i}" : ""),
                    grouptype, CategoryType.SUM, variables, driverType);
            }
            return driver;
        }

        // Returns 1 more than the highest group id in use across the driver's configurations.
        private static int NextGroupId(DriverItem root)
        {
            // Starting at 1 means a driver with no groups gets id 1. Group ids are unique across
            // the whole driver, not per configuration: ids 1, 2 and 5 in two configurations give
            // 6.
            int grpIdx = 1;
            foreach (var config in root.ConfigurationList)
            {
                foreach (var grp in config.GroupListFull)
                {
                    grpIdx = Math.Max(grpIdx, grp.IdDriverGroup + 1);
                }
            }
            return grpIdx;
        }

        public DriverConfiguration DriverConfigurationCreate(DriverItem driver, string name)
        {
            // The new id is 1 more than the highest id in use, so ids do not repeat after a
            // deletion. ConfigurationList must already exist.
            int configId = driver.ConfigurationList.Select(c => c.IdDrvConfig).DefaultIfEmpty(0).Max() + 1;
            // ConfigsNum is the count including the new configuration, not its id. With ids 1 and
            // 3 in use, the new id is 4 while ConfigsNum becomes 3.
            driver.ConfigsNum = driver.ConfigurationList.Count + 1;

            var config = new DriverConfiguration()
            {
                IdDriver = driver.IdDriver,
                IdDrvConfig = configId
            };

            config.Parent = driver;
            config.Name = name;
            // GroupNumber starts at 0 and is overwritten when DriverGroupCreate adds the first
            // group.
            config.GroupNumber = 0;

            driver.ConfigurationList.Add(config);
            return config;
        }

        public DriverGroup DriverGroupCreate(DriverConfiguration drvConfig, string name,
            GroupType groupType, CategoryType categoryType, bool withVariables, DriverPatternType DriverPatternType = DriverPatternType.NoPattern)
        {
            // The id must be unique across the root driver, so the root is found from the
            // configuration before the next id is computed.
            DriverItem root = drvConfig.GetAncestorRootNode();

            // get the latest available group index
            int grpIdx = NextGroupId(root);
          
            // Here GroupNumber receives the new group's id, whereas DriverGroupInsert stores a
            // group count in it.
            drvConfig.GroupNumber = grpIdx;

            var newDrvGroup = new DriverGroup()
            {
                IdDriver = drvConfig.IdDriver,
                IdDriverConfig = drvConfig.IdDrvConfig,                
                IdDriverGroup = grpIdx
            };

            newDrvGroup.Parent = drvConfig;
            newDrvGroup.Name = name;
            newDrvGroup.GroupType = groupType;
            newDrvGroup.Category = categoryType;
            newDrvGroup.Contributive = true;
            newDrvGroup.Enable = true;
            // The group gets one English label holding its name.
            newDrvGroup.DeviceLabels = new List<DriverLabel>();
            newDrvGroup.DeviceLabels.Add(new DriverLabel { Lang = "english", Desc = name });
            // GroupList must already exist; this method does not create it, unlike AddGroup.
            drvConfig.GroupList.Add(newDrvGroup);

            if (withVariables)
            {
                // varList is a list of templates only; DriverVarCreate later turns the selected
                // entries into real variables.
                List<EditorVarList> varList = new List<EditorVarList>();

                // Generic, digital-in, digital-out and analogue-out groups each get one
                // placeholder variable with VarConfig 1, so it is always created below.
                if (newDrvGroup.InstrumType == InstrumType.IT_GENERIC)
                {
                    EditorVarList v1 = new EditorVarList()
                    {
                        VarName = "genvar1",
                        Unit = "",
                        Label = "Generic Var 01",
                        VarConfig = 1,
                        VarOpTYpe = VAROPTYPE.AVG,
                        ClonedTo = "",
                        VarGroup = 1,
                        PhaseId = 0,
                        IsCalculated = false
                    };
                    varList.Add(v1);
                }
                else if (newDrvGroup.InstrumType == InstrumType.IT_DIGITAL_IN)
                {
                    EditorVarList v1 = new EditorVarList()
                    {
                        VarName = "digitvar1",
                        Unit = "",
                        Label = "Digital Var 01",
                        VarConfig = 1,
                        VarOpTYpe = VAROPTYPE.DIGITAL,
                        ClonedTo = "",
                        VarGroup = 1,
                        PhaseId = 0,
                        IsCalculated = false
                    };
                    varList.Add(v1);
                }
                else if (newDrvGroup.InstrumType == InstrumType.IT_DIGITAL_OUT)
                {
                    EditorVarList v1 = new EditorVarList()
                    {
                        VarName = "digitvar1",
                        Unit = "",
                        Label = "Digital Var 01",
                        VarConfig = 1,
                        VarOpTYpe = VAROPTYPE.DIGITAL,
                        ClonedTo = "",
                        VarGroup = 1,
                        PhaseId = 0,
                        IsCalculated = false
                    };
                    varList.Add(v1);
                }                
                else if (newDrvGroup.InstrumType == InstrumType.IT_ANALOGUE_OUT)
                {
                    EditorVarList v1 = new EditorVarList()
                    {
                        VarName = "genvar1",
                        Unit = "",
                        Label = "Analogue Var 01",
                        VarConfig = 1,
                        VarOpTYpe = VAROPTYPE.AVG,
                        ClonedTo = "",
                        VarGroup = 1,
                        PhaseId = 0,
                        IsCalculated = false
                    };
                    varList.Add(v1);
                }
                else
                {
                    // Every other instrument type takes its variables from the system variable
                    // catalog, filtered by instrument type and ordered by key.
                    var instruSystemVarList = new SystemVarList();

                    //Select all system variables
                    List<KeyValuePair<string, Data.SystemVariable.SystemVar>> systemVarDataList = new List<KeyValuePair<string, Data.SystemVariable.SystemVar>>();

                    switch (newDrvGroup.InstrumType)
                    {
                        case InstrumType.IT_ENERGYM:
                            // A mono-phase meter takes the entries whose monophase value equals
                            // the group's PhaseId, plus those marked ALL. A three-phase meter
                            // takes the entries flagged threephase.
                            if (newDrvGroup.IsMonoPhase)
                            {
                                systemVarDataList = instruSystemVarList.Vars
                                    .Where(o => (int)o.Value.monophase == newDrvGroup.PhaseId || o.Value.monophase == Data.SystemVariable.MONOPHASETYPE.ALL)                                    
                                    .OrderBy(o => o.Key)
                                    .ToList();

                            }
                            else
                            {
                                systemVarDataList = instruSystemVarList.Vars
                                    .Where(o => o.Value.threephase == true)
                                    .OrderBy(o => o.Key)
                                    .ToList();

                            }

                            break;

                        case InstrumType.IT_ENERGYM_DC:
                            systemVarDataList = instruSystemVarList.Vars
                                .Where(o => o.Value.dcInstrument == true)
                                .OrderBy(o => o.Key)
                                .ToList();
                            break;
                        // IT_INVERTER, and any type not listed, leaves the list empty, so such a
                        // group is created with no variables.
                        case InstrumType.IT_GENERIC:
                        case InstrumType.IT_INVERTER:
                            break;
                    }

                    foreach (var Item in systemVarDataList)
                    {
                        // The label uses the mono-phase description for mono-phase groups, and
                        // VarGroup stores the entry's monophase value as an int.
                        var varObj = new EditorVarList()
                        {
                            VarName = Item.Value.varname,
                            Unit = Item.Value.unit,
                            Label = newDrvGroup.IsMonoPhase ? Item.Value.vardescmono : Item.Value.vardesc,
                            VarConfig = 1,                            
                            VarOpTYpe = Item.Value.varoptype,
                            ClonedTo = "",
                            VarGroup = (int)Item.Value.monophase,
                            PhaseId = 0,
                            IsCalculated = false
                        };

                        switch (newDrvGroup.InstrumType)
                        {
                            case InstrumType.IT_ENERGYM:
                                // For mono-phase meters, PhaseId follows the group type: FIXED_L2
                                // gives 2, FIXED_L3 gives 3, and every other type keeps 1. The
                                // catalog's clonedto link is kept so that the clone pairing can be
                                // found below.
                                if (newDrvGroup.IsMonoPhase)
                                {
                                    varObj.VarConfig = 1;
                                    varObj.PhaseId = 1;
                                    varObj.ClonedTo = Item.Value.clonedto;
                                    switch (newDrvGroup.GroupType)
                                    {
                                        case GroupType.CFGMONODIFF:
                                        case GroupType.CFGMONOSAME:
                                        case GroupType.FIXED_L1:
                                            varObj.PhaseId = 1;
                                            break;
                                        case GroupType.FIXED_L2:
                                            varObj.PhaseId = 2;
                                            break;
                                        case GroupType.FIXED_L3:
                                            varObj.PhaseId = 3;
                                            break;
                                    }
                                }
                                else
                                {
                                    // VarConfig 0 would drop the entry at the selection step
                                    // below; only 1 and -1 are turned into variables.
                                    varObj.VarConfig = Item.Value.threephase ? 1 : 0;                                    
                                }
                                break;
                            case InstrumType.IT_ENERGYM_DC:
                                varObj.VarConfig = Item.Value.dcInstrument ? 1 : 0;
                                break;
                        }

                        varList.Add(varObj);
                    }
                }

                //check any variable available
                foreach(var edVar in varList)
                {
                    // An entry whose ClonedTo names this variable becomes its source: if "a" has
                    // ClonedTo "b", then "b" is created with cloneFrom "a". Two entries naming the
                    // same target make SingleOrDefault throw, and nothing in this method catches
                    // that.
                    if (edVar.VarConfig == -1 || edVar.VarConfig == 1)
                    {
                        string cloneFrom = "";
                        var v = varList.Where(v => v.ClonedTo == edVar.VarName).SingleOrDefault();
                        if (v != null)
                        {
                            cloneFrom = v.VarName;
                        }

                        // A non-empty default name from DriverModelManager replaces the label.
                        // ModbusReadFunction is never assigned in this method, so the value the
                        // EditorVarList holds from construction is passed on.
                        string defaultVarName = DriverModelManager.Instance.GetDefaultVarName(edVar.VarName, edVar.ModbusReadFunction);
                        if (defaultVarName.IsNotNullOrEmpty())
                        {
                            edVar.Label = defaultVarName;
                        }

                        // Every template variable starts at address 0. The returned variable is
                        // ignored, so a clone that DriverVarCreate rejects simply never appears in
                        // the group.
                        this.DriverVarCreate(newDrvGroup, 
                                    edVar.VarName, 
                                    edVar.Label,
                                    0,
                                    edVar.VarOpTYpe, 
                                    edVar.Unit, 
                                    edVar.PhaseId,
                                    edVar.ModbusReadFunction, 
                                    cloneFrom);
                    }
                }
            }

            return newDrvGroup;
        }
        public DriverGroup DriverSubGroupCreate(DriverGroup drvParentGroup, string name,
             GroupType groupType, CategoryType categoryType, bool withVariables, DriverPatternType DriverPatternType = DriverPatternType.NoPattern)
        {
            // get configuration from parent
            DriverConfiguration configParent = drvParentGroup.GetAncestorConfigNode();
            // A parent group with no configuration among its ancestors cannot be given ids, so
            // null is returned and nothing is added.
            if (configParent == null)
            {
                return null;
            }

            // get the latest available group index
            int grpIdx = NextGroupId(configParent.GetAncestorRootNode());
            // As in DriverGroupCreate, the configuration's GroupNumber receives the new id rather
            // than a count.
            configParent.GroupNumber = grpIdx;

            var newDrvGroup = new DriverGroup()
            {
                IdDriver = drvParentGroup.IdDriver,
                IdDriverConfig = configParent.IdDrvConfig,
                IdDriverGroup = grpIdx,
                IdDriverGroupParent = drvParentGroup.IdDriverGroup
            };

            newDrvGroup.Parent = drvParentGroup;
            newDrvGroup.Name = name;
            newDrvGroup.GroupType = groupType;
            newDrvGroup.Category = categoryType;
            newDrvGroup.Contributive = true;
            newDrvGroup.Enable = true;
            newDrvGroup.DeviceLabels = new List<DriverLabel>();
            newDrvGroup.DeviceLabels.Add(new DriverLabel { Lang = "english", Desc = name });
            // The parent's SubGroupsList must already exist; it is not created here.
            drvParentGroup.SubGroupsList.Add(newDrvGroup);

            // The variable templates are built the same way as in DriverGroupCreate, but the
            // placeholder labels use a single digit and no DriverModelManager default name is
            // looked up.
            if (withVariables)
            {
                List<EditorVarList> varList = new List<EditorVarList>();

                if (newDrvGroup.InstrumType == InstrumType.IT_GENERIC)
                {
                    EditorVarList v1 = new EditorVarList()
                    {
                        VarName = "genvar1",
                        Unit = "",
                        Label = "Generic Var 1",
                        VarConfig = 1,
                        VarOpTYpe = VAROPTYPE.AVG,
                        ClonedTo = "",
                        VarGroup = 1,
                        PhaseId = 0,
                        IsCalculated = false
                    };
                    varList.Add(v1);
                }
                else if (newDrvGroup.InstrumType == InstrumType.IT_DIGITAL_IN)
                {
                    EditorVarList v1 = new EditorVarList()
                    {
                        VarName = "digitvar1",
                        Unit = "",
                        Label = "Digital Var 1",
                        VarConfig = 1,
                        VarOpTYpe = VAROPTYPE.DIGITAL,
                        ClonedTo = "",
                        VarGroup = 1,
                        PhaseId = 0,
                        IsCalculated = false
                    };
                    varList.Add(v1);
                }
                else if (newDrvGroup.InstrumType == InstrumType.IT_DIGITAL_OUT)
                {
                    EditorVarList v1 = new EditorVarList()
                    {
                        VarName = "digitvar1",
                        Unit = "",
                        Label = "Digital Var 1",
                        VarConfig = 1,
                        VarOpTYpe = VAROPTYPE.DIGITAL,
                        ClonedTo = "",
                        VarGroup = 1,
                        PhaseId = 0,
                        IsCalculated = false
                    };
                    varList.Add(v1);
                }
                else if (newDrvGroup.InstrumType == InstrumType.IT_ANALOGUE_OUT)
                {
                    EditorVarList v1 = new EditorVarList()
                    {
                        VarName = "genvar1",
                        Unit = "",
                        Label = "Analogue Var 01",
                        VarConfig = 1,
                        VarOpTYpe = VAROPTYPE.AVG,
                        ClonedTo = "",
                        VarGroup = 1,
                        PhaseId = 0,
                        IsCalculated = false
                    };
                    varList.Add(v1);
                }
                else
                {
                    var instruSystemVarList = new SystemVarList();

                    //Select all system variables
                    List<KeyValuePair<string, Data.SystemVariable.SystemVar>> systemVarDataList = new List<KeyValuePair<string, Data.SystemVariable.SystemVar>>();

                    switch (newDrvGroup.InstrumType)
                    {
                        case InstrumType.IT_ENERGYM:
                            if (newDrvGroup.IsMonoPhase)
                            {
                                systemVarDataList = instruSystemVarList.Vars
                                    .Where(  o => (int)o.Value.monophase == newDrvGroup.PhaseId || o.Value.monophase == Data.SystemVariable.MONOPHASETYPE.ALL)                
                                    .OrderBy(o => o.Key)
                                    .ToList();

                            }
                            else
                            {
                                systemVarDataList = instruSystemVarList.Vars
                                    .Where(o => o.Value.threephase == true)
                                    .OrderBy(o => o.Key)
                                    .ToList();

                            }

                            break;

                        case InstrumType.IT_ENERGYM_DC:
                            systemVarDataList = instruSystemVarList.Vars
                                .Where(o => o.Value.dcInstrument == true)
                                .OrderBy(o => o.Key)
                                .ToList();
                            break;
                        case InstrumType.IT_GENERIC:
                        case InstrumType.IT_INVERTER:
                            break;
                    }

                    foreach (var Item in systemVarDataList)
                    {
                        var varObj = new EditorVarList()
                        {
                            VarName = Item.Value.varname,
                            Unit = Item.Value.unit,
                            Label = newDrvGroup.IsMonoPhase ? Item.Value.vardescmono : Item.Value.vardesc,
                            VarConfig = 1,
                            VarOpTYpe = Item.Value.varoptype,
                            ClonedTo = "",
                            VarGroup = (int)Item.Value.monophase,
                            PhaseId = 0,
                            IsCalculated = false
                        };

                        switch (newDrvGroup.InstrumType)
                        {
                            case InstrumType.IT_ENERGYM:
                                if (newDrvGroup.IsMonoPhase)
                                {
                                    varObj.VarConfig = 1;
                                    varObj.PhaseId = 1;
                                    varObj.ClonedTo = Item.Value.clonedto;
                                    switch (newDrvGroup.GroupType)
                                    {
                                        case GroupType.CFGMONODIFF:
                                        case GroupType.CFGMONOSAME:
                                        case GroupType.FIXED_L1:
                                            varObj.PhaseId = 1;
                                            break;
                                        case GroupType.FIXED_L2:
                                            varObj.PhaseId = 2;
                                            break;
                                        case GroupType.FIXED_L3:
                                            varObj.PhaseId = 3;
                                            break;
                                    }
                                }
                                else
                                {
                                    varObj.VarConfig = Item.Value.threephase ? 1 : 0;
                                }
                                break;
                            case InstrumType.IT_ENERGYM_DC:
                                varObj.VarConfig = Item.Value.dcInstrument ? 1 : 0;
                                break;
                        }

                        varList.Add(varObj);
                    }
                }

                //check any variable available
                foreach (var edVar in varList)
                {
                    // Only entries with VarConfig 1 or -1 become variables, and a catalog clonedto
                    // link turns the target into a clone of its source, as in DriverGroupCreate.
                    if (edVar.VarConfig == -1 || edVar.VarConfig == 1)
                    {
                        string cloneFrom = "";
                        var v = varList.Where(v => v.ClonedTo == edVar.VarName).SingleOrDefault();
                        if (v != null)
                        {
                            cloneFrom = v.VarName;
                        }

                        this.DriverVarCreate(newDrvGroup,
                                    edVar.VarName,
                                    edVar.Label,
                                    0,
                                    edVar.VarOpTYpe,
                                    edVar.Unit,
                                    edVar.PhaseId,
                                    edVar.ModbusReadFunction,
                                    cloneFrom);
                    }
                }
            }

            return newDrvGroup;
        }

        public DriverVar DriverVarCreate(DriverGroup drvGroup, string name, string label, int address, 
            VAROPTYPE varOpType, string unit, int phaseId, MODBUS_READ_FN mbFunction, string cloneFrom = null)
        {
            // Every new variable starts as a 2-byte UINT16 at read priority level 1, with its ids
            // copied from the group so that it is stored with the right driver, configuration and
            // group.
            var drvVar = new DriverVar
            {
                Parent = drvGroup,
                IdDriver = drvGroup.IdDriver,
                IdDriverGroup = drvGroup.IdDriverGroup,
                IdDriverConfig = drvGroup.IdDriverConfig,
                Name = name,
                Label = label,
                Unit = unit,
                VarType = VARTYPE.UINT16,
                VarOpType = varOpType,
                Address = address,
                LengthInByte = 2,
                System = SystemApplicationType.ALL,
                Priority = VariablePriorityLevelEnum.READ_LEVEL_1,
                Timer = 0,
                Defuse = 1,
                BlockAddress = 0,
                ClonedFromName = cloneFrom,
                PhaseId = phaseId,
                FuncR = mbFunction
            };

            // A variable that reports itself as a clone is not kept: null is returned and the
            // group's VarList stays unchanged.
            if (drvVar.IsAClonedVariable()) // A cloned variable is not added to the group
            {
                return null;
            }
            else
            {
                // Digital variables always read discrete inputs at bit position 0, whatever
                // mbFunction was passed.
                if (drvVar.VarFamily == VariableFamilyEnum.Digital)
                {
                    drvVar.DigitalPosition = 0;
                    drvVar.FuncR = MODBUS_READ_FN.READ_DISCRETE_INPUTS;
                }

                // VarList must already exist; it is not created here.
                drvGroup.VarList.Add(drvVar);

                if (drvVar.VarFamily == VariableFamilyEnum.Digital)
                {
                    drvVar.DigitalPosition = 0;
                    drvVar.FuncR = MODBUS_READ_FN.READ_DISCRETE_INPUTS;
                }

                // Each scale factor left at 0 is set to 1, so a new variable starts with all four
                // factors at 1.
                if (drvVar.Formula.Multiplier1 == 0)
                {
                    drvVar.Formula.Multiplier1 = 1;
                }
                if (drvVar.Formula.Multiplier2 == 0)
                {
                    drvVar.Formula.Multiplier2 = 1;
                }
                if (drvVar.Formula.Divisor1 == 0)
                {
                    drvVar.Formula.Divisor1 = 1;
                }
                if (drvVar.Formula.Divisor2 == 0)
                {
                    drvVar.Formula.Divisor2 = 1;
                }
            }

            return drvVar;
        }
        #endregion


        /// <summary>
        /// Unlike DriverConfigurationCreate, this attaches a configuration built elsewhere and
        /// leaves its name and content as they are; only ids, Parent and the driver's count change.
        /// </summary>
        public DriverConfiguration DriverConfigurationInsert(DriverItem driver, DriverConfiguration config)
        {            
            int index       = 0;
            int total       = 0;            

            // The new id is one more than GetMaxIndex() of the first configuration, and ConfigsNum
            // becomes the count plus one. An empty list gives id 1 and ConfigsNum 1.
            if (driver.ConfigurationList.Any())
            {
                total = driver.ConfigurationList.Count();
                index = driver.ConfigurationList.First().GetMaxIndex();
            }

            index++;
            total++;

            config.IdDriver = driver.IdDriver;
            config.IdDrvConfig = index;

            driver.ConfigsNum = total;


            config.Parent = driver;
            driver.ConfigurationList.Add(config);
       
            return config;
        }

        public DriverGroup DriverGroupInsert(DriverConfiguration drvConfig, DriverGroup drvGroup)
        {
            // total counts this configuration's groups from GroupListFull, and the count plus one
            // becomes GroupNumber. This differs from DriverGroupCreate, which stores the new id
            // there.
            int index = 0;
            int total = drvConfig.GroupListFull.Count();

            // The id comes from GetMaxIndex() on the first group of the root's first
            // configuration, plus one. If that configuration has no groups, the new id is 1.
            if (drvConfig.GetAncestorRootNode().ConfigurationList.Any() 
                && drvConfig.GetAncestorRootNode().ConfigurationList.First().GroupList.Any())
            {
                index = drvConfig.GetAncestorRootNode().ConfigurationList.First().GroupList.First().GetMaxIndex();
            }

            index++;
            total++;

            drvGroup.IdDriver = drvConfig.IdDriver;
            drvGroup.IdDriverConfig = drvConfig.IdDrvConfig;
            drvGroup.IdDriverGroup = index;
            drvConfig.GroupNumber = total;

            drvGroup.Parent = drvConfig;
            // The group goes into the top-level GroupList of the given configuration, which must
            // already exist.
            drvConfig.GroupList.Add(drvGroup);

            return drvGroup;
        }

        public DriverGroup DriverSubGroupInsert(DriverGroup drvParentGroup, DriverGroup drvSubGroup)
        {

            // A parent group with no configuration among its ancestors gets nothing attached, and
            // null is returned.
            DriverConfiguration configParent = drvParentGroup.GetAncestorConfigNode();
            if (configParent == null)
            {
                return null;
            }

            // The id is one more than GetMaxIndex() of the parent group, and the same value
            // becomes the configuration's GroupNumber.
            int idx = drvParentGroup.GetMaxIndex() + 1;

            drvSubGroup.IdDriver = drvParentGroup.IdDriver;
            drvSubGroup.IdDriverConfig = drvParentGroup.IdDriverConfig;
            drvSubGroup.IdDriverGroup = idx;
            drvSubGroup.IdDriverGroupParent = drvParentGroup.IdDriverGroup;
            configParent.GroupNumber = idx;

            drvSubGroup.Parent = drvParentGroup;
            // The parent's SubGroupsList must already exist; IdDriverGroupParent links the
            // sub-group to its parent when the tree is reloaded.
            drvParentGroup.SubGroupsList.Add(drvSubGroup);

            return drvSubGroup;
        }

        public DriverVar DriverVarInsert(DriverGroup drvGroup, DriverVar drvVar)
        {            
            // Moves an existing variable under this group by rewriting its ids and Parent. Unlike
            // DriverVarCreate, it does not reject clones or reset scale factors.
            drvVar.IdDriver = drvGroup.IdDriver;
            drvVar.IdDriverGroup = drvGroup.IdDriverGroup;
            drvVar.IdDriverConfig = drvGroup.IdDriverConfig;
            drvVar.Parent = drvGroup;

            // Each rule's driver and group ids follow the variable, so Rules must be non-null,
            // even if it is empty.
            foreach(var rule in drvVar.Rules)
            {
                rule.IdDriver = drvGroup.IdDriver;
                rule.IdDrvGroup = drvGroup.IdDriverGroup;
            }

            drvGroup.VarList.Add(drvVar);

            return drvVar;
        }

        private (int, IdTypeLabelEnum, GroupType) GetCreationPattern(DriverPatternType driverType)
        {
            // These defaults apply to any pattern not listed below: 0 phases, a GENERIC group type
            // and a Generic label, which makes DriverCreate build a driver with no configurations.
            int totalphases = 0;
            GroupType grouptype = GroupType.GENERIC;
            IdTypeLabelEnum labelType = IdTypeLabelEnum.Generic;
            
            switch (driverType)
            {
                case DriverPatternType.MonoPhaseEnergyMeter:
                    totalphases = 1;
                    grouptype = GroupType.CFGMONODIFF;
                    labelType = IdTypeLabelEnum.EnergyMeter;
                    break;
                case DriverPatternType.ThreePhaseEnergyMeter:
                    totalphases = 1;
                    grouptype = GroupType.TRIPHASE;
                    labelType = IdTypeLabelEnum.EnergyMeter;
                    break;
                case DriverPatternType.Generic:
                    totalphases = 1;
                    grouptype = GroupType.GENERIC;
                    labelType = IdTypeLabelEnum.Generic;
                    break;

                // DC_Generic pairs a GENERIC group type with the EnergyMeter label, while DC_Meter
                // uses the DC group type and the DcEnergyMeter label.
                case DriverPatternType.DC_Generic:
                    totalphases = 1;
                    grouptype = GroupType.GENERIC;
                    labelType = IdTypeLabelEnum.EnergyMeter;
                    break;
                case DriverPatternType.DC_Meter:
                    totalphases = 1;
                    grouptype = GroupType.DC;
                    labelType = IdTypeLabelEnum.DcEnergyMeter;
                    break;
            }

            return (totalphases, labelType, grouptype);
        }

    }
}
