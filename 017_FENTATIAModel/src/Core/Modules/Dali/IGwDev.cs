/*
 * Module that returns signal instances by index and reports a used flag.
 */
using FENTATIA.Model.Core.Signals;

namespace FENTATIA.Model.Core.Modules.Dali
{
    public interface IGwDev : IModule
    {
        ISignal GetOrCreateInstance(int index);
        bool GetUsed();
   }
}
