/*
 * EF Core entity for one element row. Key is a row number supplied by the caller, since both the
 * attribute and the fluent configuration turn off database generation. Id and ObjectType are
 * integers, and Tool holds serialized JSON. The configuration maps the entity to the DbElements
 * table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FENTATIA.DataAccess.Models.DbElement;

public class DbElement
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Column(Order = 0)]
    public int Key { get; set; }
    public int Id { get; set; }
    public int ObjectType { get; set; }
    public string? Tool { get; set; }
}


public class DbElementConfiguration : IEntityTypeConfiguration<DbElement>
{
    public void Configure(EntityTypeBuilder<DbElement> builder)
    {
        builder.HasKey(e => e.Key);

        // Repeats the attribute's rule, so inserts must set Key themselves or they collide on the
        // default 0.
        builder.Property(e => e.Key).ValueGeneratedNever();
        builder.Property(e => e.Id).HasColumnType("INT");
        builder.Property(e => e.ObjectType).HasColumnType("INT");
        builder.Property(e => e.Tool).HasColumnType("nvarchar");
        
        builder.ToTable("DbElements");
    }
}
