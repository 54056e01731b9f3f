/*
 * Models the single LoRa network: one instance, built in the static constructor, keeps two lists,
 * one of LoRa modules and one of LoRa sub-masters, and gives out copies of them. Add and remove
 * calls check the type or null and match entries by UId. The constructor sets the fixed identity
 * values, the power-consumption record and a factory-built sub-master. Those values are created
 * once, and Reset keeps them while it clears both lists. Callers reach the instance through
 * GetInstance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using static FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA.UwpA;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core
{
    /// <summary>
    /// Singleton holding the LoRa modules and sub-masters; the constructor is private, so the only
    /// instance is the one the static constructor builds.
    /// </summary>
    public class NetworkLora : INetworkLora
    {
        #region Global

        /// <summary>
        /// Holds only modules that passed AddModule, so each entry is an IModuleLoRa and each UId
        /// appears once.
        /// </summary>
        private readonly List<IModule> _modules;
        /// <summary>
        /// Holds only non-null sub-masters from AddSubMaster, each UId once; the SubMaster
        /// property's instance is not put here.
        /// </summary>
        private readonly List<IModuleSubMasterLoRa> _subMasters;

        private static readonly NetworkLora _networkLora;

        /// <summary>
        /// Both lists are created before anything else, so that Reset and the add methods never see
        /// null collections.
        /// </summary>
        private NetworkLora()
        {
            _modules = new List<IModule>();
            _subMasters = new List<IModuleSubMasterLoRa>();
            
            // Starts the network with UId -1, the same value Reset restores.
            ResetUId();

            // NetworkType is an expression-bodied property returning LoRa, so it can be read here
            // before construction ends.
            PowerConsumption = FactoryBaseInfo.GetBaseInfoNetworkPowerConsumption(NetworkType);
            
            // The direct cast below requires the factory result to derive from
            // Modules.ModuleSubmasterBase; the `as` only narrows it to the interface.
            IModuleSubMasterBase subMaster = FactoryMain.GetModule(new InstanceParameter("VMASTERLORA01", string.Empty, Installation.Installation.GetInstance().RootLocation)) as IModuleSubMasterBase;
            ((Modules.ModuleSubmasterBase) subMaster).OwnedNetwork = "NetworkLoRa";
            SubMaster = subMaster;
        }

        /// <summary>
        /// The runtime runs a static constructor only once per type, so only one NetworkLora is
        /// built; the null test runs on that first pass.
        /// </summary>
        static NetworkLora()
        {
            if (_networkLora == null)
            {
                _networkLora = new NetworkLora();    
            }
        }

        public static NetworkLora GetInstance() => _networkLora;

        #endregion //Global

        #region Properties

        public NetworkTypes NetworkType => NetworkTypes.LoRa;
        /// <summary>
        /// Fixed at -1; this network has no numeric address of its own.
        /// </summary>
        public int NetworkAddress => -1;
        public IModuleSubMasterBase SubMaster { get; }

        public BaseInfo PowerConsumption { get; }

        #endregion //Properties

        #region IIdentificable

        /// <inheritdoc />
        public int UId { get; private set; }

        /// <inheritdoc />
        public string Name
        {
            get => "NetworkLoRa";
            // Assignments are ignored, so Name always returns the fixed string.
            set {}
        }

        /// <inheritdoc />
        public string GetDefaultName => Name;

        /// <inheritdoc />
        public ElementFamilies Family => ElementFamilies.Network;
        
        /// <inheritdoc />
        public bool IsNameDirty
        {
            get => false;
            // Writes are ignored; the name is never reported as dirty.
            set { }
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion //IIdentificable

        #region INetwork

        /// <inheritdoc />
        public IList<IModule> GetModules() => _modules.ToList();

        #endregion //INetwork

        #region INetworkLora

        /// <inheritdoc />
        public IList<IModuleSubMasterLoRa> GetSubMasters(RegionEnum region)
        {
            // The region is turned into a sub-master part number by an extension method, and only
            // sub-masters whose PartNumber equals it (ordinal, case-sensitive) are returned, as a
            // new list.
            string partNumber = region.PartNumberSubmasterLoRa();
            return _subMasters.Where(s => s.PartNumber.Equals(partNumber)).ToList();
        }

        /// <inheritdoc />
        public IList<IModuleSubMasterLoRa> GetSubMasters() => _subMasters.ToList();

        #endregion //INetworkLora
        
        /// <inheritdoc />
        public bool AddModule(IModule moduleToAdd)
        {
            // A null module also fails this `is` test, so null returns false without an exception.
            if (!(moduleToAdd is IModuleLoRa))
                return false;
            
            // Duplicates are detected by UId, not by reference: a second object with an existing
            // UId is refused.
            if (_modules.Any(m => m.UId == moduleToAdd.UId))
                return false;

            _modules.Add(moduleToAdd);
            return true;
        }

        /// <inheritdoc />
        public bool RemoveModule(IModule moduleToRemove)
        {
            if (!(moduleToRemove is IModuleLoRa))
                return false;

            if (!_modules.Any(m => m.UId == moduleToRemove.UId))
                return false;

            _modules.Remove(moduleToRemove);
            
            return true;
        }

        /// <inheritdoc />
        public bool Manages(IModule module)
        {
            // Unlike Add and Remove, this uses the list's own equality, not a UId comparison.
            return module is IModuleLoRa && _modules.Contains(module);
        }

        /// <inheritdoc />
        public bool IsManagedBy(IModuleSubMasterBase subMaster)
        {
            // Not needed anymore for the moment
            return false;
        }

        /// <inheritdoc />
        public void ChangeOwner(IModuleSubMasterBase subMaster)
        {
            // Not needed
            return;
        }

        /// <inheritdoc />
        public bool AddSubMaster(IModuleSubMasterLoRa subMasterToAdd)
        {
            // Null is refused first so the UId lookup below never dereferences null.
            if (subMasterToAdd == null)
                return false;

            if (_subMasters.Any(m => m.UId == subMasterToAdd.UId))
                return false;

            _subMasters.Add(subMasterToAdd);

            return true;
        }

        /// <inheritdoc />
        public bool RemoveSubMaster(IModuleSubMasterLoRa subMasterToRemove)
        {
            if (subMasterToRemove == null)
                return false;

            if (!_subMasters.Any(m => m.UId == subMasterToRemove.UId))
                return false;

            _subMasters.Remove(subMasterToRemove);

            return true;
        }

        /// <inheritdoc />
        public void Reset()
        {
            // Only the two lists, the UId and the current power value are reset; SubMaster and the
            // PowerConsumption object itself stay in place.
            _modules.Clear();
            _subMasters.Clear();
            
            ResetUId();

            if (PowerConsumption != null)
            {
                PowerConsumption.ValueCurrent = 0;    
            }
        }

        /// <inheritdoc />
        public void ResetUId(int? uId = null)
        {
            // Without an argument the UId becomes -1; ResetUId(5) sets it to 5.
            UId = uId ?? -1;
        }
    }
}
