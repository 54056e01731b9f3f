/*
 * Builds a flat list of project modules from the installation singleton. BuildProjectModules
 * stamps LastBuild, clears the list that ProjectModules exposes, then walks every installed
 * module. Car-park sensor or counter modules without configured options are skipped, and each
 * remaining module is mapped to a ProjectModule with its ids, addresses, revision data and network
 * details. Callers must call BuildProjectModules before reading ProjectModules, or the list is
 * empty.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.FieldManager;
using FENTATIA.Model.Serializations;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using IModule = FENTATIA.Model.Interfaces.IModule;

namespace FENTATIA.Model.Management.FieldManager.Providers
{
    public class DefaultProjectModuleProvider : IProjectModuleProvider
    {
        private readonly IList<ProjectModule> _projectModules;

        public DefaultProjectModuleProvider()
        {
            _projectModules = new List<ProjectModule>();
        }

        public IList<ProjectModule> ProjectModules
        {
            get { return _projectModules; }
        }

        public DateTime LastBuild { get; private set; }

        public void BuildProjectModules()
        {
            LastBuild = DateTime.Now;
            // Clearing in place rather than replacing the list keeps references obtained from
            // ProjectModules valid across rebuilds.
            _projectModules.Clear();

            // retrieve the list of modules from installation
            foreach (IModule module in CurrentInstallation.AllModules)
            {
                // default values for carpark aspects
                int? carparkLane = null;
                int? carparkLine = null;
                int? carparkPosition = null;

                // check if the module has carpark options already configured
                // otherwise skip this module
                if (module.PartNumber.IsCarParkSensorModule())
                {
                    // The options only decide whether the module is included; their values are not
                    // read, so the car-park fields added below stay null.
                    CarParkLaneModuleOptions carparkOptions = module.GetCarParkSensorModuleOptions();
                    // Skipping here drops the module from the list entirely; modules that are
                    // neither sensor nor counter go on without this check.
                    if (carparkOptions == null)
                        continue;
                }
                else if (module.PartNumber.IsCarParkCounterModule())
                {
                    CarParkCounterModuleOptions carparkOptions = module.GetCarParkCounterModuleOptions();
                    if (carparkOptions == null)
                        continue;
                }

                // getting the network for the module
                var networkType = module.GetNetwork();

                // The casts to ModuleRevision throw InvalidCastException if a module's Revision is
                // of another type, which ends the build part-way with only the earlier modules
                // added. LastUpdate is taken per module, so it can differ slightly from LastBuild.
                _projectModules.Add(new ProjectModule()
                                        {
                                            Uid = module.UId,
                                            LocationUid = module.CurrentLocation.UId,
                                            Sin = module.FormattedSin,
                                            ModuleAddress = module.AddressAsByte(),
                                            CarparkLane = carparkLane,
                                            CarparkLine = carparkLine,
                                            CarparkPosition = carparkPosition,
                                            Family = ((ModuleRevision) module.Revision).TypeFamily,
                                            SubFamily = ((ModuleRevision) module.Revision).TypeSubFamily,
                                            FwRevision = module.Revision.Current,
                                            LastUpdate = DateTime.Now,
                                            PartNumber = module.PartNumber,
                                            NetworkType = networkType.NetworkType.ToString(),
                                            NetworkSin = networkType.SubMaster.FormattedSin,
                                            NetworkAddress  = module.GetNetworkForSerialization(),
                                            ModuleErrorType = ErrorType.NoError 
                                        });
            }
        }

        /// <summary>
        /// Resolved through GetInstance on each access rather than stored, so every build reads the
        /// installation's current module set.
        /// </summary>
        private Installation.Installation CurrentInstallation
        {
            get
            {
                return Installation.Installation.GetInstance();
            }
        }
    }
}
