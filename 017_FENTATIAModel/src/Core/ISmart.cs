using FENTATIA.Model.Core.Modules;

namespace FENTATIA.Model.Core
{
    /// <summary>
    /// Smart Dupline device module; its panel shows the estimated consumption and the minimum bus
    /// voltage that IModule reports.
    /// </summary>
    public interface ISmart : IModule
    {
    }
}
