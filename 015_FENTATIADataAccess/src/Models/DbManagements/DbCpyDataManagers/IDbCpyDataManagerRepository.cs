using FENTATIA.ObjectModel.Management.CpyDataManager;

namespace FENTATIA.DataAccess.Models.DbManagements.DbCpyDataManagers
{
    /// <summary>
    /// Loads and saves company data for the installation as a single object model. There is no
    /// per-configuration index here, unlike the car park LLP repository.
    /// </summary>
    public interface IDbCpyDataManagerRepository
    {
        /// <summary>
        /// Retrive CpyDataManagerObjectModel by installation
        /// </summary>
        /// <param name="objetToLoad"></param>
        void LoadCpyDataManager(CpyDataManagerObjectModel objetToLoad);

        /// <summary>
        /// Save CpyDataManagerObjectModel by installation
        /// </summary>
        /// <param name="objetToSave"></param>
        void SaveCpyDataManager(CpyDataManagerObjectModel objetToSave);
    }
}
