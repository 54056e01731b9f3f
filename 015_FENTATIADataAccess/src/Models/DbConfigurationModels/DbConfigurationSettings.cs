/*
 * Maps a settings model and its typed assets onto database entities and copies values in both
 * directions. A settings row is keyed by SystemName plus Id and owns a collection of asset rows.
 * Each asset row is keyed by asset name plus that same pair, and an abstract base holds the shared
 * columns while one subclass per value type adds the value column. GetDbConfigurationSettings
 * builds a new entity graph from the model's in-use assets, sending each asset through
 * GetDbConfigurationSettingsAsset to a per-type builder. UpdateSettingsAsset copies a stored value
 * into a live asset, and UpdateDbSettingsAsset copies a live asset's value and ordinal into an
 * existing row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.ConfigurationSettings;

namespace FENTATIA.DataAccess.Models.DbConfigurationModels
{
    /// <summary>
    /// Parent row for one settings set; its two-part key is repeated by the SettingsSystemName and
    /// SettingsId columns on every asset row that belongs to it.
    /// </summary>
    public class DbConfigurationSettings
    {
        /// <summary>
        /// Starts with an empty asset list so callers can Add at once without a null check; the
        /// helper's object initializer replaces it with its own empty list.
        /// </summary>
        public DbConfigurationSettings()
        {
            this.Assets = new List<DbConfigurationSettingsAsset>();
        }

        /// <summary>
        /// First part of the composite key; Column Order fixes the key column order so the asset
        /// rows' two-column foreign key lines up as (SystemName, Id).
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public string SystemName { get; set; }

        /// <summary>
        /// Second key part; the same Id may be reused under a different SystemName, since only the
        /// pair has to be unique.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public int Id { get; set; }

        /// <summary>
        /// When built by GetDbConfigurationSettings this holds one row per asset whose state
        /// includes InUse, each also pointing back through its Settings navigation.
        /// </summary>
        public virtual ICollection<DbConfigurationSettingsAsset> Assets { get; set; }
    }

    /// <summary>
    /// Shared columns of one stored asset; being abstract, every row is one of the typed subclasses
    /// below, chosen by the helper from the runtime type of the model asset.
    /// </summary>
    public abstract class DbConfigurationSettingsAsset
    {
        /// <summary>
        /// Leading key column: because the rest of the key is the parent's SystemName and Id, an
        /// asset name can occur only once within one settings record.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public string AssetName { get; set; }

        /// <summary>
        /// This and SettingsId both name the Settings navigation, so together they form one
        /// two-column foreign key to the parent's composite key; GetDbConfigurationSettingsAsset
        /// fills both from the settings identifier.
        /// </summary>
        [ForeignKey("Settings")]
        [Key]
        [Column(Order = 1)]
        public string SettingsSystemName { get; set; }

        [ForeignKey("Settings")]
        [Key]
        [Column(Order = 2)]
        public int SettingsId { get; set; }
        public virtual DbConfigurationSettings Settings { get; set; }

        /// <summary>
        /// Copied from Asset.Ordinal when a row is built and again on UpdateDbSettingsAsset; not
        /// part of the key, so a new order never changes which row an asset maps to.
        /// </summary>
        public int Ordinal { get; set; }
    }

    public class DbConfigurationSettingsAssetBool : DbConfigurationSettingsAsset
    {
        public bool ValueBool { get; set; }
    }

    public class DbConfigurationSettingsAssetDateTime : DbConfigurationSettingsAsset
    {
        public DateTime ValueDateTime { get; set; }
    }

    public class DbConfigurationSettingsAssetDouble : DbConfigurationSettingsAsset
    {
        public double ValueDouble { get; set; }
    }

    public class DbConfigurationSettingsAssetInt : DbConfigurationSettingsAsset
    {
        public int ValueInt { get; set; }
    }

    /// <summary>
    /// Row for an asset that is not a single primitive value: it stores the asset's runtime type
    /// name and the text from the asset's own GetAsFormattedText, which UpdateAssetObject later
    /// hands to SetFromFormattedText.
    /// </summary>
    public class DbConfigurationSettingsAssetObject : DbConfigurationSettingsAsset
    {
        /// <summary>
        /// Written from GetType().ToString(), which yields the namespace-qualified name of the
        /// asset's runtime type, not of the declared AssetObject type.
        /// </summary>
        public string ObjectTypeName { get; set; }

        public string EncodedObject { get; set; }
    }

    public class DbConfigurationSettingsAssetString : DbConfigurationSettingsAsset
    {
        public string ValueString { get; set; }
    }

    /// <summary>
    /// Static conversions between model Asset objects and stored asset rows; the Get builders
    /// create new rows, and the Update methods overwrite one side in place from the other.
    /// </summary>
    public static class DbConfigurationSettingsHelper
    {
        /// <summary>
        /// Builds a detached entity graph instead of loading one: the parent takes the model's
        /// identifier, and each managed asset whose State has the InUse flag becomes a row linked
        /// both by key values and by navigation. Assets without that flag are left out, so a model
        /// with none of them yields a parent with an empty Assets list.
        /// </summary>
        internal static DbConfigurationSettings GetDbConfigurationSettings(BaseSettingsModel modelSettings)
        {
            DbConfigurationSettings dbConfSettings = new DbConfigurationSettings()
            {
                Id = modelSettings.Identifier.Id,
                SystemName = modelSettings.Identifier.SystemName,
                Assets = new List<DbConfigurationSettingsAsset>(),
            };

            var managedAssets = modelSettings.GetManagedAssets();

            foreach (var managedAsset in managedAssets)
            {
                // HasFlag tests a single bit, so a state that combines InUse with other flags
                // still counts as in use.
                if (managedAsset.State.HasFlag(Asset.AssetState.InUse))
                {
                    DbConfigurationSettingsAsset dbAsset = GetDbConfigurationSettingsAsset(managedAsset, modelSettings.Identifier);
                    // Links the row back to its parent object in memory; the key columns were
                    // already set from the identifier inside GetDbConfigurationSettingsAsset.
                    dbAsset.Settings = dbConfSettings;
                    dbConfSettings.Assets.Add(dbAsset);
                }
            }

            return dbConfSettings;
        }

        /// <summary>
        /// Picks the builder by testing the runtime type in a fixed order, so the first matching
        /// check wins. An asset of none of the six types gives null. Only a non-null row receives
        /// the parent's key columns from settingsId.
        /// </summary>
        internal static DbConfigurationSettingsAsset GetDbConfigurationSettingsAsset(Asset asset, ConfigurationSettingsIdentifier settingsId)
        {
            DbConfigurationSettingsAsset dbAsset = null;

            if (asset is AssetInt)
            {
                dbAsset = GetDbConfigurationSettingsAssetInt(asset as AssetInt);
            }
            else if (asset is AssetDouble)
            {
                dbAsset = GetDbConfigurationSettingsAssetDouble(asset as AssetDouble);
            }
            else if (asset is AssetBool)
            {
                dbAsset = GetDbConfigurationSettingsAssetBool(asset as AssetBool);
            }
            else if (asset is AssetString)
            {
                dbAsset = GetDbConfigurationSettingsAssetString(asset as AssetString);
            }
            else if (asset is AssetDateTime)
            {
                dbAsset = GetDbConfigurationSettingsAssetDateTime(asset as AssetDateTime);
            }
            else if (asset is AssetObject)
            {
                dbAsset = GetDbConfigurationSettingsAssetObject(asset as AssetObject);
            }

            if (dbAsset != null)
            {
                dbAsset.SettingsId = settingsId.Id;
                dbAsset.SettingsSystemName = settingsId.SystemName;
            }

            return dbAsset;
        }

        /// <summary>
        /// Fills the columns every asset row shares: the name that leads the key and the ordinal.
        /// The typed builder that calls this sets the value column afterwards.
        /// </summary>
        static void SetDbConfigurationSettingsAssetBaseProperties(DbConfigurationSettingsAsset dbAsset, Asset asset)
        {
            dbAsset.AssetName = asset.Name;
            dbAsset.Ordinal = asset.Ordinal;
        }

        /// <summary>
        /// The stored text is whatever the asset's GetAsFormattedText produces, and it must stay
        /// readable by SetFromFormattedText for UpdateAssetObject to restore it.
        /// </summary>
        static DbConfigurationSettingsAsset GetDbConfigurationSettingsAssetObject(AssetObject assetObject)
        {
            DbConfigurationSettingsAssetObject dbAsset = new DbConfigurationSettingsAssetObject();
            SetDbConfigurationSettingsAssetBaseProperties(dbAsset, assetObject);
            dbAsset.ObjectTypeName = assetObject.GetType().ToString();
            dbAsset.EncodedObject = assetObject.GetAsFormattedText();

            return dbAsset;
        }

        /// <summary>
        /// Each typed builder follows the same three steps: create the matching subclass row, fill
        /// the shared columns, then copy the single Value across unchanged.
        /// </summary>
        static DbConfigurationSettingsAsset GetDbConfigurationSettingsAssetDateTime(AssetDateTime assetDateTime)
        {
            DbConfigurationSettingsAssetDateTime dbAsset = new DbConfigurationSettingsAssetDateTime();
            SetDbConfigurationSettingsAssetBaseProperties(dbAsset, assetDateTime);
            dbAsset.ValueDateTime = assetDateTime.Value;

            return dbAsset;
        }

        static DbConfigurationSettingsAsset GetDbConfigurationSettingsAssetString(AssetString assetString)
        {
            DbConfigurationSettingsAssetString dbAsset = new DbConfigurationSettingsAssetString();
            SetDbConfigurationSettingsAssetBaseProperties(dbAsset, assetString);
            dbAsset.ValueString = assetString.Value;

            return dbAsset;
        }

        static DbConfigurationSettingsAsset GetDbConfigurationSettingsAssetBool(AssetBool assetBool)
        {
            DbConfigurationSettingsAssetBool dbAsset = new DbConfigurationSettingsAssetBool();
            SetDbConfigurationSettingsAssetBaseProperties(dbAsset, assetBool);
            dbAsset.ValueBool = assetBool.Value;

            return dbAsset;
        }

        static DbConfigurationSettingsAsset GetDbConfigurationSettingsAssetDouble(AssetDouble assetDouble)
        {
            DbConfigurationSettingsAssetDouble dbAsset = new DbConfigurationSettingsAssetDouble();
            SetDbConfigurationSettingsAssetBaseProperties(dbAsset, assetDouble);
            dbAsset.ValueDouble = assetDouble.Value;

            return dbAsset;
        }

        static DbConfigurationSettingsAsset GetDbConfigurationSettingsAssetInt(AssetInt assetInt)
        {
            DbConfigurationSettingsAssetInt dbAsset = new DbConfigurationSettingsAssetInt();
            SetDbConfigurationSettingsAssetBaseProperties(dbAsset, assetInt);
            dbAsset.ValueInt = assetInt.Value;

            return dbAsset;
        }

        /// <summary>
        /// Copies a stored value into a live asset, choosing the branch by the asset's runtime type
        /// and returning after the first match. The row is cast with as, so a row of a different
        /// subclass becomes null and the typed method then does nothing instead of throwing. Only
        /// the value is written back; the asset's name and ordinal are left as they are.
        /// </summary>
        internal static void UpdateSettingsAsset(Asset asset, DbConfigurationSettingsAsset dbAsset)
        {
            if (asset is AssetInt)
            {
                UpdateAssetInt(asset as AssetInt, dbAsset as DbConfigurationSettingsAssetInt);
                return;
            }

            if (asset is AssetDouble)
            {
                UpdateAssetDouble(asset as AssetDouble, dbAsset as DbConfigurationSettingsAssetDouble);
                return;
            }

            if (asset is AssetBool)
            {
                UpdateAssetBool(asset as AssetBool, dbAsset as DbConfigurationSettingsAssetBool);
                return;
            }

            if (asset is AssetString)
            {
                UpdateAssetString(asset as AssetString, dbAsset as DbConfigurationSettingsAssetString);
                return;
            }

            if (asset is AssetDateTime)
            {
                UpdateAssetDateTime(asset as AssetDateTime, dbAsset as DbConfigurationSettingsAssetDateTime);
                return;
            }

            if (asset is AssetObject)
            {
                UpdateAssetObject(asset as AssetObject, dbAsset as DbConfigurationSettingsAssetObject);
            }
        }

        /// <summary>
        /// The null check on both arguments is what turns a row of the wrong subclass, nulled by
        /// the as cast in UpdateSettingsAsset, into a silent no-op.
        /// </summary>
        static void UpdateAssetObject(AssetObject assetObject, DbConfigurationSettingsAssetObject dbAsset)
        {
            if (assetObject == null || dbAsset == null)
            {
                return;
            }

            // The asset parses the stored text itself, the reverse of the GetAsFormattedText call
            // that produced it when the row was written.
            assetObject.SetFromFormattedText(dbAsset.EncodedObject);
        }

        /// <summary>
        /// Same guard and single-value copy as the other typed Update methods; only ValueInt is
        /// read from the row.
        /// </summary>
        static void UpdateAssetInt(AssetInt assetObject, DbConfigurationSettingsAssetInt dbAsset)
        {
            if (assetObject == null || dbAsset == null)
            {
                return;
            }

            assetObject.Value = dbAsset.ValueInt;
        }

        static void UpdateAssetBool(AssetBool assetBool, DbConfigurationSettingsAssetBool dbAsset)
        {
            if (assetBool == null || dbAsset == null)
            {
                return;
            }

            assetBool.Value = dbAsset.ValueBool;
        }

        static void UpdateAssetString(AssetString assetString, DbConfigurationSettingsAssetString dbAsset)
        {
            if (assetString == null || dbAsset == null)
            {
                return;
            }

            assetString.Value = dbAsset.ValueString;
        }

        static void UpdateAssetDateTime(AssetDateTime assetDateTime, DbConfigurationSettingsAssetDateTime dbAsset)
        {
            if (assetDateTime == null || dbAsset == null)
            {
                return;
            }

            assetDateTime.Value = dbAsset.ValueDateTime;
        }

        static void UpdateAssetDouble(AssetDouble assetDouble, DbConfigurationSettingsAssetDouble dbAsset)
        {
            if (assetDouble == null || dbAsset == null)
            {
                return;
            }

            assetDouble.Value = dbAsset.ValueDouble;
        }

        /// <summary>
        /// Writes a live asset's current value and ordinal into an existing row, leaving AssetName
        /// and the parent key columns unchanged so the row keeps its identity.
        /// </summary>
        internal static void UpdateDbSettingsAsset(DbConfigurationSettingsAsset dbAsset, Asset asset)
        {
            if (dbAsset is DbConfigurationSettingsAssetInt)
            {
                UpdateDbAssetInt(dbAsset as DbConfigurationSettingsAssetInt, asset as AssetInt);
                return;
            }

            if (asset is AssetDouble)
            {
                UpdateDbAssetDouble(dbAsset as DbConfigurationSettingsAssetDouble, asset as AssetDouble);
                return;
            }

            if (asset is AssetBool)
            {
                UpdateDbAssetBool(dbAsset as DbConfigurationSettingsAssetBool, asset as AssetBool);
                return;
            }

            if (asset is AssetString)
            {
                UpdateDbAssetString(dbAsset as DbConfigurationSettingsAssetString, asset as AssetString);
                return;
            }

            if (asset is AssetDateTime)
            {
                UpdateDbAssetDateTime(dbAsset as DbConfigurationSettingsAssetDateTime, asset as AssetDateTime);
                return;
            }

            if (asset is AssetObject)
            {
                UpdateDbAssetObject(dbAsset as DbConfigurationSettingsAssetObject, asset as AssetObject);
            }
        }

        /// <summary>
        /// Refreshes only Ordinal, because AssetName is part of the key and is not rewritten here.
        /// A null row, as produced by an as cast of the wrong subclass, is ignored.
        /// </summary>
        static void UpdateDbAssetBaseProperties(DbConfigurationSettingsAsset dbAsset, Asset asset)
        {
            if (dbAsset == null)
            {
                return;
            }

            dbAsset.Ordinal = asset.Ordinal;
        }

        /// <summary>
        /// Re-encodes the asset through GetAsFormattedText and records its current runtime type
        /// name, the same two values GetDbConfigurationSettingsAssetObject writes when a row is
        /// first built.
        /// </summary>
        static void UpdateDbAssetObject(DbConfigurationSettingsAssetObject dbAsset, AssetObject asset)
        {
            if (dbAsset == null)
            {
                return;
            }

            UpdateDbAssetBaseProperties(dbAsset, asset);
            dbAsset.ObjectTypeName = asset.GetType().ToString();
            dbAsset.EncodedObject = asset.GetAsFormattedText();
        }

        static void UpdateDbAssetDateTime(DbConfigurationSettingsAssetDateTime dbAsset, AssetDateTime asset)
        {
            UpdateDbAssetBaseProperties(dbAsset, asset);
            dbAsset.ValueDateTime = asset.Value;
        }

        static void UpdateDbAssetString(DbConfigurationSettingsAssetString dbAsset, AssetString asset)
        {
            UpdateDbAssetBaseProperties(dbAsset, asset);
            dbAsset.ValueString = asset.Value;
        }

        static void UpdateDbAssetBool(DbConfigurationSettingsAssetBool dbAsset, AssetBool asset)
        {
            UpdateDbAssetBaseProperties(dbAsset, asset);
            dbAsset.ValueBool = asset.Value;
        }

        static void UpdateDbAssetDouble(DbConfigurationSettingsAssetDouble dbAsset, AssetDouble asset)
        {
            UpdateDbAssetBaseProperties(dbAsset, asset);
            dbAsset.ValueDouble = asset.Value;
        }

        static void UpdateDbAssetInt(DbConfigurationSettingsAssetInt dbAsset, AssetInt asset)
        {
            UpdateDbAssetBaseProperties(dbAsset, asset);
            dbAsset.ValueInt = asset.Value;
        }
    }
}
