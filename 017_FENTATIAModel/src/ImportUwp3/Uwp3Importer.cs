/*
 * Rebuilds an older project inside the current singleton project in a fixed order: locations, then
 * modules, then functions, then module signal names, then BACnet and Modbus settings. Each stage
 * fills a map from old UId to new object, and later stages read it. Modules need the location map,
 * signal renaming needs the module map, and both gateway stages need a merged owner map. Each
 * created object is inserted into the project and queued for refresh. Failures for single items
 * are logged and written to the shared report, and the import continues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.ImportUwp3
{
    /// <summary>
    /// Imports a .uwp3 (tool 3.x) project into the current project.
    /// Hierarchy (locations and modules) is created through the public Project API;
    /// module properties are restored through the public APIs of Core.Modules and the
    /// gateway configurations. Functions are recreated as well: very simple functions
    /// by type + name + position, compatibility/legacy families are imported only as
    /// similar type + name + position. Their internal settings and signal links are still
    /// old-tool data and must be applied manually.
    /// </summary>
    internal class Uwp3Importer
    {
        /// <summary>
        /// Source roots are mapped onto this existing location instead of being created again.
        /// </summary>
        private const int HomeLocationId = 1;   // the application always starts with HOME (UId = 1)

        /// <summary>
        /// Evaluated on every use, so the importer keeps no project reference of its own.
        /// </summary>
        private Project.Project Prj => Project.Project.GetInstance();

        /// <summary>
        /// Results are returned only through the report, which collects counts, skipped items and
        /// warnings from every stage.
        /// </summary>
        public void Import(Uwp3Source src, Uwp3ImportReport report)
        {
            var locMap = new Dictionary<int, int>();        // uwp3.locationUId -> new study-tool UId
            var modMap = new Dictionary<int, IModule>();    // uwp3.moduleUId -> new module
            var funMap = new Dictionary<int, IFunction>();  // uwp3.functionUId -> new function

            // Must run first: modules and functions look up their parent location in locMap.
            ImportLocations(src, report, locMap);
            ImportModules(src, report, locMap, modMap);
            ImportFunctions(src, report, locMap, funMap);
            // Runs after modules exist, because it renames the signals of modules held in modMap.
            ApplySignalNames(src, report, modMap);
            // Merges module and function owners by old UId for the gateway stages. Functions are
            // written second, so if a module and a function share an old UId (say 12), the
            // function's new UId wins.
            var ownerMap = new Dictionary<int, int>();
            foreach (var kvp in modMap)
            {
                ownerMap[kvp.Key] = kvp.Value.UId;
            }

            foreach (var kvp in funMap)
            {
                ownerMap[kvp.Key] = kvp.Value.UId;
            }

            ApplyBacnet(src, report, ownerMap);
            ApplyModbus(src, report, ownerMap);
        }

        /// <summary>
        /// Creates locations in repeated passes, because a child may come before its parent in the
        /// source list. A child is created only once its parent is in locMap.
        /// </summary>
        private void ImportLocations(Uwp3Source src, Uwp3ImportReport report, Dictionary<int, int> locMap)
        {
            foreach (var root in src.Locations.Where(l => l.IsRoot))
            {
                locMap[root.UId] = HomeLocationId;
            }

            var pending = src.Locations.Where(l => !l.IsRoot).ToList();
            // Caps the number of passes. A pass with no progress also ends the loop, and any
            // locations still pending are not created and get no report entry.
            int safety = pending.Count + 5;
            while (pending.Count > 0 && safety-- > 0)
            {
                bool progress = false;
                // Iterates over a copy because pending is shrunk inside the loop.
                foreach (var loc in pending.ToList())
                {
                    // Stays HOME when the parent id is zero or negative, or points to itself,
                    // since TryGetValue is then short-circuited. Examples: ParentUId 0 goes under
                    // HOME; ParentUId 7 already mapped to 42 goes under 42; an unmapped ParentUId
                    // 9 waits for a later pass.
                    int parentNew = HomeLocationId;
                    if (loc.ParentUId <= 0 || loc.ParentUId == loc.UId || locMap.TryGetValue(loc.ParentUId, out parentNew))
                    {
                        try
                        {
                            var parent = Prj.GetLocation(parentNew) as ILocation;
                            var nloc = FactoryMain.GetLocation(null, parent, ConvertLocationFamily(loc.Family));
                            // An empty source name keeps whatever name the factory assigned.
                            if (!string.IsNullOrEmpty(loc.Name))
                            {
                                nloc.Name = loc.Name;
                            }

                            Prj.Insert(nloc);
                            Prj.AddToBeRefreshed(nloc.UId);
                            // Recorded at once, so a child later in the same pass can already
                            // resolve this parent.
                            locMap[loc.UId] = nloc.UId;
                            report.LocationsImported++;
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, $"ImportUwp3: error creating location '{loc.Name}'");
                            report.Warnings.Add($"Location '{loc.Name}' not imported ({ex.Message})");
                        }
                        finally
                        {
                            // Removed even when creation threw, so a failed location is not
                            // retried. Its children never find their parent in locMap and stay
                            // pending until the loop stops.
                            pending.Remove(loc);
                            progress = true;
                        }
                    }
                }

                if (!progress)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Creates modules in rank order, so generators and network owners are already in modMap
        /// when the modules that use them are processed. subnetMasters holds old UIds. For each
        /// network name, compared case-insensitively, it keeps the first owner in source order.
        /// </summary>
        private void ImportModules(Uwp3Source src, Uwp3ImportReport report, Dictionary<int, int> locMap, Dictionary<int, IModule> modMap)
        {
            // main module of each subnet, keyed by network name (used to assign provider and parent module)
            var subnetMasters = src.Modules
                .Where(m => m.IsNetworkOwner)
                .GroupBy(m => m.OwnedNetwork, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First().UId);

            // generators first, then other network owners, then the rest
            var ordered = src.Modules.OrderBy(ModuleRank).ToList();
            // The first master generator created here is the fallback parent and provider for
            // modules that have no resolved subnet master.
            IModule firstGenerator = null;

            foreach (var m in ordered)
            {
                // Tries the standard lookup by part number first, then the second lookup. A module
                // with no match is listed as skipped, as "Name (PartNumber)" or as the bare part
                // number.
                var factory = FactoryModule.GetNewModule(m.PartNumber) ?? FactoryModule.GetNewModuleDct(m.PartNumber);
                if (factory == null)
                {
                    var name = string.IsNullOrEmpty(m.Name) ? m.PartNumber : $"{m.Name} ({m.PartNumber})";
                    report.ModulesSkipped.Add(name);
                    continue;
                }

                try
                {
                    int parentNew;
                    // When the old location is unmapped, ParentLoc keeps the factory's default.
                    if (locMap.TryGetValue(m.LocationUId, out parentNew))
                    {
                        factory.ParentLoc = Prj.GetLocation(parentNew) as ILocation;
                    }

                    // properties restored through the public module API (SIN option)
                    var baseSin = factory.GetGlobalProperty() as FENTATIA.ObjectModel.OptionModels.Modules.BaseSin.BaseSin;
                    // Applied only when the module exposes a BaseSin option with a Sin value and
                    // the source holds formatted text. The text is parsed into a fresh SinObject,
                    // and its integer form is stored.
                    if (baseSin != null && baseSin.Sin != null && !string.IsNullOrEmpty(m.FormattedSin))
                    {
                        var sin = new FENTATIA.ObjectModel.OptionModels.Modules.BaseSin.SinObject(0);
                        FENTATIA.ObjectModel.OptionModels.Modules.BaseSin.SinHelper.SetFromTxt(m.FormattedSin, sin);
                        baseSin.Sin.Value = sin.SinInt;
                    }

                    if (!string.IsNullOrEmpty(m.Name))
                    {
                        factory.Name = m.Name;
                    }

                    // A master generator is its own parent and provider.
                    if (factory.Family.IsMasterGenerator())
                    {
                        factory.ParentMod = factory;
                        factory.Provider = factory;
                        if (firstGenerator == null)
                        {
                            firstGenerator = factory;
                        }
                    }
                    else
                    {
                        // tool 3.x structure: a module can be the provider (network master)
                        // of a subnet without being the top of the study tool structure
                        // (e.g. HW4-UWPA-MP with child UWP.A modules: parent = generator,
                        // provider = itself)
                        IModule subnetMaster = null;
                        int masterUId;
                        IModule master;
                        // A subnet master is used only when the module names a subnet, that
                        // network has an owner, that owner is already in modMap, and the owner is
                        // not this module itself.
                        if (!string.IsNullOrEmpty(m.Subnet) && subnetMasters.TryGetValue(m.Subnet, out masterUId) && modMap.TryGetValue(masterUId, out master) && !ReferenceEquals(master, factory))
                        {
                            subnetMaster = master;
                        }

                        // A network owner provides for itself. Its parent falls back from subnet
                        // master to first generator to itself. Example: an owner with no subnet
                        // under generator G gets parent G and provider itself.
                        if (m.IsNetworkOwner)
                        {
                            factory.Provider = factory;
                            factory.ParentMod = subnetMaster ?? firstGenerator ?? factory;
                        }
                        else
                        {
                            // Other modules use the same fallback chain for both parent and
                            // provider. With no generator and no subnet master, the module points
                            // to itself.
                            var top = subnetMaster ?? firstGenerator ?? factory;
                            factory.ParentMod = top;
                            factory.Provider = top;
                        }
                    }

                    Prj.Insert(factory);
                    Prj.AddToBeRefreshed(factory.UId);
                    // Only modules that were inserted successfully enter modMap. Modules that rely
                    // on a failed one fall back to the first generator.
                    modMap[m.UId] = factory;
                    report.ModulesImported++;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"ImportUwp3: error creating module '{m.Name}' ({m.PartNumber})");
                    report.ModulesSkipped.Add($"{m.Name} ({m.PartNumber}) - error: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Rank 0 for a family containing "MasterGenerator" (case-insensitive), 1 for other network
        /// owners, 2 for the rest. OrderBy is stable, so source order is kept within each rank.
        /// </summary>
        private static int ModuleRank(Uwp3Module m)
        {
            if (m.Family != null && m.Family.IndexOf("MasterGenerator", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return 0;
            }

            if (m.IsNetworkOwner)
            {
                return 1;
            }

            return 2;
        }

        /// <summary>
        /// Families that are empty or contain "SystemFunction" are ignored without a report entry.
        /// Mapped families are created while CreateFunctionShells is on, and every other function
        /// is listed as skipped. The manual-review warning is added once, and only if at least one
        /// function was created.
        /// </summary>
        private void ImportFunctions(Uwp3Source src, Uwp3ImportReport report, Dictionary<int, int> locMap, Dictionary<int, IFunction> funMap)
        {
            bool anyShell = false;
            foreach (var fn in src.Functions)
            {
                if (string.IsNullOrEmpty(fn.Family) || fn.Family.IndexOf("SystemFunction", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    continue;
                }

                string fx;
                if (CreateFunctionShells && FunctionFamilyMap.TryGetValue(fn.Family, out fx))
                {
                    if (TryCreateFunction(fn, fx, locMap, report, funMap))
                    {
                        anyShell = true;
                    }
                }
                else
                {
                    var name = string.IsNullOrEmpty(fn.Name) ? fn.Family : $"{fn.Name} [{fn.Family}]";
                    report.FunctionsSkipped.Add(name);
                }
            }

            if (anyShell)
            {
                report.Warnings.Add("Imported functions are recreated as type + name + position only: internal settings and signal links must be reviewed/redone manually.");
            }
        }

        /// <summary>
        /// Creates one function with the mapped part number. On success it places the function in a
        /// location, inserts it, and records it in funMap. Returns false on failure, after writing
        /// a skipped entry.
        /// </summary>
        private bool TryCreateFunction(Uwp3Function fn, string fxPartNumber, Dictionary<int, int> locMap, Uwp3ImportReport report, Dictionary<int, IFunction> funMap)
        {
            try
            {
                // the new tool allocates function UIds from the shared signal counter
                int maxUId = Prj.AllSignals != null && Prj.AllSignals.Count > 0
                    ? Prj.AllSignals.Max(o => o.UId)
                    : 0;
                // Recomputed on every call from the current signals. Example: a highest signal UId
                // of 120 gives 121.
                var uid = maxUId + 1;
                var nfun = FunHelper.GetFunction(fxPartNumber, uid);
                if (nfun == null)
                {
                    var name = string.IsNullOrEmpty(fn.Name) ? fn.Family : $"{fn.Name} [{fn.Family}]";
                    report.FunctionsSkipped.Add(name + " - type not supported by the new tool");
                    return false;
                }

                if (!string.IsNullOrEmpty(fn.Name))
                {
                    nfun.Name = fn.Name;
                    nfun.NameUndo = fn.Name;
                }

                int newLoc;
                // An unmapped old location falls back to HOME. If the lookup does not give an
                // ILocation, the function's location is left unset.
                int locNew = locMap.TryGetValue(fn.LocationUId, out newLoc) ? newLoc : HomeLocationId;
                var parent = Prj.GetLocation(locNew) as ILocation;
                if (parent != null)
                {
                    nfun.ParentLoc = parent;
                    nfun.ParentLocUndo = parent;
                }

                Prj.Insert(nfun);
                Prj.AddToBeRefreshed(nfun.UId);
                funMap[fn.UId] = nfun;
                report.FunctionsImported++;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"ImportUwp3: error creating function '{fn.Name}' ({fn.Family})");
                report.FunctionsSkipped.Add($"{fn.Name} [{fn.Family}] - error: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Providers are created on the BACnet gateway singleton before the lookup. Each source
        /// entry is matched by new owner UId and then by object Index equal to its ordinal. Every
        /// matching object gets the published flag and the user instance, and is counted. One try
        /// block covers the whole loop, so an exception stops the remaining entries but keeps those
        /// already applied, and adds a single warning.
        /// </summary>
        private void ApplyBacnet(Uwp3Source src, Uwp3ImportReport report, Dictionary<int, int> ownerMap)
        {
            if (src.Bacnet.Count == 0 || ownerMap.Count == 0)
            {
                return;
            }

            try
            {
                var gateway = GatewayBacnet.GatewayBacnet.Instance;
                gateway.CreateProviders();
                var providers = gateway.GetBacnetProviders();
                foreach (var b in src.Bacnet)
                {
                    int newUId;
                    // Entries whose owner was not imported, or has no provider, are passed over
                    // without a report entry.
                    if (!ownerMap.TryGetValue(b.OwnerUId, out newUId) || !providers.ContainsKey(newUId))
                    {
                        continue;
                    }

                    var provider = providers[newUId];
                    foreach (var obj in provider.Objects)
                    {
                        if (obj.Index == b.Ordinal)
                        {
                            obj.Published = b.IsPublished;
                            obj.InstanceUser = b.InstanceNumber;
                            obj.OverwriteInstance = true;
                            report.BacnetObjectsApplied++;
                        }
                    }
                }

                // Called after all objects are updated, so the repository and published providers
                // reflect the new settings.
                gateway.RebuildDataAccessRepository();
                gateway.UpdatePublishedProviders();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "ImportUwp3: error applying BACnet configuration");
                report.Warnings.Add("BACnet configuration not fully applied: " + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the BACnet stage, but only the first object with a matching Index is
        /// changed. The boolean flag is turned into Publish or UnPublish.
        /// </summary>
        private void ApplyModbus(Uwp3Source src, Uwp3ImportReport report, Dictionary<int, int> ownerMap)
        {
            if (src.Modbus.Count == 0 || ownerMap.Count == 0)
            {
                return;
            }

            try
            {
                var gateway = GatewayModbus.GatewayModbus.Instance;
                gateway.CreateProviders();
                var providers = gateway.GetModbusProviders();
                foreach (var reg in src.Modbus)
                {
                    int newUId;
                    if (!ownerMap.TryGetValue(reg.OwnerUId, out newUId) || !providers.ContainsKey(newUId))
                    {
                        continue;
                    }

                    var provider = providers[newUId];
                    var obj = provider.Objects.FirstOrDefault(o => o.Index == reg.Index);
                    if (obj != null)
                    {
                        obj.Published = reg.IsPublished ? RegEnum.PublishMode.Publish : RegEnum.PublishMode.UnPublish;
                        report.ModbusRegistersApplied++;
                    }
                }

                gateway.RebuildDataAccessRepository();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "ImportUwp3: error applying Modbus configuration");
                report.Warnings.Add("Modbus configuration not fully applied: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies old signal names onto new signals by position after both lists are sorted by
        /// OrdinalCounter. Example: old ordinals 3, 1, 2 and new ordinals 5, 6, 4 are paired 1 with
        /// 4, 2 with 5, 3 with 6. Empty old names leave the new name as it is. Errors are only
        /// logged, with no report entry.
        /// </summary>
        private void ApplySignalNames(Uwp3Source src, Uwp3ImportReport report, Dictionary<int, IModule> modMap)
        {
            foreach (var om in src.Modules)
            {
                if (om.Signals.Count == 0)
                {
                    continue;
                }

                IModule nm;
                if (!modMap.TryGetValue(om.UId, out nm))
                {
                    continue;
                }

                try
                {
                    var newSignals = nm.SignalList.Values.OrderBy(s => s.OrdinalCounter).ToList();
                    var oldSignals = om.Signals.OrderBy(s => s.OrdinalCounter).ToList();
                    // Pairing by position only works with equal counts, so a mismatch skips the
                    // whole module with a warning.
                    if (newSignals.Count != oldSignals.Count)
                    {
                        var name = !string.IsNullOrEmpty(om.Name) ? om.Name : !string.IsNullOrEmpty(om.PartNumber) ? om.PartNumber : $"UId {om.UId}";
                        report.Warnings.Add($"Signal names not applied to module '{name}' " + $"({oldSignals.Count} old signals vs {newSignals.Count} new).");
                        continue;
                    }

                    for (int i = 0; i < newSignals.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(oldSignals[i].Name))
                        {
                            newSignals[i].Name = oldSignals[i].Name;
                            newSignals[i].NameUndo = oldSignals[i].Name;
                            report.SignalsRenamed++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"ImportUwp3: error renaming signals of module '{om.Name}'");
                }
            }
        }

        /// <summary>
        /// Matches family strings exactly and case-sensitively. Any unknown or null family falls to
        /// the default location type.
        /// </summary>
        private static ObjectTypes.LocIndexEnum ConvertLocationFamily(string family)
        {
            switch (family)
            {
                case "Location__Default":
                    return ObjectTypes.LocIndexEnum.Loc00Default;
                case "Location__House":
                    return ObjectTypes.LocIndexEnum.Loc10House;
                case "Location__Building":
                    return ObjectTypes.LocIndexEnum.Loc04Building;
                case "Location__Floor":
                    return ObjectTypes.LocIndexEnum.Loc07Floor;
                case "Location__Flat":
                    return ObjectTypes.LocIndexEnum.Loc06Flat;
                case "Location__Rooms":
                    return ObjectTypes.LocIndexEnum.Loc17Rooms;
                case "Location__Room":
                    return ObjectTypes.LocIndexEnum.Loc16Room;
                case "Location__Walls":
                    return ObjectTypes.LocIndexEnum.Loc19Walls;
                case "Location__Wall":
                    return ObjectTypes.LocIndexEnum.Loc18Wall;
                case "Location__Cabinet":
                    return ObjectTypes.LocIndexEnum.Loc05Cabinet;
                case "Location__Box":
                    return ObjectTypes.LocIndexEnum.Loc03Box;
                case "Location__Garage":
                    return ObjectTypes.LocIndexEnum.Loc08Garage;
                case "Location__Bathroom":
                    return ObjectTypes.LocIndexEnum.Loc01Bathroom;
                case "Location__Bathroom2":
                    return ObjectTypes.LocIndexEnum.Loc02Bathroom2;
                case "Location__Kitchen":
                    return ObjectTypes.LocIndexEnum.Loc12Kitchen;
                case "Location__Livingroom":
                    return ObjectTypes.LocIndexEnum.Loc13Livingroom;
                case "Location__Garden":
                    return ObjectTypes.LocIndexEnum.Loc09Garden;
                case "Location__Office":
                    return ObjectTypes.LocIndexEnum.Loc15Office;
                case "Location__Level":
                    return ObjectTypes.LocIndexEnum.Loc00Level;
                default:
                    return ObjectTypes.LocIndexEnum.Loc00Default;
            }
        }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // tool 3.x function family -> Core.Functions part number of a very similar new function
        private static readonly Dictionary<string, string> FunctionFamilyMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Function__Light", "FxSmartLight" },
            { "Function__LightConstant", "FxSmartLight" },
            { "Function__LightWithDimmer", "FxSmartLight" },
            { "Function__CompatibilityLightWithDimmer", "FxSmartLight" },
            { "Function__LightDali", "FxSmartLight" },
            { "Function__LightGroupCommand", "FxSwitch" },
            { "Function__Switch", "FxSwitch" },
            { "Function__Rollerblind", "FxMotor" },
            { "Function__RollerblindNoTilt", "FxMotor" },
            { "Function__CompatibilityRollerblind", "FxMotor" },
            { "Function__WindowControl", "FxMotor" },
            { "Function__CompatibilityWindowControl", "FxMotor" },
            { "Function__TimerDelay", "FxTimerDelay" },
            { "Function__TimerInterval", "FxTimerInterval" },
            { "Function__TimerRecycling", "FxTimerRecycle" },
            { "Function__Timer", "FxTimerDelay" },
            { "Function__Sequence", "FxSequence" },
            { "Function__DimmerSequence", "FxSequence" },
            { "Function__Scheduler", "FxCalendar" },
            { "Function__AstronomicalClock", "FxAstronomicalClock" },
            { "Function__Multigate", "FxMultigate" },
            { "Function__Counter", "FxCounter" },
            { "Function__HourCounting", "FxHourCounter" },
            { "Function__AnalogComparator", "FxComparator" },
            { "Function__MathAnalogue", "FxMath" },
            { "Function__AnalogueOutput", "FxAnalogOutput10V" },
            { "Function__Siren", "FxSiren" },
            { "Function__SmokeAlarm", "FxAlarm" },
            { "Function__WaterAlarm", "FxAlarm" },
            { "Function__IntruderAlarmMain", "FxIntruderMain" },
            { "Function__IntruderAlarmSecondary", "FxIntruderZone" },
            { "Function__TemperatureZone", "FxTemperatureZone" },
            { "Function__CarHeating", "FxCarHeating" },
            { "Function__Mail", "FxSmsMail" },
            { "Function__Sms", "FxSmsMail" }
        };

        // tool 3.x functions are imported as very similar type + name + position. Their internal
        // settings and signal links are still in the old-tool format and must be applied manually.
        // Set to false to restore the old behaviour (hierarchy + modules + names + site settings only).
        private static readonly bool CreateFunctionShells = true;
    }
}
