/*
 * Declares the start and stop calls shared by config-migration models.
 */
namespace FENTATIA.Model.ConfigMigration.Interfaces
{
    public interface IConfigMigrationModelBase
    {
        void StartConfigMigrationEngine();
        void StopConfigMigrationEngine();
    }
}
