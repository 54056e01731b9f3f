using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbOptions.Configurations
{
    public class DbOptionAssetBoolConfiguration : IEntityTypeConfiguration<DbOptionAssetBool>
    {
        /// <summary>
        /// Configuration to apply on DbOptionAssetBool.
        /// </summary>
        /// <param name="builder">The entity type builder</param>
        public void Configure(EntityTypeBuilder<DbOptionAssetBool> builder)
        {
            // Maps the bool value to a bit column.
            builder.Property(e => e.ValueBool).HasColumnType("bit");
        }
    }
}
