/*
 * Converts option assets between the in-memory model (IOptionBase and its IAsset values) and the
 * DbOption and DbOptionAsset rows that store them. GetDbOption builds a new DbOption from a model
 * option, turning each persistent asset into a typed row through GetDbOptionAsset. SetModelOptions
 * goes the other way, copying stored values into the model's assets by name and saving each one,
 * while SetDbOptionAsset refreshes an existing row from a model asset. Each direction picks a
 * handler by the runtime type of the asset, and a value is copied only when the model and stored
 * types match; otherwise the target is left as it was.
 */
using NLog;

using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.DataAccess.Models.DbOptions
{
    /// <summary>
    /// Class that gathers methods for creating db assets objects from model assets objects
    /// </summary>
    public static class DbOptionHelper
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #region DbOptionAsset methods

        /// <summary>
        /// Builds a new DbOption keyed by the option's identifier; assets without the IsPersistent
        /// flag are left out, so they are not written.
        /// </summary>
        internal static DbOption GetDbOption(IOptionBase ob)
        {
            DbOption dbA = new DbOption();
            dbA.OwnerId = ob.Identifier.OwnerId;
            dbA.SystemName = ob.Identifier.SystemName;
            dbA.Context = ob.Identifier.Context;

            var assetst = ob.GetManagedAssets();

            foreach (IAsset a in assetst)
            {
                if (a.State.HasFlag(Asset.AssetState.IsPersistent))
                {
                    // Null for an asset of an unhandled type; such a persisted asset is skipped.
                    var dba = GetDbOptionAsset(a, ob.Identifier);
                    if (dba == null)
                        continue;
                    // Each asset gets both the back reference and a place in the Assets list, so
                    // the two sides of the relation agree before the option is saved.
                    dba.Option = dbA;
                    dbA.AddAssets(dba);
                }
            }
            return dbA;
        }

        /// <summary>
        /// Convert from UWP.Assets.IAsset object to <see cref="DbOptionAsset"/> object
        /// if fromAsset type is handled
        /// </summary>
        /// <param name="asset">Source object that will be used to get values from the <see cref="DbOptionAsset"/> object properties</param>
        /// <param name="opId">Identifier of the option that owns the asset</param>
        /// <returns>The created object or null if fromAsset type is not handled</returns>
        internal static DbOptionAsset GetDbOptionAsset(IAsset asset, IOptionIdentifier opId)
        {
            // Stays null when the asset matches none of the five handled types, which is the null
            // result that callers such as GetDbOption check for.
            DbOptionAsset dba = null;

            if (asset is AssetInt)
                dba = GetDbOptionAssetInt(asset as AssetInt);
            else if (asset is AssetDouble)
                dba = GetDbOptionAssetDouble(asset as AssetDouble);
            else if (asset is AssetBool)
                dba = GetDbOptionAssetBool(asset as AssetBool);
            else if (asset is AssetString)
                dba = GetDbOptionAssetString(asset as AssetString);
            else if (asset is AssetObject)
                dba = GetDbOptionAssetObject(asset as AssetObject);

            // The key columns come from the option identifier rather than from the asset, so every
            // asset of one option shares that option's SystemName, OwnerId and Context; Name was
            // already set by the typed builder.
            if (dba != null)
            {
                dba.Context = opId.Context;
                dba.OwnerId = opId.OwnerId;
                dba.SystemName = opId.SystemName;
            }

            return dba;
        }

        /// <summary>
        /// Only the name is copied here; the key columns are filled in afterwards by
        /// GetDbOptionAsset.
        /// </summary>
        private static void SetDbOptionBaseProperties(DbOptionAsset dbAsset, IAsset asset)
        {
            dbAsset.Name = asset.Name;
        }

        private static DbOptionAsset GetDbOptionAssetObject(AssetObject assetObject)
        {
            DbOptionAssetObject dba = new DbOptionAssetObject();
            SetDbOptionBaseProperties(dba, assetObject);
            // Records the runtime type name of the asset object itself, as given by Type.ToString
            // with its namespace, not the type of any value it holds.
            dba.ObjectTypeName = assetObject.GetType().ToString();
            dba.EncodedObject = assetObject.GetAsFormattedText();
            return dba;
        }

        private static DbOptionAsset GetDbOptionAssetInt(AssetInt assetInt)
        {
            DbOptionAssetInt dba = new DbOptionAssetInt();
            SetDbOptionBaseProperties(dba, assetInt);
            dba.ValueInt = assetInt.Value;
            return dba;
        }

        private static DbOptionAsset GetDbOptionAssetBool(AssetBool assetBool)
        {
            DbOptionAssetBool dba = new DbOptionAssetBool();
            SetDbOptionBaseProperties(dba, assetBool);
            dba.ValueBool = assetBool.Value;
            return dba;
        }

        private static DbOptionAsset GetDbOptionAssetString(AssetString assetString)
        {
            DbOptionAssetString dba = new DbOptionAssetString();
            SetDbOptionBaseProperties(dba, assetString);
            dba.ValueString = assetString.Value;
            return dba;
        }

        private static DbOptionAsset GetDbOptionAssetDouble(AssetDouble assetDouble)
        {
            DbOptionAssetDouble dba = new DbOptionAssetDouble();
            SetDbOptionBaseProperties(dba, assetDouble);
            dba.ValueDouble = assetDouble.Value;
            return dba;
        }

        /// <summary>
        /// Updates existing model assets from a stored option. Only assets the model manages are
        /// visited, and each is matched to a stored asset by name; stored assets with no model
        /// counterpart are ignored.
        /// </summary>
        internal static void SetModelOptions<T>(T destO, DbOption sourceO)
            where T : IOptionBase
        {
            var assets = destO.GetManagedAssets();
            foreach (IAsset item in assets)
            {
                var sourceA = sourceO.GetAssets(item.Name);
                if (sourceA != null) // Because option may have been added later
                {
                    // Save is called after every matched asset, even one whose stored type differs
                    // and whose value SetModelAsset left unchanged.
                    SetModelAsset(item, sourceA);
                    item.Save();
                }
            }
        }

        private static void SetModelAsset(IAsset destAss, DbOptionAsset sourceAss)
        {
            // Runs before the type dispatch, so read-only is cleared for every matched asset,
            // including one of a type that none of the branches handles.
            destAss.SetReadOnly(false);
            if (destAss is AssetBool)
            {
                SetModelAssetBool(destAss as AssetBool, sourceAss);
            }
            else if (destAss is AssetDouble)
            {
                SetModelAssetDouble(destAss as AssetDouble, sourceAss);
            }
            else if (destAss is AssetInt)
            {
                SetModelAssetInt(destAss as AssetInt, sourceAss);
            }
            else if (destAss is AssetString)
            {
                SetModelAssetString(destAss as AssetString, sourceAss);
            }
            else if (destAss is AssetObject)
            {
                SetModelAssetObject(destAss as AssetObject, sourceAss);
            }
        }

        /// <summary>
        /// A null EncodedObject leaves the model object as it was instead of passing null to
        /// SetFromFormattedText.
        /// </summary>
        private static void SetModelAssetObject(AssetObject destA, DbOptionAsset sourceA)
        {
            var sa = sourceA as DbOptionAssetObject;
            if (sa != null && sa.EncodedObject != null)
            {
                destA.SetFromFormattedText(sa.EncodedObject);
            }
        }

        private static void SetModelAssetString(AssetString destA, DbOptionAsset sourceA)
        {
            var sa = sourceA as DbOptionAssetString;
            if (sa != null)
            {
                destA.Value = sa.ValueString;
            }
        }

        /// <summary>
        /// Shows the type rule shared by the SetModelAsset methods: if the stored row is not of the
        /// matching subclass, for example an AssetInt named X paired with a DbOptionAssetString row
        /// named X, the cast yields null and the model value is kept.
        /// </summary>
        private static void SetModelAssetInt(AssetInt destA, DbOptionAsset sourceA)
        {
            var sa = sourceA as DbOptionAssetInt;
            if (sa != null)
            {
                destA.Value = sa.ValueInt;
            }
        }

        private static void SetModelAssetDouble(AssetDouble destA, DbOptionAsset sourceA)
        {
            var sa = sourceA as DbOptionAssetDouble;
            if (sa != null)
            {
                destA.Value = sa.ValueDouble;
            }
        }

        private static void SetModelAssetBool(AssetBool destA, DbOptionAsset sourceA)
        {
            var sa = sourceA as DbOptionAssetBool;
            if (sa != null)
            {
                destA.Value = sa.ValueBool;
            }
        }

        #endregion DbOptionAsset methods
        #region PoDbAsset methods

        /// <summary>
        /// Copies the value of a model asset into an existing stored asset without creating a row,
        /// the reverse of SetModelAsset; key columns and Name are not touched, and a row of a
        /// different subclass is left unchanged.
        /// </summary>
        internal static void SetDbOptionAsset(DbOptionAsset destA, IAsset sourceA)
        {
            if (sourceA is AssetBool)
            {
                SetDbAssetBool(destA, sourceA as AssetBool);
            }
            else if (sourceA is AssetDouble)
            {
                SetDbAssetDouble(destA, sourceA as AssetDouble);
            }
            else if (sourceA is AssetInt)
            {
                SetDbAssetInt(destA, sourceA as AssetInt);
            }
            else if (sourceA is AssetString)
            {
                SetDbAssetString(destA, sourceA as AssetString);
            }
            else if (sourceA is AssetObject)
            {
                SetDbAssetObject(destA, sourceA as AssetObject);
            }
        }

        /// <summary>
        /// Writes the same two fields that GetDbOptionAssetObject fills when the row is first
        /// created, so an updated row matches a new one.
        /// </summary>
        private static void SetDbAssetObject(DbOptionAsset destA, AssetObject sourceA)
        {
            if (sourceA == null)
                return;
            var da = destA as DbOptionAssetObject;
            if (da != null)
            {
                da.EncodedObject = sourceA.GetAsFormattedText();
                da.ObjectTypeName = sourceA.GetType().ToString();
            }
        }

        private static void SetDbAssetString(DbOptionAsset destA, AssetString sourceA)
        {
            if (sourceA == null)
                return;
            var da = destA as DbOptionAssetString;
            if (da != null)
            {
                da.ValueString = sourceA.Value;
            }
        }

        private static void SetDbAssetInt(DbOptionAsset destA, AssetInt sourceA)
        {
            if (sourceA == null)
                return;
            var da = destA as DbOptionAssetInt;
            if (da != null)
            {
                da.ValueInt = sourceA.Value;

            }
        }

        private static void SetDbAssetDouble(DbOptionAsset destA, AssetDouble sourceA)
        {
            if (sourceA == null)
                return;
            var da = destA as DbOptionAssetDouble;
            if (da != null)
            {
                da.ValueDouble = sourceA.Value;
            }
        }

        private static void SetDbAssetBool(DbOptionAsset destA, AssetBool sourceA)
        {
            if (sourceA == null)
                return;
            var da = destA as DbOptionAssetBool;
            if (da != null)
            {
                da.ValueBool = sourceA.Value;
            }
        }

        #endregion PoDbAsset methods
    }
}
