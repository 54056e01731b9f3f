/*
 * Keeps nine in-memory CPY lists in one shared DataModel and serves them through request tokens:
 * sensors, displays, functions, groups, bays, group compositions, known errors, totems and zone
 * counters. OnProcessToken tests the token's runtime type and hands it to one handler. Get
 * handlers return filtered copies, Set handlers replace or add one entry, Reset handlers clear
 * lists, and Load/Save pass the DataModel to the database repository. The download handler checks
 * the subproject settings, builds a configuration string and sends it, publishing a
 * CpyDownloadConfigurationEventModel at each stage. All handlers except the Get ones return null,
 * as does any token type that matches no handler.
 */
using System;
using System.Linq;
using FENTATIA.DataAccess.Models.DbManagements.DbCpyDataManagers;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.CpyDataManager.Events;
using FENTATIA.Model.Management.CpyDataManager.Tokens.Request;
using FENTATIA.Model.Management.CpyDataManager.Tokens.Response;
using FENTATIA.ObjectModel.Management.CpyDataManager;
using FENTATIA.ObjectModel.ConfigurationSettings;

namespace FENTATIA.Model.Management.CpyDataManager
{
    /// <summary>
    /// Public class for the management of the CPY lists.
    /// </summary>
    public partial class CpyDataManager : Management.Manager
    {
        /// <summary>
        /// It provides the <see cref="FENTATIA.DataAccess.Models.DbManagements.DbCpyDataManagers.IDbCpyDataManagerRepository"/> instance
        /// responsible for the operations with the database.
        /// </summary>
        private readonly IDbCpyDataManagerRepository _repository;
        /// <summary>
        /// It provides the singleton instance.
        /// </summary>
        public static CpyDataManager Instance { get; private set; }

        /// <summary>
        /// The static constructor.
        /// </summary>
        static CpyDataManager()
        {
            // The static constructor runs once, before the first use of the type, when Instance is
            // still null, so the check always passes and Instance is set here. The public
            // constructor can still create further instances, and each one owns its own DataModel
            // and repository.
            if (Instance == null) Instance = new CpyDataManager();
        }

        /// <summary>
        /// The public constructor.
        /// </summary>
        public CpyDataManager()
        {
            // DataModel is created before Reset is called. The OnReset override in this class
            // clears DataModel's lists, so DataModel must already exist if the base reset reaches
            // that override.
            DataModel = new ObjectModel.Management.CpyDataManager.CpyDataManagerObjectModel();
            // Each manager instance gets its own repository, which Load and Save use against this
            // instance's DataModel.
            _repository = new DbCpyDataManagerRepository();
            // Runs last, once DataModel and _repository are both assigned, so the lists start
            // empty.
            Reset();
        }

        /// <summary>
        /// The cpy data objec model
        /// </summary>
        protected ObjectModel.Management.CpyDataManager.CpyDataManagerObjectModel DataModel { get; private set; }

        /// <summary>
        /// Process the tokens.
        /// </summary>
        /// <param name="token">The input token.</param>
        /// <returns></returns>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            // Dispatch works by runtime type. The first matching test wins and the others are
            // skipped, and each handler receives the token already cast to its own request type.
            // Only the Get handlers build a TokenResponse. Set, Reset, Load, Save and Download act
            // on DataModel or the device and yield null.
            if (token is GetSensorsListTokenRequest) return OnProcessTokenGetSensorListTokenResponse(token as GetSensorsListTokenRequest);
            if (token is GetDisplaysListTokenRequest) return OnProcessTokenGetDisplaysListTokenResponse(token as GetDisplaysListTokenRequest);
            if (token is GetFunctionsListTokenRequest) return OnProcessTokenGetFunctionsListTokenResponse(token as GetFunctionsListTokenRequest);
            if (token is GetGroupsListTokenRequest) return OnProcessTokenGetGroupsListTokenResponse(token as GetGroupsListTokenRequest);
            if (token is GetBaysListTokenRequest) return OnProcessTokenGetBaysListTokenResponse(token as GetBaysListTokenRequest);
            if (token is GetGroupCompositionsListTokenRequest) return OnProcessTokenGetGroupCompositionsListTokenResponse(token as GetGroupCompositionsListTokenRequest);
            if (token is GetKnownErrorsListTokenRequest) return OnProcessTokenGetKnownErrorsListTokenResponse(token as GetKnownErrorsListTokenRequest);
            if (token is GetTotemsListTokenRequest) return OnProcessTokenGetTotemsListTokenResponse(token as GetTotemsListTokenRequest);
            if (token is GetZoneCountersListTokenRequest) return OnProcessTokenGetZoneCountersListTokenResponse(token as GetZoneCountersListTokenRequest);
            if (token is ResetListsTokenRequest) return OnProcessTokenResetListsTokenResponse(token as ResetListsTokenRequest);
            if (token is ResetSelectedConfigurationListsTokenRequest) return OnProcessTokenResetSelectedConfigurationListsTokenResponse(token as ResetSelectedConfigurationListsTokenRequest);
            if (token is SetBayTokenRequest) return OnProcessTokenSetBayTokenResponse(token as SetBayTokenRequest);
            if (token is SetDisplayTokenRequest) return OnProcessTokenSetDisplayTokenResponse(token as SetDisplayTokenRequest);
            if (token is SetFunctionTokenRequest) return OnProcessTokenSetFunctionTokenResponse(token as SetFunctionTokenRequest);
            if (token is SetGroupCompositionTokenRequest) return OnProcessTokenSetGroupCompositionTokenResponse(token as SetGroupCompositionTokenRequest);
            if (token is SetGroupTokenRequest) return OnProcessTokenSetGroupTokenResponse(token as SetGroupTokenRequest);
            if (token is SetKnownErrorTokenRequest) return OnProcessTokenSetKnownErrorTokenResponse(token as SetKnownErrorTokenRequest);
            if (token is SetSensorTokenRequest) return OnProcessTokenSetSensorTokenResponse(token as SetSensorTokenRequest);
            if (token is SetTotemTokenRequest) return OnProcessTokenSetTotemTokenResponse(token as SetTotemTokenRequest);
            if (token is SetZoneCounterTokenRequest) return OnProcessTokenSetZoneCounterListTokenResponse(token as SetZoneCounterTokenRequest);
            if (token is LoadCpyListTokenRequest) return OnProcessTokenLoadCpyListTokenResponse(token as LoadCpyListTokenRequest);
            if (token is SaveCpyListTokenRequest) return OnProcessTokenSaveCpyListTokenResponse(token as SaveCpyListTokenRequest);
            if (token is DownloadCpyConfigurationTokenRequest) return OnProcessTokenDownloadCpyConfigurationTokenResponse(token as DownloadCpyConfigurationTokenRequest);
            if (token is ResetErrorsTokenRequest) return OnProcessTokenResetErrorsTokenResponse(token as ResetErrorsTokenRequest);
            // Reached by any token type not listed above; the caller gets null, exactly as for the
            // handlers that return no response.
            return null;
        }

        /// <summary>
        /// Processes the token reset errors token response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenResetErrorsTokenResponse(ResetErrorsTokenRequest request)
        {
            // A failed cast upstream gives null here, and the method then does nothing.
            if (request == null) return null;

            // Clears only the known errors; the other eight lists keep their entries. Compare the
            // full reset handlers, which clear all nine lists.
            DataModel.KnownErrorsList.Clear();
            return null;
        }

        /// <summary>
        /// Processes the token download cpy configuration.
        /// </summary>
        private TokenResponse OnProcessTokenDownloadCpyConfigurationTokenResponse(DownloadCpyConfigurationTokenRequest request)
        {
            // Works through two steps, InizializingStructure and DownloadingConfiguration, and
            // reports each change of state as an event. Trace of a successful run: TobeComputed
            // for both steps, Running for the structure step, then Completed for it, Running for
            // the download step, and Completed once the send returns 0. If validation fails, only
            // the structure step moves to Error, and DownloadingConfiguration stays at
            // TobeComputed.
            if (request == null) return null;

            // Both steps are announced as TobeComputed before any work starts, so listeners know
            // the full set of steps up front.
            ManageEvent(Enums.Status.TobeComputed, Enums.Steps.InizializingStructure);
            ManageEvent(Enums.Status.TobeComputed, Enums.Steps.DownloadingConfiguration);

            // warning not compiled subnetworks
            foreach (var configurationSubproject in ConfigurationSettingsModel.Instance.SubProjectSettings)
            {
                // A subproject that still needs compiling only adds a warning to the log. It does
                // not stop the download, and validation further down ignores this flag.
                if (configurationSubproject.IsNecessaryCompiling.Value)
                {
                    var warningMessage = ModelLabels.ConfigurationNotCompiled.Localize() + ": " +
                                            configurationSubproject.Index.Value;

                    _logger.AddWarn(warningMessage, new[] { "Model", "CpySendConfiguration", "Module", "Tool" });
                }
            }

            // The structure step begins only after the compile warnings have been logged.
            ManageEvent(Enums.Status.Running, Enums.Steps.InizializingStructure);

            // Validation covers the network fields of every subproject. A single incomplete
            // subproject sends the whole run to the else branch, and no configuration string is
            // built or sent.
            if (ValidateSubprojectInfo())
            {
                var currentCpyGuid = CpyConfigurationHelper.GetCpyCurrentGuid();
                var deleteAllTable = false;

                // The user is asked only when the device reports a GUID and that GUID differs from
                // the master project's. When the GUID is empty, or equal to the master's,
                // deleteAllTable stays false and no dialog appears.
                if (!string.IsNullOrEmpty(currentCpyGuid) &&
                    !ConfigurationSettingsModel.Instance.MasterProjectSettings.Guid.Value.Equals(currentCpyGuid))
                {
                    // GetValueOrDefault turns a null dialog result into false. A dialog closed
                    // without an answer therefore counts as No and keeps the existing tables.
                    if (
                        Configurations.ConfigurationModel.DialogHelper
                            .ShowDialogInfo(FENTATIA.Localization.Keys.Controller.UserMessages.Questions.Reset.CpyConfiguration, Interfaces.DialogChoices.YesNo)
                            .GetValueOrDefault())
                    {
                        deleteAllTable = true;
                    }
                }

                // The answer to the dialog is passed on here as the only input that varies between
                // runs.
                var generatedConfigurationString = CpyConfigurationHelper.GenerateConfigurationString(deleteAllTable);

                // An empty or null string marks the structure step as Error and skips the send
                // completely. No error entry is written to the log on this path.
                if (string.IsNullOrEmpty(generatedConfigurationString))
                {
                    ManageEvent(Enums.Status.Error, Enums.Steps.InizializingStructure);
                }
                else
                {
                    ManageEvent(Enums.Status.Completed, Enums.Steps.InizializingStructure);
                    ManageEvent(Enums.Status.Running, Enums.Steps.DownloadingConfiguration);

                    // with replica
                    var outCode = CpyConfigurationHelper.SendConfigurationToCpyWithReplica(generatedConfigurationString);

                    if (outCode == 0)
                    {
                        ManageEvent(Enums.Status.Completed, Enums.Steps.DownloadingConfiguration);
                    }
                    else
                    {
                        ManageEvent(Enums.Status.Error, Enums.Steps.DownloadingConfiguration);
                        _logger.AddError(ModelLabels.DownloadingCPYConfiguration.Localize(),
                            new[] { "Model", "CpySendConfiguration", "Module", "Tool" }, null);
                    }
                }
            }
            else
            {
                // Validation has already logged one error for each incomplete subproject, so only
                // the step state is published here.
                ManageEvent(Enums.Status.Error, Enums.Steps.InizializingStructure);
            }

            return null;
        }

        /// <summary>
        /// Validates the network info.
        /// </summary>
        /// <returns></returns>
        private bool ValidateSubprojectInfo()
        {
            // Starts as true and only ever flips to false. With no subprojects the loop never runs
            // and the method returns true.
            bool retVal = true;
            // The loop does not stop at the first failure, so each subproject that is missing a
            // field gets its own error entry naming its index.
            foreach (SubProjectSettingsModel subProjectSettingsModel in ConfigurationSettingsModel.Instance.SubProjectSettings)
            {
                // The MAC address and the WAN and LAN IP addresses must each be non-empty. Their
                // format is not checked, so any non-empty text passes.
                if (string.IsNullOrEmpty(subProjectSettingsModel.MacAddress.Value) ||
                    string.IsNullOrEmpty(subProjectSettingsModel.WanIpAddress.Value) ||
                    string.IsNullOrEmpty(subProjectSettingsModel.LanIpAddress.Value))
                {
                    retVal = false;
                    _logger.AddError(ModelLabels.ShwebInfoEmptyInConfiguration.Localize() + " " + subProjectSettingsModel.Index.Value,
                        new[] { "Model", "CpySendConfiguration", "Module", "Tool" }, null);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Handles the <see cref="CpyDownloadConfigurationEventModel"/> event.
        /// </summary>
        /// <param name="status">The status model.</param>
        /// <param name="step">The step.</param>
        private void ManageEvent(Enums.Status status, Enums.Steps step)
        {
            // Each call publishes a new event object that carries the pair of state and step.
            // Listeners follow progress only through these events, since the download handler
            // itself returns null.
            var evtArgs = new CpyDownloadConfigurationEventModel
            {
                State = status,
                Step = step
            };
            EvtService.Publish(evtArgs);
        }

        /// <summary>
        /// Process the load cpy list token response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenLoadCpyListTokenResponse(LoadCpyListTokenRequest request)
        {
            // Passes the shared DataModel itself to the repository, not a copy. Whatever the
            // repository does to it is what the Get handlers will later return.
            if (request == null) return null;
            _repository.LoadCpyDataManager(DataModel);

            return null;
        }

        /// <summary>
        /// Process the save cpy data managers.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSaveCpyListTokenResponse(SaveCpyListTokenRequest request)
        {
            if (request == null) return null;
            // Saves from the same shared DataModel, so it includes every Set and Reset applied to
            // it since it was loaded or created.
            _repository.SaveCpyDataManager(DataModel);

            return null;
        }

        /// <summary>
        /// Process the set totem list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetTotemTokenResponse(SetTotemTokenRequest request)
        {
            // The Set handlers below all follow one pattern: build a new object from the request
            // fields, drop an equal entry already in the list, then add the new one. Equality
            // comes from the object type, so a matching entry is replaced by the request's values
            // rather than kept as a duplicate.
            if (request == null) return null;

            var totem = new TotemObject
            {
                IdTotem = request.IdTotem,
                Layout = request.Layout,
                Name = request.Name,
                ConfigurationIndex = request.ConfigurationIndex
            };

            // Removing first makes sure the list afterwards holds the new values, even when the
            // old entry counts as equal but has different field values.
            if (DataModel.TotemsList.Contains(totem)) DataModel.TotemsList.Remove(totem);
            DataModel.TotemsList.Add(totem);

            return null;
        }

        /// <summary>
        /// Process the set zone counter list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetZoneCounterListTokenResponse(SetZoneCounterTokenRequest request)
        {
            if (request == null) return null;
            // Copies the zone counter fields from the request, including the configuration index
            // that the Get and selective Reset handlers filter on.
            var counter = new ZoneCounterObject
            {
                IdSxWeb = request.IdSxWeb,
                IdZoneCounter = request.IdZoneCounter,
                PartNumber = request.PartNumber,
                TotalSpaces = request.TotalSpaces,
                ConfigurationIndex = request.ConfigurationIndex
            };

            // Replace-or-add: an equal counter already present is dropped first, so the new one
            // replaces it.
            if (DataModel.ZoneCountersList.Contains(counter)) DataModel.ZoneCountersList.Remove(counter);
            DataModel.ZoneCountersList.Add(counter);

            return null;
        }

        /// <summary>
        /// Process the set sensor list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetSensorTokenResponse(SetSensorTokenRequest request)
        {
            if (request == null) return null;
            // The sensor copies its network, position and SIN address fields straight from the
            // request, and none of them is validated or range-checked here.
            var sensor = new SensorObject
            {
                IdSensor = request.IdSensor,
                IdSxWeb = request.IdSxWeb,
                IdNetwork = request.IdNetwork,
                Name = request.Name,
                LineNumber = request.LineNumber,
                LaneNumber = request.LaneNumber,
                PositionNumber = request.PositionNumber,
                SinAddress = request.SinAddress,
                PartNumber = request.PartNumber,
                ConfigurationIndex = request.ConfigurationIndex
            };

            // Replace-or-add, as for totems. An equal sensor is removed before the new one is
            // added.
            if (DataModel.SensorsList.Contains(sensor)) DataModel.SensorsList.Remove(sensor);
            DataModel.SensorsList.Add(sensor);

            return null;
        }

        /// <summary>
        /// Process the set Known error list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetKnownErrorTokenResponse(SetKnownErrorTokenRequest request)
        {
            if (request == null) return null;
            // Known errors carry only an id and one text per language, with no configuration
            // index. So the selective reset never removes them, and the Get handler returns them
            // unfiltered.
            var knownError = new KnownErrorObject
            {
                IdError = request.IdError,
                It = request.It,
                En = request.En,
                De = request.De,
                Es = request.Es,
                Fr = request.Fr,
                ZhCn = request.ZhCn,
                ZhHk = request.ZhHk
            };

            // Replace-or-add: an equal known error is removed before the new one is added.
            if (DataModel.KnownErrorsList.Contains(knownError)) DataModel.KnownErrorsList.Remove(knownError);
            DataModel.KnownErrorsList.Add(knownError);

            return null;
        }

        /// <summary>
        /// Process the set group list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetGroupTokenResponse(SetGroupTokenRequest request)
        {
            if (request == null) return null;
            // The group keeps IdParent and IdZoneCounter exactly as given. Nothing here checks
            // that the parent group or zone counter exists in the other lists.
            var group = new GroupObject
            {
                IdGroup = request.IdGroup,
                IdParent = request.IdParent,
                IdZoneCounter = request.IdZoneCounter,
                Name = request.Name,
                Type = request.Type,
                ConfigurationIndex = request.ConfigurationIndex
            };

            // Replace-or-add on GroupsList. The @ prefix only lets the keyword group be used as a
            // variable name.
            if (DataModel.GroupsList.Contains(@group)) DataModel.GroupsList.Remove(@group);
            DataModel.GroupsList.Add(@group);

            return null;
        }

        /// <summary>
        /// Process the set group composition list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetGroupCompositionTokenResponse(SetGroupCompositionTokenRequest request)
        {
            if (request == null) return null;
            // A composition links one group to one bay within a configuration. Neither id is
            // checked against GroupsList or BaysList.
            var groupComposition = new GroupCompositionObject
            {
                IdGroup = request.IdGroup,
                IdBay = request.IdBay,
                ConfigurationIndex = request.ConfigurationIndex
            };

            // Replace-or-add, so sending the same pair again does not create a second entry,
            // provided equality treats the two as equal.
            if (DataModel.GroupCompositionsList.Contains(groupComposition)) DataModel.GroupCompositionsList.Remove(groupComposition);
            DataModel.GroupCompositionsList.Add(groupComposition);

            return null;
        }

        /// <summary>
        /// Process the set function list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetFunctionTokenResponse(SetFunctionTokenRequest request)
        {
            if (request == null) return null;
            // Copies the command type and value from the request unchanged, together with the ids
            // that tie the function to a group and to an IdSxWeb.
            var function = new FunctionObject
            {
                CommandType = request.CommandType,
                CommandValue = request.CommandValue,
                ConfigurationIndex = request.ConfigurationIndex,
                PartNumber = request.PartNumber,
                IdFunction = request.IdFunction,
                IdGroup = request.IdGroup,
                IdSxWeb = request.IdSxWeb,
                Name = request.Name
            };

            // Replace-or-add: an equal function is removed before the new one is added.
            if (DataModel.FunctionsList.Contains(function)) DataModel.FunctionsList.Remove(function);
            DataModel.FunctionsList.Add(function);

            return null;
        }

        /// <summary>
        /// Process the set display list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetDisplayTokenResponse(SetDisplayTokenRequest request)
        {
            if (request == null) return null;
            // The display copies every request field, including IdTotem and IdGroup, without
            // checking that they match entries in TotemsList or GroupsList.
            var display = new DisplayObject
            {
                BrightNess = request.BrightNess,
                DisplayType = request.DisplayType,
                IdDisplay = request.IdDisplay,
                IdNetwork = request.IdNetwork,
                IdTotem = request.IdTotem,
                LeftIcon = request.LeftIcon,
                RightIcon = request.RightIcon,
                SinAddress = request.SinAddress,
                Type = request.Type,
                ConfigurationIndex = request.ConfigurationIndex,
                PartNumber = request.PartNumber,
                IdSxWeb = request.IdSxWeb,
                Name = request.Name,
                Cp2Maxnum = request.Cp2Maxnum,
                IdGroup = request.Idgroup
            };

            // Replace-or-add: an equal display is removed before the new one is added.
            if (DataModel.DisplaysList.Contains(display)) DataModel.DisplaysList.Remove(display);
            DataModel.DisplaysList.Add(display);

            return null;
        }

        /// <summary>
        /// Process the set Bays list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenSetBayTokenResponse(SetBayTokenRequest request)
        {
            if (request == null) return null;
            // The bay copies IdSensor and IdIndicator from the request without checking them
            // against the other lists.
            var bay = new BayObject
            {
                IdBay = request.IdBay,
                IdIndicator = request.IdIndicator,
                IdSensor = request.IdSensor,
                ConfigurationIndex = request.ConfigurationIndex,
                Name = request.Name
            };

            // Replace-or-add: an equal bay is removed before the new one is added.
            if (DataModel.BaysList.Contains(bay)) DataModel.BaysList.Remove(bay);
            DataModel.BaysList.Add(bay);

            return null;
        }

        /// <summary>
        /// Processes the token reset selected configuration lists token response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenResetSelectedConfigurationListsTokenResponse(ResetSelectedConfigurationListsTokenRequest request)
        {
            // Removes from eight lists every entry whose ConfigurationIndex equals the request's
            // index. Entries of other configurations and all known errors stay. Example: with
            // index 2, a sensor at 2 is removed and a sensor at 3 stays.
            if (request == null) return null;

            // ToList takes a snapshot of the matches first. Remove can then change the list
            // without changing the sequence that Where is still walking, which would otherwise
            // raise an InvalidOperationException for the standard collection types.
            foreach (var configurationSensorObject in DataModel.SensorsList.Where(s => s.ConfigurationIndex == request.ConfigurationIndex).ToList())
                DataModel.SensorsList.Remove(configurationSensorObject);
            foreach (var configurationDisplayObject in DataModel.DisplaysList.Where(s => s.ConfigurationIndex == request.ConfigurationIndex).ToList())
                DataModel.DisplaysList.Remove(configurationDisplayObject);
            foreach (var configurationFunctionObject in DataModel.FunctionsList.Where(s => s.ConfigurationIndex == request.ConfigurationIndex).ToList())
                DataModel.FunctionsList.Remove(configurationFunctionObject);
            foreach (var configurationGroupObject in DataModel.GroupsList.Where(s => s.ConfigurationIndex == request.ConfigurationIndex).ToList())
                DataModel.GroupsList.Remove(configurationGroupObject);
            foreach (var configurationBayObject in DataModel.BaysList.Where(s => s.ConfigurationIndex == request.ConfigurationIndex).ToList())
                DataModel.BaysList.Remove(configurationBayObject);
            // Group compositions are removed by their own ConfigurationIndex, not by whether their
            // group or bay has just been removed above.
            foreach (var configurationGroupCompositionObject in DataModel.GroupCompositionsList.Where(s => s.ConfigurationIndex == request.ConfigurationIndex).ToList())
                DataModel.GroupCompositionsList.Remove(configurationGroupCompositionObject);
            foreach (var configurationTotemObject in DataModel.TotemsList.Where(s => s.ConfigurationIndex == request.ConfigurationIndex).ToList())
                DataModel.TotemsList.Remove(configurationTotemObject);
            foreach (var configurationZoneCounterObject in DataModel.ZoneCountersList.Where(s => s.ConfigurationIndex == request.ConfigurationIndex).ToList())
                DataModel.ZoneCountersList.Remove(configurationZoneCounterObject);

            return null;
        }

        /// <summary>
        /// Process the reset all the lists.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenResetListsTokenResponse(ResetListsTokenRequest request)
        {
            // Clears all nine lists, known errors included, the same work as OnReset, but started
            // by a token instead of by a reset of the manager.
            if (request == null) return null;

            DataModel.SensorsList.Clear();
            DataModel.DisplaysList.Clear();
            DataModel.FunctionsList.Clear();
            DataModel.GroupsList.Clear();
            DataModel.BaysList.Clear();
            DataModel.GroupCompositionsList.Clear();
            DataModel.KnownErrorsList.Clear();
            DataModel.TotemsList.Clear();
            DataModel.ZoneCountersList.Clear();
            return null;
        }

        /// <summary>
        /// Process the get known errors list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetKnownErrorsListTokenResponse(GetKnownErrorsListTokenRequest request)
        {
            // Known errors have no configuration index, so this Get handler has no filter and
            // always copies the full list. The new set lets the caller add or remove without
            // touching DataModel.
            return request == null ? null : new GetKnownErrorsListTokenResponse(request, new System.Collections.Generic.HashSet<KnownErrorObject>(DataModel.KnownErrorsList));
        }

        /// <summary>
        /// Process the get group compositions list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetGroupCompositionsListTokenResponse(GetGroupCompositionsListTokenRequest request)
        {
            // The Get handlers below share one rule: with a ConfigurationIndex on the request,
            // only entries whose index equals it are copied, and without one the whole list is
            // copied. Example: index 1 returns only the compositions of configuration 1, and no
            // index returns all of them.
            if (request == null) return null;
            // Building a new HashSet gives the caller a separate collection, and it also merges
            // any entries that the element type's equality treats as the same.
            var groupCompositionObjects =
                request.ConfigurationIndex.HasValue
                    ? new System.Collections.Generic.HashSet<GroupCompositionObject>(
                        DataModel.GroupCompositionsList.Where(p => p.ConfigurationIndex == request.ConfigurationIndex))
                    : new System.Collections.Generic.HashSet<GroupCompositionObject>(DataModel.GroupCompositionsList);

            return new GetGroupCompositionsListTokenResponse(request, groupCompositionObjects);
        }

        /// <summary>
        /// Process the get bays list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetBaysListTokenResponse(GetBaysListTokenRequest request)
        {
            if (request == null) return null;
            // Filtered or full copy of BaysList, by the same ConfigurationIndex rule as the other
            // Get handlers.
            var bayObjects =
                request.ConfigurationIndex.HasValue
                    ? new System.Collections.Generic.HashSet<BayObject>(
                        DataModel.BaysList.Where(p => p.ConfigurationIndex == request.ConfigurationIndex))
                    : new System.Collections.Generic.HashSet<BayObject>(DataModel.BaysList);

            return new GetBaysListTokenResponse(request, bayObjects);
        }

        /// <summary>
        /// Process the get totems list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetTotemsListTokenResponse(GetTotemsListTokenRequest request)
        {
            if (request == null) return null;
            // Filtered or full copy of TotemsList, by the same ConfigurationIndex rule.
            var totemObjects = request.ConfigurationIndex.HasValue ? new System.Collections.Generic.HashSet<TotemObject>(DataModel.TotemsList.Where(p => p.ConfigurationIndex == request.ConfigurationIndex)) : new System.Collections.Generic.HashSet<TotemObject>(DataModel.TotemsList);

            return new GetTotemsListTokenResponse(request, totemObjects);
        }

        /// <summary>
        /// Process the get zone counters list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetZoneCountersListTokenResponse(GetZoneCountersListTokenRequest request)
        {
            if (request == null) return null;
            // Filtered or full copy of ZoneCountersList, by the same ConfigurationIndex rule.
            var zoneCounterObjects =
                request.ConfigurationIndex.HasValue
                    ? new System.Collections.Generic.HashSet<ZoneCounterObject>(
                        DataModel.ZoneCountersList.Where(p => p.ConfigurationIndex == request.ConfigurationIndex))
                    : new System.Collections.Generic.HashSet<ZoneCounterObject>(DataModel.ZoneCountersList);

            return new GetZoneCountersListTokenResponse(request, zoneCounterObjects);
        }

        /// <summary>
        /// Process the get sensors list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetSensorListTokenResponse(GetSensorsListTokenRequest request)
        {
            if (request == null) return null;
            // The comparison inside Where runs only when the request has a ConfigurationIndex, so
            // the false branch never compares against a missing value.
            var sensorObjects =
                request.ConfigurationIndex.HasValue
                    ? new System.Collections.Generic.HashSet<SensorObject>(
                        DataModel.SensorsList.Where(p => p.ConfigurationIndex == request.ConfigurationIndex))
                        : new System.Collections.Generic.HashSet<SensorObject>(DataModel.SensorsList);

            return new GetSensorsListTokenResponse(request, sensorObjects);
        }

        /// <summary>
        /// Process the get displays list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetDisplaysListTokenResponse(GetDisplaysListTokenRequest request)
        {
            if (request == null) return null;
            // Filtered or full copy of DisplaysList, by the same ConfigurationIndex rule.
            var displayObjects =
                request.ConfigurationIndex.HasValue
                    ? new System.Collections.Generic.HashSet<DisplayObject>(
                        DataModel.DisplaysList.Where(p => p.ConfigurationIndex == request.ConfigurationIndex))
                    : new System.Collections.Generic.HashSet<DisplayObject>(DataModel.DisplaysList);

            return new GetDisplaysListTokenResponse(request, displayObjects);
        }

        /// <summary>
        /// Process the get functions list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetFunctionsListTokenResponse(GetFunctionsListTokenRequest request)
        {
            if (request == null) return null;
            // Filtered or full copy of FunctionsList, by the same ConfigurationIndex rule.
            var functionObjects =
                request.ConfigurationIndex.HasValue
                    ? new System.Collections.Generic.HashSet<FunctionObject>(
                        DataModel.FunctionsList.Where(p => p.ConfigurationIndex == request.ConfigurationIndex))
                    : new System.Collections.Generic.HashSet<FunctionObject>(DataModel.FunctionsList);

            return new GetFunctionsListTokenResponse(request, functionObjects);
        }

        /// <summary>
        /// Process the get groups list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private TokenResponse OnProcessTokenGetGroupsListTokenResponse(GetGroupsListTokenRequest request)
        {
            if (request == null) return null;
            // Filtered or full copy of GroupsList, by the same ConfigurationIndex rule.
            var groupObjects =
                request.ConfigurationIndex.HasValue
                    ? new System.Collections.Generic.HashSet<GroupObject>(
                    DataModel.GroupsList.Where(p => p.ConfigurationIndex == request.ConfigurationIndex))
                    : new System.Collections.Generic.HashSet<GroupObject>(DataModel.GroupsList);

            return new GetGroupsListTokenResponse(request, groupObjects);
        }

        /// <summary>
        /// This reset clears all the lists.
        /// </summary>
        protected override void OnReset()
        {
            // Clears the same nine lists as the reset-lists handler, in the same order, so a
            // manager reset and a reset token leave DataModel in the same empty state.
            DataModel.SensorsList.Clear();
            DataModel.DisplaysList.Clear();
            DataModel.FunctionsList.Clear();
            DataModel.GroupsList.Clear();
            DataModel.BaysList.Clear();
            DataModel.GroupCompositionsList.Clear();
            DataModel.KnownErrorsList.Clear();
            DataModel.TotemsList.Clear();
            DataModel.ZoneCountersList.Clear();
        }
    }
}
