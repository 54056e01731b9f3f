/*
 * Maps every DbOptionAsset subclass into one DbOptionAssets table, told apart by a string
 * Discriminator column, and links each asset row to its owning DbOption through the three columns
 * that form that option's key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace FENTATIA.DataAccess.Models.DbOptions.Configurations
{
    public class DbOptionAssetConfigurator : IEntityTypeConfiguration<DbOptionAsset>
    {
        /// <summary>
        /// Configuration to apply on <see cref="DbOptionAsset"/>.
        /// </summary>
        /// <param name="builder">The entity type builder</param>
        public void Configure(EntityTypeBuilder<DbOptionAsset> builder)
        {
            // An asset is unique by its Name within one option, so two assets of the same option
            // can't share a name.
            builder.HasKey(e => new { e.Name, e.SystemName, e.OwnerId, e.Context });

            builder.HasIndex(e => new { e.SystemName, e.OwnerId, e.Context }, "IX_DbOptionAsset_SystemName_OwnerId_Context");

            // Each subclass is stored under its class name, so a row written as DbOptionAssetInt
            // reads back as that type; renaming a class changes the value expected in existing
            // rows.
            builder.HasDiscriminator<string>("Discriminator")
                .HasValue<DbOptionAssetBool>(nameof(DbOptionAssetBool))
                .HasValue<DbOptionAssetDouble>(nameof(DbOptionAssetDouble))
                .HasValue<DbOptionAssetInt>(nameof(DbOptionAssetInt))
                .HasValue<DbOptionAssetObject>(nameof(DbOptionAssetObject))
                .HasValue<DbOptionAssetString>(nameof(DbOptionAssetString));

            builder.Property(e => e.Name).HasColumnType("nvarchar (128)");
            builder.Property(e => e.SystemName).HasColumnType("nvarchar (128)");
            builder.Property(e => e.OwnerId).HasColumnType("INT");
            builder.Property(e => e.Context).HasColumnType("nvarchar (128)");

            builder.HasOne(d => d.Option)
                .WithMany(p => p.Assets)
                .HasForeignKey(d => new { d.SystemName, d.OwnerId, d.Context });

            builder.ToTable("DbOptionAssets");
        }
    }
}
