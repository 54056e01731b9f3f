/*
 * EF Core entity for Modbus data stored as JSON, one row per provider or object. The string Key is
 * the primary key. ObjectType holds the tag, and ObjectContent holds the serialized value. The
 * configuration maps it to the DbModbuss table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FENTATIA.DataAccess.Models.DbModbus;

public class DbModbus
{
    [Key]
    [Column(Order = 0)]
    public string Key { get; set; } = null!;
    public string? ObjectType { get; set; }
    public string? ObjectContent { get; set; }
}


public class DbModbusConfiguration : IEntityTypeConfiguration<DbModbus>
{
    public void Configure(EntityTypeBuilder<DbModbus> builder)
    {
        builder.HasKey(e => e.Key);

        // Keys are limited to 128 characters by this column type.
        builder.Property(e => e.Key).HasColumnType("nvarchar (128)");
        builder.Property(e => e.ObjectContent).HasColumnType("nvarchar");
        builder.Property(e => e.ObjectType).HasColumnType("nvarchar");
        
        builder.ToTable("DbModbuss");
    }
}
