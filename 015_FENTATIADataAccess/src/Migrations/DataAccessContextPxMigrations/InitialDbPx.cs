/*
 * Builds the initial schema for the DataAccessContextPx context through Up, and Down removes it
 * again. Up creates two tables keyed by a string Key that hold an ObjectType and ObjectContent
 * text pair, an element table with an integer key, and an options table. An OptionAssets table
 * hangs off the options table through a three-column composite foreign key. The framework runs Up
 * to apply the migration and Down to roll it back.
 */
#nullable disable

namespace FENTATIA.DataAccess.Migrations.DataAccessContextPxMigrations
{
    using Microsoft.EntityFrameworkCore.Migrations;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using FENTATIA.DataAccess;

    /// <inheritdoc />
    [DbContext(typeof(DataAccessContextPx))]
    [Migration("20240306170519_InitialDbPx")]
    public partial class InitialDbPx : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each row is addressed by its string Key of at most 128 characters, and its content
            // and type columns may be null.
            migrationBuilder.CreateTable(
                name: "DbBacnets",
                columns: table => new
                {
                    Key = table.Column<string>(type: "nvarchar (128)", nullable: false),
                    ObjectContent = table.Column<string>(type: "nvarchar", nullable: true),
                    ObjectType = table.Column<string>(type: "nvarchar", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DbBacnets", x => x.Key);
                });

            // Unlike the Bacnet and Modbus tables, this table is keyed by an integer, and Id and
            // ObjectType are required integers rather than text.
            migrationBuilder.CreateTable(
                name: "DbElements",
                columns: table => new
                {
                    Key = table.Column<int>(type: "INTEGER", nullable: false),
                    Id = table.Column<int>(type: "INT", nullable: false),
                    ObjectType = table.Column<int>(type: "INT", nullable: false),
                    Tool = table.Column<string>(type: "nvarchar", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DbElements", x => x.Key);
                });

            migrationBuilder.CreateTable(
                name: "DbModbus",
                columns: table => new
                {
                    Key = table.Column<string>(type: "nvarchar (128)", nullable: false),
                    ObjectContent = table.Column<string>(type: "nvarchar", nullable: true),
                    ObjectType = table.Column<string>(type: "nvarchar", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DbModbus", x => x.Key);
                });

            // A row is identified only by the triple of SystemName, OwnerId and Context, so the
            // same SystemName may appear under different owners or contexts. This table must exist
            // before OptionAssets, whose foreign key references it.
            migrationBuilder.CreateTable(
                name: "DbOptions",
                columns: table => new
                {
                    SystemName = table.Column<string>(type: "nvarchar (128)", nullable: false),
                    OwnerId = table.Column<int>(type: "INT", nullable: false),
                    Context = table.Column<string>(type: "nvarchar (128)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DbOptions", x => new { x.SystemName, x.OwnerId, x.Context });
                });

            // All columns from Discriminator to EncodedObject are nullable except Discriminator,
            // so one table can store rows of different shapes that fill only the value columns
            // they use.
            migrationBuilder.CreateTable(
                name: "OptionAssets",
                columns: table => new
                {
                    Name = table.Column<string>(type: "nvarchar (128)", nullable: false),
                    SystemName = table.Column<string>(type: "nvarchar (128)", nullable: false),
                    OwnerId = table.Column<int>(type: "INT", nullable: false),
                    Context = table.Column<string>(type: "nvarchar (128)", nullable: false),
                    Discriminator = table.Column<string>(type: "TEXT", nullable: false),
                    ValueBool = table.Column<bool>(type: "bit", nullable: true),
                    ValueDouble = table.Column<double>(type: "float", nullable: true),
                    ValueInt = table.Column<int>(type: "INT", nullable: true),
                    ValueString = table.Column<string>(type: "nvarchar", nullable: true),
                    ObjectTypeName = table.Column<string>(type: "nvarchar", nullable: true),
                    EncodedObject = table.Column<string>(type: "nvarchar", nullable: true)
                },
                constraints: table =>
                {
                    // The key adds Name to the owning option's triple, so names must be unique
                    // only within a single option.
                    table.PrimaryKey("PK_OptionAssets", x => new { x.Name, x.SystemName, x.OwnerId, x.Context });
                    // With Cascade, deleting a DbOptions row also deletes every OptionAssets row
                    // that shares its SystemName, OwnerId and Context.
                    table.ForeignKey(
                        name: "FK_OptionAssets_DbOptions_SystemName_OwnerId_Context",
                        columns: x => new { x.SystemName, x.OwnerId, x.Context },
                        principalTable: "DbOptions",
                        principalColumns: new[] { "SystemName", "OwnerId", "Context" },
                        onDelete: ReferentialAction.Cascade);
                });

            // The primary key begins with Name, so it cannot serve lookups by the foreign key
            // columns alone. This index covers those joins and the cascading deletes.
            migrationBuilder.CreateIndex(
                name: "IX_DbOptionAsset_SystemName_OwnerId_Context",
                table: "OptionAssets",
                columns: new[] { "SystemName", "OwnerId", "Context" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // These three tables have no foreign keys, so the order in which they are dropped does
            // not matter.
            migrationBuilder.DropTable(
                name: "DbBacnets");

            migrationBuilder.DropTable(
                name: "DbElements");

            migrationBuilder.DropTable(
                name: "DbModbus");

            // OptionAssets is dropped before DbOptions because its foreign key still references
            // that table.
            migrationBuilder.DropTable(
                name: "OptionAssets");

            migrationBuilder.DropTable(
                name: "DbOptions");
        }
    }
}
