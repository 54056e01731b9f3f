using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbOptions.Configurations
{
    public class DbOptionAssetStringConfiguration : IEntityTypeConfiguration<DbOptionAssetString>
    {
        /// <summary>
        /// Configuration to apply on DbOptionAssetString.
        /// </summary>
        /// <param name="builder">The entity type builder</param>
        public void Configure(EntityTypeBuilder<DbOptionAssetString> builder)
        {
            // Stored as unbounded nvarchar.
            builder.Property(e => e.ValueString).HasColumnType("nvarchar");
        }
    }
}
