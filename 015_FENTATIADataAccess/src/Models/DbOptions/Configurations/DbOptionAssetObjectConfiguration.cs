/*
 * Sets the SQL types of the two columns that a DbOptionAssetObject adds to the shared asset table:
 * the recorded type name and the object encoded as formatted text.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbOptions.Configurations
{
    public class DbOptionAssetObjectConfiguration : IEntityTypeConfiguration<DbOptionAssetObject>
    {
        /// <summary>
        /// Configuration to apply on DbOptionAssetObject.
        /// </summary>
        /// <param name="builder">The entity type builder</param>
        public void Configure(EntityTypeBuilder<DbOptionAssetObject> builder)
        {
            builder.Property(e => e.ObjectTypeName).HasColumnType("nvarchar");
            builder.Property(e => e.EncodedObject).HasColumnType("nvarchar");
        }
    }
}
