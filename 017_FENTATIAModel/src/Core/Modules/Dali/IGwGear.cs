/*
 * Module exposing an integer from GetGearSa, a used flag and a gear signal.
 */
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;

namespace FENTATIA.Model.Core.Modules.Dali
{
    public interface IGwGear : IModule
    {
        int GetGearSa();
        bool GetUsed();
        ISignal GetGearSignal();
}
}
