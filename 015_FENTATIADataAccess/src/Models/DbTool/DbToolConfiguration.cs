/*
 * Maps DbTool to the DbTools table with Key as primary key in column order zero, never generated
 * by the database, so every row's key must be set by the caller.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbTool {
    public class DbToolConfiguration : Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<DbTool> {
        public void Configure(EntityTypeBuilder<DbTool> builder) {
            builder.ToTable("DbTools");
            builder.HasKey(e => e.Key);
            builder.Property(e => e.Key).HasColumnOrder(0);
            builder.Property(e => e.Key).ValueGeneratedNever();
        }
    }
}
