using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbOptions.Configurations
{
    public class DbOptionAssetIntConfiguration : IEntityTypeConfiguration<DbOptionAssetInt>
    {
        /// <summary>
        /// Configuration to apply on DbOptionAssetInt.
        /// </summary>
        /// <param name="builder">The entity type builder</param>
        public void Configure(EntityTypeBuilder<DbOptionAssetInt> builder)
        {
            // Maps the int value to an INT column.
            builder.Property(e => e.ValueInt).HasColumnType("INT");
        }
    }
}
