/*
 * Holds the EF Core migration that creates the DbSettings table, and a MigrationManager that
 * upgrades a separate SQLite file through a version migrator. Up creates the table with an
 * auto-incrementing integer key, Down drops it, and BuildTargetModel repeats the entity shape
 * recorded in the model snapshot. MigrationManager is a lazily created singleton whose one method
 * asks MigratorFactory for a migrator, points it at a folder and runs it.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using FENTATIA.DataAccess.Migrations.Strategies;
using FENTATIA.DataAccess.Strategies;

namespace FENTATIA.DataAccess.Migrations;

[DbContext(typeof(DataAccessContext))]
[Microsoft.EntityFrameworkCore.Migrations.Migration("20240306114218_InitialDbSettings")]
public class InitialDbSettings : Microsoft.EntityFrameworkCore.Migrations.Migration
{
    protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
    {
        // ProjectNum and DataType are required, while DataJson may be null.
        migrationBuilder.CreateTable(
            name: "DbSettings",
            columns: table => new
            {
                Key = table.Column<int>(type: "INTEGER", nullable: false)
                    .Annotation("Sqlite:Autoincrement", true),
                ProjectNum = table.Column<int>(type: "INTEGER", nullable: false),
                DataType = table.Column<int>(type: "INTEGER", nullable: false),
                DataJson = table.Column<string>(type: "TEXT", nullable: true)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_DbSettings", x => x.Key);
            });
    }

    protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(
            name: "DbSettings");
    }

    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
        modelBuilder.HasAnnotation("ProductVersion", "7.0.16");

        modelBuilder.Entity("FENTATIA.DataAccess.Models.DbSettings.DbSettings", b =>
            {
                b.Property<int>("Key")
                    .ValueGeneratedOnAdd()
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

public class MigrationManager
{
    /// <summary>
    /// Created on the first read of Instance and reused afterwards; there is no lock around the
    /// creation.
    /// </summary>
    private static MigrationManager? _instance;

    public static MigrationManager Instance
    {
        get
        {
            _instance ??= new MigrationManager();

            return _instance;
        }
    }

    /// <summary>
    /// dbPath is a folder, not a file: the migrator joins it with the database file name. Setup
    /// must run before Execute, because Execute opens the connection that Setup creates.
    /// </summary>
    public void UpdateDatabaseToLatestVersion(string dbPath)
    {
        IVersionMigrator migrator = Migrations.Strategies.MigratorFactory.GetMigrator();
        migrator.Setup(dbPath);
        migrator.Execute();
    }
}
