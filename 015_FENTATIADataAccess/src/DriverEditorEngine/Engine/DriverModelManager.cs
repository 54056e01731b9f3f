/*
 * Single entry point for driver editing: a lazily created object holding the database connection
 * and query object that Setup stores in static fields. It routes create, copy, insert, delete,
 * build, save and load requests to short-lived DriverTree, DriverBuilder, DriverXmlImporter and
 * DriverXmlExporter objects. Setup must run before any method that touches the database, since _db
 * and _MainDbQuery stay null until then. Every read of Instance clears DriverNotificator, so
 * notifications added by SaveDriverToDb must be read before Instance is used again. Editing
 * methods set the owning DriverItem's DriverStatus: dirty after changes, built or error after
 * Build, active after Activate.
 */
using System;
using System.Collections.Generic;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.DataAccess.DriverEditorEngine.Helpers;
using FENTATIA.DataAccess.DriverEditorEngine.Parsers;
using FENTATIA.Events;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
    public class DriverModelManager
    {
        /// <summary>
        /// Static, so the connection and queries set by Setup are shared by every caller until
        /// Setup runs again.
        /// </summary>
        private static DbDriverEditorAccess _db;
        private static DbDriverEditorQueries _MainDbQuery;
        private static DriverModelManager _instance;

        /// <summary>
        /// Optional lookup for default variable names; GetDefaultVarName returns an empty string
        /// while it is unset.
        /// </summary>
        private Func<string, MODBUS_READ_FN, string> _GetDefaultVarNamesFunc;

        /// <summary>
        /// Created on first use with no locking.
        /// </summary>
        public static DriverModelManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DriverModelManager();
                }

                // Runs on every get, not only on creation, so any pending notifications are
                // dropped each time Instance is read.
                DriverNotificator.Instance.Clear();
                return _instance;
            }
        }

        private DriverModelManager()
        {
        }

        /// <summary>
        /// Opens the connection only when it is not already open. The main query object is always
        /// bound to English.
        /// </summary>
        public void Setup(string dbPath)
        {
            _db = (DbDriverEditorAccess)DbDriverEditorAccess.Instance.Setup(dbPath);

            if (!_db.IsOpen)
            {
                _db.Open();
            }

            _MainDbQuery = new DbDriverEditorQueries(_db, VmucDriverLanguageType.ENGLISH);
        }

        /// <summary>
        /// Requires Setup to have run first, since _db is dereferenced without a null check.
        /// </summary>
        public void UnSetup()
        {
            if (_db.IsOpen)
            {
                _db.Close();
            }
        }

        public void SetDefaultVarNameDictionary(Func<string, MODBUS_READ_FN, string> getDefaultVarNamesFunc)
        {
            _GetDefaultVarNamesFunc = getDefaultVarNamesFunc;
        }

        public string GetDefaultVarName(string varName, MODBUS_READ_FN fn)
        {
            if(_GetDefaultVarNamesFunc == null)
            {
                return "";
            }

            return _GetDefaultVarNamesFunc.Invoke(varName, fn);
        }

        /// <summary>
        /// Builds the driver in memory only; nothing is written to the database here.
        /// </summary>
        public DriverItem CreateNewDriver(DriverPatternType patternType, string driverName)
        {
            var driverTree = new DriverTree();
            var newDriver = driverTree.DriverCreate(driverName, patternType);

            if (newDriver == null)
            {
                return null;
            }

            return newDriver;
        }

        /// <summary>
        /// Uses a database-backed DriverTree and returns whatever CopyDriverItem produces for
        /// copyNum copies.
        /// </summary>
        public IEnumerable<DriverItem> CopyDriver(DriverItem sourceDriver, string newName = null, PROTOCOL_TYPE protocolType = PROTOCOL_TYPE.NONE, uint copyNum = 1)
        {
            var driverTree = new DriverTree(_MainDbQuery);
            var listOfDrivers = driverTree.CopyDriverItem(sourceDriver, copyNum, newName, protocolType);
            return listOfDrivers;
        }

        /// <summary>
        /// Picks the create call from the runtime type of driverElement and, for groups, the parent
        /// type. The group-in-group test comes first, so a DriverGroup under a DriverGroup becomes
        /// a subgroup, while one under a DriverConfiguration becomes a top-level group.
        /// </summary>
        public DriverTreeNode CreateNewDriverElement(DriverTreeNode parentElement, DriverTreeNode driverElement, bool groupVar = true)
        {
            var driverTree = new DriverTree();
            DriverTreeNode newElement = null;
            DriverItem driverItem = null;

            try
            {
                // Only the source Name is used. The new driver gets the Custom pattern, and the
                // source driver, not the new one, is the DriverItem later marked dirty.
                if (driverElement is DriverItem sourceDriver)
                {
                    driverItem = sourceDriver;
                    newElement = CreateNewDriver(DriverPatternType.Custom, sourceDriver.Name);
                }
                else
                if (driverElement is DriverConfiguration cfg)
                {
                    // The parent must be a DriverItem; any other type throws InvalidCastException,
                    // which the catch below turns into null.
                    driverItem = (DriverItem)parentElement;
                    newElement = driverTree.DriverConfigurationCreate(driverItem, cfg.Name);
                }
                else
                if (parentElement is DriverGroup grpParent && driverElement is DriverGroup grpSon)
                {
                    driverItem = parentElement.GetAncestorRootNode();
                    newElement = driverTree.DriverSubGroupCreate(grpParent, grpSon.Name, grpSon.GroupType, grpSon.Category, groupVar, DriverPatternType.None);
                }
                else
                if (driverElement is DriverGroup g)
                {
                    driverItem = (DriverItem)parentElement.Parent;
                    var cfgParent = (DriverConfiguration)parentElement;
                    newElement = driverTree.DriverGroupCreate(cfgParent, g.Name, g.GroupType, g.Category, groupVar, DriverPatternType.None);
                }
                else if (driverElement is DriverVar v)
                {
                    driverItem = parentElement.GetAncestorRootNode();
                    var varParent = (DriverGroup)parentElement;
                    // Copies the source variable's fields into a new variable under the group; the
                    // parent must be a DriverGroup.
                    newElement = driverTree.DriverVarCreate(varParent, v.Name, v.Label, v.Address, v.VarOpType, v.Unit, v.PhaseId, v.FuncR);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a wrong parent cast, is written to the console and
                // returns null without marking the driver dirty.
                Console.WriteLine(ex.Message);
                return null;
            }

            // When no branch matched, driverItem and newElement both stay null, so null is
            // returned and no status changes.
            if (driverItem != null)
            {
                driverItem.DriverStatus = StatusCodeEnum.DriverDirty;
            }

            return newElement;
        }

        /// <summary>
        /// Inserts the given element itself rather than a copy built from its fields. Returns null
        /// when the parent/child type pair matches no branch, and never changes DriverStatus.
        /// </summary>
        public DriverTreeNode InsertDriverElement(DriverTreeNode parentElement, DriverTreeNode driverElement)
        {
            var driverTree = new DriverTree();
            DriverTreeNode newElement = null;

            if (driverElement is DriverConfiguration driverElementDriverConfiguration && parentElement is DriverItem parentDriver)
            {
                newElement = driverTree.DriverConfigurationInsert(parentDriver, driverElementDriverConfiguration);
            }
            else
            if (driverElement is DriverGroup driverElementDriverGroup && parentElement is DriverConfiguration parentDriverConfiguration)
            {
                newElement = driverTree.DriverGroupInsert(parentDriverConfiguration, driverElementDriverGroup);
            }
            else
            if (driverElement is DriverGroup driverElementDriverSubGroup && parentElement is DriverGroup parentDriverSubGrp)
            {
                newElement = driverTree.DriverSubGroupInsert(parentDriverSubGrp, driverElementDriverSubGroup);
            }
            else if (driverElement is DriverVar driverElementDriverVar && parentElement is DriverGroup parentDriverGroup)
            {
                newElement = driverTree.DriverVarInsert(parentDriverGroup, driverElementDriverVar);
            }
            return newElement;
        }

        public bool Build(DriverItem driver, Action progFnc = null, bool updateVersion = true)
        {
            bool error = false;

            // Status becomes DriverBuilt on success and DriverError on failure; the version is
            // bumped only after a successful build with updateVersion set.
            if (new DriverBuilder().Build(driver, progFnc))
            {

                driver.DriverStatus = StatusCodeEnum.DriverBuilt;
                if (updateVersion)
                {
                    DriverRevisionUpdate(driver);
                }
            }
            else
            {
                error = true;
            }

            if (error)
            {
                driver.DriverStatus = StatusCodeEnum.DriverError;
            }

            return !error;
        }

        public bool Activate(DriverItem driver)
        {
            driver.DriverStatus = StatusCodeEnum.DriverActive;

            return true;
        }

        public void DriverRevisionUpdate(DriverItem driver)
        {
            double version;

            try
            {
                // Parsed with the invariant culture so "1.2" reads the same on every machine; a
                // null or unparsable version counts as 0.
                version = double.Parse(driver.Version, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                version = 0;
            }

            // Truncates to one decimal and adds 0.1: "1.25" gives 12.5, truncated to 12, plus 1 is
            // 13, divided by 10 is 1.3, stored as "1.3"; "abc" gives "0.1".
            double revision = (Math.Truncate(version * 10) + 1) / 10;
            driver.Version = revision.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
            driver.DriverDate = (int)DateTime.Now.LocalTimeToEpoch();
        }

        /// <summary>
        /// Delete driver element from DB
        /// </summary>
        /// <param name="driverElement">Driver element to delete</param>
        /// <returns>true, element deleted successfully; else, false</returns>
        public bool DeleteElement(DriverTreeNode driverElement)
        {
            // The root is marked dirty in memory before deleting, even when the delete later
            // fails.
            var rootDriver = driverElement.GetAncestorRootNode();
            rootDriver.DriverStatus = StatusCodeEnum.DriverDirty; // When removing an element it can be saved

            bool ret = false;
            var dbQueries = new DbDriverEditorQueries(_db, VmucDriverLanguageType.ENGLISH);

            // Deleting a whole driver removes it by hash and returns that result directly, without
            // the status write below.
            if (driverElement is DriverItem rootNode)
            {
                return DeleteDriverFromDb(rootNode.DriverHash);
            }
            else
            {
                if (driverElement is DriverConfiguration driverConfiguration)
                {
                    ret = new DriverTree(dbQueries).DeleteConfiguration(driverConfiguration, true);
                }
                else if (driverElement is DriverGroup driverGroup)
                {
                    ret = new DriverTree(dbQueries).DeleteGroup(driverGroup, true);
                }
                else if (driverElement is DriverVar driverVar)
                {
                    ret = new DriverTree(dbQueries).DeleteVariable(driverVar);
                }
                else if (driverElement is DriverTrend driverTrend)
                {
                    ret = new DriverTree(dbQueries).DeleteTrend(driverTrend);
                }
            }
            // The dirty status is written to the database only after a successful child delete; a
            // failed status write makes the method return false.
            if (ret)
            {
                ret = dbQueries.DriverStatusSet(rootDriver.DriverHash, StatusCodeEnum.DriverDirty);
            }

            return ret;
        }

        public DriverItem LoadDriverFromDb(string driverHash)
        {
            var tree = new DriverTree(new DbDriverEditorQueries(_db, VmucDriverLanguageType.ENGLISH));
            var driver = tree.LoadFromDb(driverHash, VmucDriverLanguageType.ENGLISH);

            return driver;
        }

        public IEnumerable<DriverItem> DriverListEditingGet()
        {
            return _MainDbQuery.DriverListEditingGet();
        }

        /// <summary>
        /// Save driver to DB without doing a build first
        /// </summary>
        /// <param name="driver">Driver instance to save</param>
        /// <returns>true, driver saved successfully; else, false</returns>
        public bool SaveDriverToDb(DriverItem driver, bool doVersionCheck = true)
        {
            var dbQuery = _MainDbQuery;

            if (doVersionCheck)
            { 
                // Same notifies with driver.Name and Previous with the stored name, and both stop
                // the save. Any other result falls through to the save.
                switch (dbQuery.DriverVerifyVersion(driver, out var existingName))
                {
                    case DbDriverEditorQueries.DriverVersionCheckEnum.Same:
                        DriverNotificator.Instance.AddNotification(DriverNotifyEnum.SaveErrorVersionExists, driver.Name, "");
                        return false;
                    case DbDriverEditorQueries.DriverVersionCheckEnum.Previous:
                        DriverNotificator.Instance.AddNotification(DriverNotifyEnum.SaveErrorOldVersion, existingName, "");
                        return false;
                }
            }            

            return new DriverTree(dbQuery).SaveToDb(driver);
        }

        /// <summary>
        /// Remove a driver from the database.  No error raised if item not found.
        /// </summary>
        /// <param name="driverHash">Hash value of driver to remove from DB</param>
        /// <returns>true, driver deleted successfully; else, false</returns>
        public bool DeleteDriverFromDb(string driverHash)
        {
            return new DriverTree(_MainDbQuery).DeleteFromDb(driverHash);
        }

        /// <summary>
        /// Remove a driver from the database.  No error raised if item not found.
        /// </summary>
        /// <param name="driverId">Database ID of driver to remove from DB</param>
        /// <returns>true, driver deleted successfully; else, false</returns>
        public bool DeleteDriverFromDb(long driverId)
        {
            return new DriverTree(_MainDbQuery).DeleteFromDb(driverId);
        }

        public bool DriverExistsInDb(string driverHash)
        {
            return _MainDbQuery.DriverExists(driverHash);
        }

        /// <summary>
        /// Returns null when import fails. A driver whose source lacks frames is built without
        /// bumping its version; the build result is ignored, so the returned driver may carry
        /// DriverError.
        /// </summary>
        public DriverItem LoadDriverFromFile(string filePath)
        {
            var driver = new DriverXmlImporter().ImportDriver(filePath);

            if (driver == null)
            {
                return null;
            }

            if (driver.DriverSourceWithoutFrames)
            {
                Build(driver, null, false);
            }

            return driver;
        }

        /// <summary>
        /// Save driver to disk file
        /// </summary>
        /// <param name="driver">Driver to save</param>
        /// <param name="filePath">File path the the driver configuration file</param>
        /// <returns>Path and file name of saved driver; else <see cref="string.Empty"/></returns>
        public string SaveDriverToFile(DriverItem driver, string filePath)
        {
            // Returns an empty string for a null driver, a blank path, or a failed write.
            if (driver != null)
            {
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    DriverXmlExporter exporter = new DriverXmlExporter();
                    if (exporter.SaveToFile(exporter.ExportDriver(driver), filePath))
                    {
                        return filePath;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates a file name for the driver XML file using driver parameters
        /// </summary>
        /// <param name="driver">Driver to create file name for</param>
        /// <returns>Driver file name; else, <see cref="string.Empty"/></returns>
        public string GetDriverFileName(DriverItem driver)
        {
            // A null file name from the exporter becomes an empty string.
            return new DriverXmlExporter().GetDriverFileName(driver) ?? string.Empty;
        }
    }
}
