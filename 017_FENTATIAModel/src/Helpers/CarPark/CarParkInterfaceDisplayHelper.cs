using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers.CarPark
{
    /// <summary>
    /// The car park displays of the installation a switch function can command (its command display
    /// step offers them by id and name).
    /// </summary>
    public static class CarParkInterfaceDisplayHelper
    {
        public static IList<IModule> GetModuleDisplayTech()
        {
            return Installation.Installation.GetInstance().AllModules.Where(m => m.PartNumber.IsCarParkDisplayModule()).ToList();
        }
    }
}
