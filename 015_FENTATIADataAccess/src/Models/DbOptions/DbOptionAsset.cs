
namespace FENTATIA.DataAccess.Models.DbOptions
{
    /// <summary>
    /// Base of the typed asset rows; all subclasses share one table, told apart by a discriminator.
    /// </summary>
    public abstract class DbOptionAsset
    {
        public virtual DbOption Option { get; set; }

        /// <summary>
        /// Name of the Asset
        /// Key managed by <see cref="Configurations.DbOptionAssetConfigurator"/>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// SystemName, OwnerId and Context repeat the owning option's key and act as the foreign
        /// key to it.
        /// </summary>
        public string SystemName { get; set; }

        public int OwnerId { get; set; }

        /// <summary>
        /// Context identifier of the owning option
        /// Key managed by <see cref="Configurations.DbOptionAssetConfigurator"/>
        /// </summary>
        public string Context { get; set; }
    }

    /// <summary>
    /// Each subclass adds only the value column for its type.
    /// </summary>
    public class DbOptionAssetBool : DbOptionAsset
    {
        public bool ValueBool { get; set; }
    }

    public class DbOptionAssetDouble : DbOptionAsset
    {
        public double ValueDouble { get; set; }
    }

    public class DbOptionAssetInt : DbOptionAsset
    {
        public int ValueInt { get; set; }
    }

    /// <summary>
    /// Holds the runtime type name of the model asset and its value as formatted text.
    /// </summary>
    public class DbOptionAssetObject : DbOptionAsset
    {
        public string ObjectTypeName { get; set; }
        public string EncodedObject { get; set; }
    }

    public class DbOptionAssetString : DbOptionAsset
    {
        public string ValueString { get; set; }
    }
}
