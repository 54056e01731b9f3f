/*
 * Maps DbOption to the DbOptions table with a composite key of system name, owner id and context;
 * these are the same three columns that asset rows use as their foreign key to an option.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbOptions.Configurations
{
    public class DbOptionConfiguration : IEntityTypeConfiguration<DbOption>
    {
        /// <summary>
        /// Configuration to apply on DbOption.
        /// </summary>
        /// <param name="builder">The entity type builder</param>
        public void Configure(EntityTypeBuilder<DbOption> builder)
        {
            builder.HasKey(e => new { e.SystemName, e.OwnerId, e.Context });

            builder.Property(e => e.SystemName).HasColumnType("nvarchar (128)");
            builder.Property(e => e.OwnerId).HasColumnType("INT");
            builder.Property(e => e.Context).HasColumnType("nvarchar (128)");

            builder.ToTable("DbOptions");
        }
    }
}
