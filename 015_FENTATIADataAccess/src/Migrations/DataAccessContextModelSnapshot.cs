/*
 * Entity Framework Core model snapshot for DataAccessContext, describing a single DbSettings
 * entity. It has an integer Key as primary key (first column), a ProjectNum and a DataType
 * integer, and a DataJson text column, all mapped to the DbSettings table.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;

namespace FENTATIA.DataAccess.Migrations;

[DbContext(typeof(DataAccessContext))]
internal class DataAccessContextModelSnapshot : ModelSnapshot
{
    protected override void BuildModel(ModelBuilder modelBuilder)
    {
        // Records the EF Core version the snapshot was generated with; the same value appears in
        // the migration's target model.
        modelBuilder.HasAnnotation("ProductVersion", "7.0.16");

        modelBuilder.Entity("FENTATIA.DataAccess.Models.DbSettings.DbSettings", b =>
            {
                b.Property<int>("Key")
                    .HasColumnType("INTEGER")
                    .HasColumnOrder(0);

                b.Property<string>("DataJson")
                    .HasColumnType("TEXT");

                b.Property<int>("DataType")
                    .HasColumnType("INTEGER");

                b.Property<int>("ProjectNum")
                    .HasColumnType("INTEGER");

                b.HasKey("Key");

                b.ToTable("DbSettings");
            });
    }
}
