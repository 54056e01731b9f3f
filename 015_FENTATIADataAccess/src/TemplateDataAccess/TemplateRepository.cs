/*
 * Stores a single template settings model in the database reached through
 * TemplateDataAccessContext and reads it back. Saving finds or creates the settings row keyed by
 * system name and id, adds or updates only the assets that report they need saving, commits, then
 * calls the model's Save. Loading copies the assets stored under settings id -1 and the template
 * system name into the matching model assets. Each call opens and disposes its own context, so
 * nothing is kept between calls.
 */
using System;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.Assets;
using NLog;
using FENTATIA.DataAccess.Models.DbConfigurationModels;
using System.Linq;
using FENTATIA.Extensions;

namespace FENTATIA.DataAccess.TemplateDataAccess
{
    public class TemplateRepository
    {
        /// <summary>
        /// Shared by all instances and used only when the save path catches an exception.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Public, so any caller can create a repository; it holds no state of its own.
        /// </summary>
        public TemplateRepository() { }

        /// <summary>
        /// Just an observer method.
        /// </summary>
        /// <param name="valueToSave"></param>
        public void SaveConfigurationSettingsModel(TemplateSettingsModel valueToSave)
        {
            // Saves the template model as one settings entry. Errors are logged inside the called
            // method and not rethrown.
            SaveConfigurationSettingsAssets(valueToSave);
        }

        /// <summary>
        /// Save the setting value model to the database.
        /// </summary>
        /// <param name="valueToSave"></param>
        public void SaveConfigurationSettingsAssets(BaseSettingsModel valueToSave)
        {
            // Any exception is logged and swallowed, so the caller cannot tell whether the
            // settings row or its assets were written.
            try
            {
                using (var context = new TemplateDataAccessContext())
                {
                    // Use the first assets name to discriminate the exisitng settings in the database
                    var dbSetting = context.ConfigurationSettings.SingleOrDefault(dbConfig => dbConfig.SystemName == valueToSave.Identifier.SystemName && dbConfig.Id == valueToSave.Identifier.Id);
                    // SingleOrDefault throws when two rows share the same SystemName and Id; that
                    // lands in the catch without saving.
                    if (dbSetting != null)
                    {
                        // The setting model is already known by the database
                        context.ConfigurationSettings.Attach(dbSetting);
                    }
                    else
                    {
                        // The setting model is not known by the database
                        dbSetting = DbConfigurationSettingsHelper.GetDbConfigurationSettings(valueToSave);
                        context.ConfigurationSettings.Add(dbSetting);
                        // Commits the new settings row at once, before assets are added, so the
                        // row exists when the final SaveChanges inserts its asset rows.
                        context.SaveChanges();
                    }
                    // When the model-level state reports nothing to save, the asset loop is
                    // skipped, but the final SaveChanges and valueToSave.Save() still run.
                    if (valueToSave.FullAssetsState.NeedToBeSaved())
                    {
                        foreach (var asset in valueToSave.GetManagedAssets())
                        {
                            // Assets that do not need saving keep their stored values; only
                            // changed ones are written.
                            if (asset.NeedToBeSaved())
                            {

                                // Try to find the setting in the database
                                var dbAsset = dbSetting.Assets.SingleOrDefault(dbConfigAsset => dbConfigAsset.AssetName == asset.Name && dbConfigAsset.SettingsSystemName == valueToSave.Identifier.SystemName && dbConfigAsset.SettingsId == valueToSave.Identifier.Id);
                                if (dbAsset != null)
                                {
                                    // The setting model is already known by the database
                                    context.ConfigurationSettingsAssets.Attach(dbAsset);
                                    // The row's value is updated from the model asset after
                                    // attaching, so the change is written by the final
                                    // SaveChanges.
                                    dbAsset.UpdateDbSettingsAsset(asset);
                                }
                                else
                                {
                                    // The setting model is not known by the database
                                    dbAsset = DbConfigurationSettingsHelper.GetDbConfigurationSettingsAsset(asset, valueToSave.Identifier);
                                    // Added through the navigation collection, so the new asset
                                    // row is inserted with the final SaveChanges.
                                    dbSetting.Assets.Add(dbAsset);
                                }
                            }
                        }
                    }

                    // Save the changes and set the value models.
                    context.SaveChanges();
                    // Reached only when the commit returns. If SaveChanges throws, the catch runs
                    // and Save is not called.
                    valueToSave.Save();
                }
            }
            catch (Exception ex)
            {
                _logger.Log(LogLevel.Error, "SaveConfigurationSettingsAssets(): " + ex.ToString());
            }
        }


        /// <summary>
        ///     Set a value model depending on the database value.
        /// </summary>
        /// <param name="modelTargetAsset"></param>
        /// <param name="dbSourceAsset"></param>
        private static void SetModelAsset(Asset modelTargetAsset, DbConfigurationSettingsAsset dbSourceAsset)
        {
            // Now we have to test every possible Value type.
            var asAssetBool = modelTargetAsset as AssetBool;
            // Type tests run in the order bool, DateTime, double, int, string, object. The first
            // match wins, and any other asset type is left unchanged. The database asset must be
            // the matching Db subtype, since the as cast otherwise hands null to the setter.
            if (asAssetBool != null)
            {
                SetModelAssetBool(asAssetBool, dbSourceAsset as DbConfigurationSettingsAssetBool);
            }
            else
            {
                var asAssetDateTime = modelTargetAsset as AssetDateTime;
                if (asAssetDateTime != null)
                {
                    SetModelAssetDateTime(asAssetDateTime, dbSourceAsset as DbConfigurationSettingsAssetDateTime);
                }
                else
                {
                    var asAssetDouble = modelTargetAsset as AssetDouble;
                    if (asAssetDouble != null)
                    {
                        SetModelAssetDouble(asAssetDouble, dbSourceAsset as DbConfigurationSettingsAssetDouble);
                    }
                    else
                    {
                        var asAssetInt = modelTargetAsset as AssetInt;
                        if (asAssetInt != null)
                        {
                            SetModelAssetInt(asAssetInt, dbSourceAsset as DbConfigurationSettingsAssetInt);
                        }
                        else
                        {
                            var asAssetString = modelTargetAsset as AssetString;
                            if (asAssetString != null)
                            {
                                SetModelAssetString(asAssetString, dbSourceAsset as DbConfigurationSettingsAssetString);
                            }
                            else
                            {
                                var asAssetObject = modelTargetAsset as AssetObject;
                                if (asAssetObject != null)
                                {
                                    SetModelAssetObject(asAssetObject, dbSourceAsset as DbConfigurationSettingsAssetObject);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void SetModelAssetObject(AssetObject assetObject, DbConfigurationSettingsAssetObject DbConfigurationSettingsAssetObject)
        {
            // Object assets are rebuilt from their encoded text rather than copied from a typed
            // value field.
            assetObject.SetFromFormattedText(DbConfigurationSettingsAssetObject.EncodedObject);
        }

        private static void SetModelAssetString(AssetString assetString, DbConfigurationSettingsAssetString DbConfigurationSettingsAssetString)
        {
            assetString.Value = DbConfigurationSettingsAssetString.ValueString;
        }

        private static void SetModelAssetInt(AssetInt assetInt, DbConfigurationSettingsAssetInt DbConfigurationSettingsAssetInt)
        {
            assetInt.Value = DbConfigurationSettingsAssetInt.ValueInt;
        }

        private static void SetModelAssetDouble(AssetDouble assetDouble, DbConfigurationSettingsAssetDouble DbConfigurationSettingsAssetDouble)
        {
            assetDouble.Value = DbConfigurationSettingsAssetDouble.ValueDouble;
        }

        private static void SetModelAssetDateTime(AssetDateTime assetDateTime, DbConfigurationSettingsAssetDateTime DbConfigurationSettingsAssetDateTime)
        {
            assetDateTime.Value = DbConfigurationSettingsAssetDateTime.ValueDateTime;
        }

        private static void SetModelAssetBool(AssetBool assetBool, DbConfigurationSettingsAssetBool DbConfigurationSettingsAssetBool)
        {
            assetBool.Value = DbConfigurationSettingsAssetBool.ValueBool;
        }

        /// <summary>
        /// Load and copy the database values from the database to the given model.
        /// </summary>
        /// <param name="modelToUpdate"></param>
        public void LoadConfigurationSettingsModel(TemplateSettingsModel modelToUpdate)
        {
            using (var context = new TemplateDataAccessContext())
            {
                // Template assets are identified by SettingsId -1 together with the template
                // system name. Each stored asset is matched by name to a model asset, and model
                // assets with no stored row keep their current values.
                foreach (var dbAsset in context.ConfigurationSettingsAssets.Where(dbAsset => dbAsset.SettingsId == -1 && dbAsset.SettingsSystemName == Constants.TEMPLATESETTINGS).ToList())
                {
                    // A stored name with no model match passes null to the helper, and two model
                    // assets with that name make SingleOrDefault throw. There is no try/catch
                    // here, so errors reach the caller.
                    DbConfigurationSettingsHelper.UpdateSettingsAsset(modelToUpdate.GetManagedAssets().SingleOrDefault(s => s.Name == dbAsset.AssetName), dbAsset);
                }
            }
        }
    }
}
