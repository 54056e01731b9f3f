/*
 * Declares a contract that turns one migration item name into an encoded string.
 */
namespace FENTATIA.Model.ConfigMigration.Encoders
{
    public interface IMigrationEncoder
    {
        string EncodeItemForMigration(string itemName);
    }
}
