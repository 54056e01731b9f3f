using System.Collections.Generic;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.DataAccess.Models.DbManagements.DbCarParkLlpManagers
{
    /// <summary>
    /// Loads and saves the car park LLP objects of one configuration. configurationIndex selects
    /// which configuration's rows are read or written.
    /// </summary>
    public interface IDbCarParkLlpManagerRepository
    {
        /// <summary>
        /// Retrive CarParkLlpSettings for installation
        /// </summary>
        /// <param name="objectsToLoad"></param>
        /// <param name="configurationIndex"></param>
        void LoadCarParkLlpManager(IList<CarParkLlpObject> objectsToLoad, int configurationIndex);

        /// <summary>
        /// Save CarParkLlpSettings for installation
        /// </summary>
        /// <param name="objectsToSave"></param>
        /// <param name="configurationIndex"></param>
        void SaveCarParkLlpManager(IList<CarParkLlpObject> objectsToSave, int configurationIndex);
    }
}
