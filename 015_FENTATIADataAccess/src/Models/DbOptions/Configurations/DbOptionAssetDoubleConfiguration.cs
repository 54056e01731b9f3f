using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbOptions.Configurations
{
    public class DbOptionAssetDoubleConfiguration : IEntityTypeConfiguration<DbOptionAssetDouble>
    {
        /// <summary>
        /// Configuration to apply on DbOptionAssetDouble.
        /// </summary>
        /// <param name="builder">The entity type builder</param>
        public void Configure(EntityTypeBuilder<DbOptionAssetDouble> builder)
        {
            // Maps the double value to a float column.
            builder.Property(e => e.ValueDouble).HasColumnType("float");
        }
    }
}
