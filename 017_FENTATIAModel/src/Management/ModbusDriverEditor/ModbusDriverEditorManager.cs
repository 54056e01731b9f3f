/*
 * Serves the Modbus driver editor by turning each Process call into a token and sending it through
 * the base Manager. It gets back a typed response. OnProcessToken takes the engine for the request
 * and runs the matching engine or database work. It then builds the reply with the engine's
 * notifications read after that work. Every change to a driver or element is followed by a save of
 * the driver to the database. A failed engine step skips the save. Build is the exception: it
 * always saves.
 */
namespace FENTATIA.Model.Management.ModbusDriverEditor
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FENTATIA.DataAccess.DriverEditorEngine.Data;
    using FENTATIA.DataAccess.DriverEditorEngine.Engine;
    using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
    using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
    using Tokens.Request;
    using Tokens.Response;

    #endregion

    /// <summary>
    /// The Modbus driver editor's access to the driver database and the driver engine: list, load,
    /// create, copy, save, delete, build, activate, roll back and import/export drivers and their
    /// elements. Each request answers with the engine's notifications of that request.
    /// </summary>
    /// <seealso cref="Manager" />
    public class ModbusDriverEditorManager : Manager
    {
        #region Instances

        /// <summary>
        /// One shared instance, created when the type is first used.
        /// </summary>
        public static ModbusDriverEditorManager Instance { get; } = new ModbusDriverEditorManager();

        #endregion

        #region Properties

        /// <summary>
        /// The engine, taken once a request: taking it clears the notifications.
        /// </summary>
        private DriverModelManager Engine { get; set; }

        /// <summary>
        /// A single shared notifier collects the engine's messages, and Notifications() reads it
        /// after each request's work.
        /// </summary>
        private static DriverNotificator Notificator => DriverNotificator.Instance;

        #endregion

        #region Process helpers

        /// <summary>
        /// Setup produces no response, so the result of ProcessToken is ignored.
        /// </summary>
        public void ProcessSetupDbPath(string databasePath)
        {
            ProcessToken(new SetupRequest { DatabasePath = databasePath });
        }

        /// <summary>
        /// Each helper casts the base result to the response type that OnProcessToken builds for
        /// that request; a request answered with null gives a null response.
        /// </summary>
        public GetDriverListResponse ProcessGetDriverList() => (GetDriverListResponse)ProcessToken(new GetDriverListRequest());

        public GetDriverItemResponse ProcessGetDriverItem(long idDriver) => (GetDriverItemResponse)ProcessToken(new GetDriverItemRequest(idDriver));

        public SysElectricVariableResponse ProcessGetSystemElectricVariableList() => (SysElectricVariableResponse)ProcessToken(new SysElectricVariableRequest());

        public SaveDriverItemResponse ProcessSaveDriverItem(DriverItem driverItem) => (SaveDriverItemResponse)ProcessToken(new SaveDriverItemRequest(driverItem));

        public CreateNewDriverItemResponse ProcessCreateNewDriverItem(DriverPatternType driverPattern, string driverName, SystemApplicationType applicationType)
            => (CreateNewDriverItemResponse)ProcessToken(new CreateNewDriverItemRequest(driverPattern, driverName, applicationType));

        public DeleteDriverItemResponse ProcessDeleteDriverItem(long idDriver) => (DeleteDriverItemResponse)ProcessToken(new DeleteDriverItemRequest(idDriver));

        public ExportXmDriverItemResponse ProcessExportXmlDriverItem(DriverItem driverItem, string filePath)
            => (ExportXmDriverItemResponse)ProcessToken(new ExportXmDriverItemRequest(driverItem, filePath));

        public ImportXmlDriverItemResponse ProcessImportXmlDriverItem(string filePath) => (ImportXmlDriverItemResponse)ProcessToken(new ImportXmlDriverItemRequest(filePath));

        public GetXmlFileNameResponse ProcessGetXmlFileName(DriverItem driverItem) => (GetXmlFileNameResponse)ProcessToken(new GetXmlFileNameRequest(driverItem));

        public CopyDriverElementResponse ProcessCopyDriverItem(long idDriver, string newName = null, uint copyNum = 1)
            => (CopyDriverElementResponse)ProcessToken(new CopyDriverItemRequest(idDriver, newName, copyNum));

        public CopyDriverElementResponse ProcessCopyDriverElement(DriverTreeNode driverElement, string newName = null, uint copyNum = 1, DriverTreeNode newParent = null, uint? offsetAddress = null)
            => (CopyDriverElementResponse)ProcessToken(new CopyDriverElementRequest(driverElement, newName, copyNum, newParent, offsetAddress));

        public BuildDriverItemResponse ProcessBuildDriverItem(DriverItem driverItem, Action progFnc) => (BuildDriverItemResponse)ProcessToken(new BuildDriverItemRequest(driverItem, progFnc));

        public RollbackDriverItemResponse ProcessRollbackDriverItem(long idDriver) => (RollbackDriverItemResponse)ProcessToken(new RollbackDriverItemRequest(idDriver));

        public ActivateDriverItemResponse ProcessActivateDriverItem(DriverItem driverItem) => (ActivateDriverItemResponse)ProcessToken(new ActivateDriverItemRequest(driverItem));

        public CreateDriverElementResponse ProcessCreateDriverElement(DriverTreeNode parentElement, DriverTreeNode driverElement)
            => (CreateDriverElementResponse)ProcessToken(new CreateDriverElementRequest(parentElement, driverElement));

        public DeleteDriverElementResponse ProcessDeleteDriverElement(DriverTreeNode driverElement) => (DeleteDriverElementResponse)ProcessToken(new DeleteDriverElementRequest(driverElement));

        #endregion

        #region Token processing

        /// <summary>
        /// Picks the work by the request's runtime type. In each case the engine call is an
        /// argument written before Notifications(). C# evaluates arguments left to right, so the
        /// notifications always include those raised by the call.
        /// </summary>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            // The engine is fetched again for every request, before any case runs.
            Engine = DriverModelManager.Instance;

            switch (token)
            {
                case SetupRequest request:
                    Engine.Setup(request.DatabasePath);
                    // Setup has no reply; ProcessSetupDbPath ignores the result.
                    return null;
                case GetDriverListRequest request:
                    return new GetDriverListResponse(request, Engine.DriverListEditingGet(), Notifications());
                case GetDriverItemRequest request:
                    return new GetDriverItemResponse(request, LoadDriver(request.IdDriver), Notifications());
                case RollbackDriverItemRequest request:
                    // The driver is read again as the database holds it, dropping what was not saved.
                    return new RollbackDriverItemResponse(request, LoadDriver(request.IdDriver), Notifications());
                case SysElectricVariableRequest request:
                    return new SysElectricVariableResponse(request, GetSystemElectricVariables(), Notifications());
                case SaveDriverItemRequest request:
                    return new SaveDriverItemResponse(request, Engine.SaveDriverToDb(request.DriverItem), Notifications());
                case CreateNewDriverItemRequest request:
                    return new CreateNewDriverItemResponse(request, CreateDriver(request), Notifications());
                case DeleteDriverItemRequest request:
                    return new DeleteDriverItemResponse(request, Engine.DeleteDriverFromDb(request.IdDriver), Notifications());
                case ExportXmDriverItemRequest request:
                    return new ExportXmDriverItemResponse(request, Engine.SaveDriverToFile(request.DriverItem, request.FilePath), Notifications());
                case GetXmlFileNameRequest request:
                    return new GetXmlFileNameResponse(request, Engine.GetDriverFileName(request.DriverItem), Notifications());
                case ImportXmlDriverItemRequest request:
                    return new ImportXmlDriverItemResponse(request, ImportDriver(request.FilePath), Notifications());
                case CopyDriverItemRequest request:
                    // Copy requests build their own responses, because saving happens per copy
                    // inside CopyDriver and CopyElement.
                    return CopyDriver(request);
                case CopyDriverElementRequest request:
                    return CopyElement(request);
                case BuildDriverItemRequest request:
                    return new BuildDriverItemResponse(request, Build(request), Notifications());
                case ActivateDriverItemRequest request:
                    // The && short-circuits: the driver is saved only when activation succeeds,
                    // and a failed activation returns false with nothing saved.
                    return new ActivateDriverItemResponse(request, Engine.Activate(request.DriverItem) && Engine.SaveDriverToDb(request.DriverItem, false), Notifications());
                case CreateDriverElementRequest request:
                    return new CreateDriverElementResponse(request, CreateElement(request), Notifications());
                case DeleteDriverElementRequest request:
                    return new DeleteDriverElementResponse(request, DeleteElement(request.DriverElement), Notifications());
            }

            // Request types this manager does not handle return null.
            return null;
        }

        /// <summary>
        /// Engine is reassigned on each request, so there is no state to clear here.
        /// </summary>
        protected override void OnReset()
        {
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reads the shared notifier's current list; it must run after the engine work of a request
        /// to report it.
        /// </summary>
        private static List<NotifyMessage> Notifications() => Notificator.GetNotificationList();

        /// <summary>
        /// Looks up the driver's hash in the database and loads the driver from the engine by that
        /// hash. When no hash is found the result is null and the engine is not called.
        /// </summary>
        private DriverItem LoadDriver(long idDriver)
        {
            var driverHash = new DbDriverEditorQueries(DbDriverEditorAccess.Instance).DriverHashGet(idDriver);
            return driverHash == null ? null : Engine.LoadDriverFromDb(driverHash);
        }

        private DriverItem CreateDriver(CreateNewDriverItemRequest request)
        {
            var driver = Engine.CreateNewDriver(request.DriverPattern, request.DriverName);
            // The new driver is returned only if creation gave one and the first save to the
            // database succeeded; otherwise the response carries null.
            return driver != null && Engine.SaveDriverToDb(driver) ? driver : null;
        }

        private IEnumerable<DriverItem> ImportDriver(string filePath)
        {
            var driver = Engine.LoadDriverFromFile(filePath);
            if (driver == null)
            {
                // An unreadable file adds an InvalidFile notification naming the path, so it
                // appears in this request's notification list.
                Notificator.AddNotification(DriverNotifyEnum.InvalidFile, filePath, "");
                return null;
            }

            // A successful import yields a one-element sequence; a failed save yields null.
            return Engine.SaveDriverToDb(driver) ? new[] { driver } : null;
        }

        private bool Build(BuildDriverItemRequest request)
        {
            // The build result (status, frames, version) is kept in the database whatever it is.
            bool built = Engine.Build(request.DriverItem, request.ProgFnc);
            // The save is the left operand, so it runs even when the build fails. Swapping the
            // operands would skip saving a failed build.
            return Engine.SaveDriverToDb(request.DriverItem, false) && built;
        }

        private DriverTreeNode CreateElement(CreateDriverElementRequest request)
        {
            var element = Engine.CreateNewDriverElement(request.ParentElement, request.DriverElement);
            // A null element means nothing is saved; otherwise the whole driver above the element
            // is saved.
            return element != null && Engine.SaveDriverToDb(element.GetAncestorRootNode(), false) ? element : null;
        }

        private bool DeleteElement(DriverTreeNode driverElement)
        {
            // The driver is saved only after the delete succeeds, and the result is false if
            // either step fails.
            return Engine.DeleteElement(driverElement) && Engine.SaveDriverToDb(driverElement.GetAncestorRootNode(), false);
        }

        /// <summary>
        /// Loads the source from the database, not from what the editor holds, so unsaved changes
        /// are not copied.
        /// </summary>
        private TokenResponse CopyDriver(CopyDriverItemRequest request)
        {
            var source = LoadDriver(request.IdDriver);
            // A missing source or a null result from the engine leaves copies null.
            var copies = source == null ? null : Engine.CopyDriver(source, request.NewName, PROTOCOL_TYPE.NONE, request.Num)?.ToList();
            // Success needs at least one copy and a save of each. All stops at the first failed
            // save, so later copies stay unsaved.
            bool success = copies != null && copies.Any() && copies.All(c => Engine.SaveDriverToDb(c, false));
            return new CopyDriverElementResponse(request, success, copies, Notifications());
        }

        /// <summary>
        /// Copies a configuration, a group or a trend Num times beside the original (a group under
        /// NewParent when given, its addresses moved by OffsetAddress for each copy), then saves
        /// the driver. A single copy takes NewName; more copies take NewName with their number.
        /// </summary>
        private TokenResponse CopyElement(CopyDriverElementRequest request)
        {
            var copies = new List<DriverTreeNode>();
            var driverTree = new DriverTree();

            // A Num of 0 skips the loop, so the list stays empty and the request fails without a
            // save.
            for (uint i = 1; i <= request.Num; i++)
            {
                // For example, Num 3 with NewName "Grp" gives "Grp 1", "Grp 2" and "Grp 3", while
                // Num 1 gives plain "Grp".
                string name = request.Num > 1 ? request.NewName + " " + i : request.NewName;
                DriverTreeNode copy = null;

                switch (request.DriverElement)
                {
                    case DriverConfiguration config:
                        var configCopy = config.GetCopy(config.GetAncestorRootNode());
                        // A null name keeps the name the copy took from the original.
                        configCopy.Name = name ?? configCopy.Name;
                        copy = Engine.InsertDriverElement(config.GetAncestorRootNode(), configCopy);
                        break;
                    case DriverGroup group:
                        // A NewParent that is not a configuration is ignored, and the group stays
                        // under its own configuration.
                        var parentConfig = request.NewParent as DriverConfiguration ?? group.GetAncestorConfigNode();
                        var groupCopy = group.GetCopy(parentConfig);
                        groupCopy.Name = name ?? groupCopy.Name;
                        if (request.OffsetAddress.HasValue && groupCopy.VarList != null)
                        {
                            foreach (var variable in groupCopy.VarList)
                            {
                                // Each copy moves by its index times the offset. With
                                // OffsetAddress 16, copy 2's variables shift by 32, so the copies
                                // do not overlap one another.
                                variable.Address += (int)(request.OffsetAddress.Value * i);
                            }
                        }

                        copy = Engine.InsertDriverElement(parentConfig, groupCopy);
                        break;
                    case DriverTrend trend:
                        var trendCopy = trend.GetCopy();
                        trendCopy.Name = name ?? trendCopy.Name;
                        // Trends are added to a fresh local DriverTree rather than through the
                        // engine; a refused add counts as a failed copy.
                        copy = driverTree.AddTrend(trendCopy) ? trendCopy : null;
                        break;
                }

                // An element of any other type, or a failed insert, ends the request as failed.
                // The copies made so far are returned, but the driver is not saved.
                if (copy == null)
                {
                    return new CopyDriverElementResponse(request, false, copies, Notifications());
                }

                copies.Add(copy);
            }

            // One save of the first copy's root node covers all the copies.
            bool success = copies.Any() && Engine.SaveDriverToDb(copies[0].GetAncestorRootNode(), false);
            return new CopyDriverElementResponse(request, success, copies, Notifications());
        }

        /// <summary>
        /// The standard measurements a meter driver's variables may stand for.
        /// </summary>
        private static IEnumerable<SystemVariable> GetSystemElectricVariables()
        {
            // Builds one SystemVariable from each entry of the system variable list.
            return new SystemVarList().Vars.Values.Select(v => new SystemVariable
            {
                Name = v.varname,
                Unit = v.unit,
                ThreePhaseLabel = v.vardesc,
                MonoPhaseLabel = v.vardescmono,
                ExistsInThreePhase = v.threephase,
                ExistsInMonoPhase = v.monophase != DataAccess.DriverEditorEngine.Data.SystemVariable.MONOPHASETYPE.NONE,
                PhaseId = (int)v.monophase,
                ExistsInDc = v.dcInstrument,
                VarOpType = v.varoptype,
                ClonedTo = v.clonedto
            }).ToList();
        }

        #endregion
    }
}
