/*
 * Maps DbModbus to the DbModbus table with Key as its primary key, stored as nvarchar (128); the
 * content and type name columns are declared as nvarchar.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbModbus
{
    public class DbModbusConfiguration : IEntityTypeConfiguration<DbModbus>
    {
        public void Configure(EntityTypeBuilder<DbModbus> builder)
        {
            builder.HasKey(e => e.Key);

            builder.Property(e => e.Key).HasColumnType("nvarchar (128)");
            builder.Property(e => e.ObjectContent).HasColumnType("nvarchar");
            builder.Property(e => e.ObjectType).HasColumnType("nvarchar");

            builder.ToTable("DbModbus");
        }
    }
}
