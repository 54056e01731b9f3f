/*
 * Network module with separate gear and device collections. For each, it can get-or-create an
 * entry from an integer argument, add, remove, clear and list. Group signals are fetched by index.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Modules.Dali;
using FENTATIA.Model.Core.Signals;

namespace FENTATIA.Model.Core.Modules.Net
{
    public interface INetDali2 : INet
    {
        IGwGear GetOrCreateDali2Gear(int sa);
        void RemoveGear(ISignal sig);
        void AddToGearMap(IGwGear dev);
        void ClearGearMap();

        IList<IGwGear> GetGears();

        IGwDev CreateDali2DevIfNotExist(int sa);
        IGwDev GetOrCreateDali2Dev(int sa);
        void AddToDeviceMap(IGwDev dev);
        void RemoveDevice(IModule mod);
        void ClearDeviceMap();


        IList<IGwDev> GetDevices();

        ISignal GetOrCreateSignalGroup(int index);
    }
    
}
