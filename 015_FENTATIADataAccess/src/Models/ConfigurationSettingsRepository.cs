/*
 * Stores configuration settings models in the database reached through DataAccessContext and reads
 * them back into models. Saving handles the master settings and then every sub-project. For each,
 * the settings row keyed by system name and id is found or created, only the assets that report
 * they need saving are added or updated, the changes are committed and the model's Save is called.
 * Loading fills the master model from assets with settings id 0, then rebuilds the sub-project
 * list from stored assets with ids 1 up to the highest stored id, and makes sure one sub-project
 * is active. Every public method opens and disposes its own context, so no database state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.DataAccess.Models.DbConfigurationModels;
using NLog;
using FENTATIA.Assets;
using FENTATIA.Extensions;
using FENTATIA.MVVM.Services.DIServices.DatabaseConfigurationManager;

namespace FENTATIA.DataAccess.Models
{
    
    public class ConfigurationSettingsRepository  
    {
        /// <summary>
        /// Shared by all instances; only the save path writes to it, when it catches an exception.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Internal, so only code in this assembly can create a repository.
        /// </summary>
        internal ConfigurationSettingsRepository() { }

        #region Delete method

        /// <summary>
        /// Delete stray entries to keep the database small.
        /// </summary>
        /// <param name="valueToDelete"></param>
        public void DeleteConfigurationSettingsModel(SubProjectSettingsModel valueToDelete)
        {
            using (var context = new DataAccessContext())
            {
                // The filter uses Id alone, so every settings row whose Id equals the
                // sub-project's index is removed, whatever its SystemName. With no match the list
                // is empty and nothing is removed.
                var entriesToRemove = context.ConfigurationSettings.Where(tr => tr.Id == valueToDelete.Index.Value).ToList();
                foreach (var entry in entriesToRemove)
                    context.ConfigurationSettings.Remove(entry);

                // One SaveChanges commits all removals together. This method has no try/catch, so
                // a database error reaches the caller.
                context.SaveChanges();
            }
        }

        #endregion

        #region Save methods

        /// <summary>
        /// Just an observer method.
        /// </summary>
        /// <param name="valueToSave"></param>
        public void SaveConfigurationSettingsModel(ConfigurationSettingsModel valueToSave)
        {
            // The master is saved first, then each sub-project in list order. Every call uses its
            // own context and logs its own exceptions, so a failure in one model does not stop the
            // others from being saved.
            SaveConfigurationSettingsAssets(valueToSave.MasterProjectSettings);
            foreach (var subProjectSetting in valueToSave.SubProjectSettings)
            {
                SaveConfigurationSettingsAssets(subProjectSetting);
            }
        }

        /// <summary>
        /// Save the setting value model to the database.
        /// </summary>
        /// <param name="valueToSave"></param>
        public void SaveConfigurationSettingsAssets(BaseSettingsModel valueToSave)
        {
            // Any exception is logged and swallowed, so the caller gets no signal that nothing was
            // written, or only the new settings row.
            try
            {
                using (var context = new DataAccessContext())
                {
                    // Use the first assets name to discriminate the exisitng settings in the database
                    var dbSetting = context.ConfigurationSettings.SingleOrDefault(dbConfig => dbConfig.SystemName == valueToSave.Identifier.SystemName && dbConfig.Id == valueToSave.Identifier.Id);
                    // SingleOrDefault throws when two rows share the same SystemName and Id; that
                    // ends in the catch below without saving.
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
                        // The new settings row is committed at once, before any asset rows are
                        // added to it, so it is already in the database when the final SaveChanges
                        // inserts its assets.
                        context.SaveChanges();
                    }
                    // When the model-level state reports nothing to save, the asset loop is
                    // skipped, but the final SaveChanges and valueToSave.Save() still run.
                    if (valueToSave.FullAssetsState.NeedToBeSaved())
                    {
                        foreach (var asset in valueToSave.GetManagedAssets())
                        {
                            // Assets that do not need saving keep their stored values in the
                            // database, so only changed values are written.
                            if (asset.NeedToBeSaved())
                            {

                                // Try to find the setting in the database
                                var dbAsset = dbSetting.Assets.SingleOrDefault(dbConfigAsset => dbConfigAsset.AssetName == asset.Name && dbConfigAsset.SettingsSystemName == valueToSave.Identifier.SystemName && dbConfigAsset.SettingsId == valueToSave.Identifier.Id);
                                if (dbAsset != null)
                                {
                                    // The setting model is already known by the database
                                    dbAsset.UpdateDbSettingsAsset(asset);
                                }
                                else
                                {
                                    // The setting model is not known by the database
                                    dbAsset = DbConfigurationSettingsHelper.GetDbConfigurationSettingsAsset(asset, valueToSave.Identifier);
                                    // Added through the navigation collection, so the new asset
                                    // row is inserted with the next SaveChanges.
                                    dbSetting.Assets.Add(dbAsset);
                                }
                            }
                        }
                    }

                    // Save the changes and set the value models.
                    context.SaveChanges();
                    // Runs only after the commit returns. If SaveChanges throws, control jumps to
                    // the catch and Save is not called on the model.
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
            // The target asset is tested in a fixed order: bool, DateTime, double, int, string,
            // object. The first matching type wins, and an asset of none of these types is left
            // unchanged. The database asset is cast with as, so it must be the matching Db
            // subtype, or the setter receives null.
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
        public void LoadConfigurationSettingsModel(ConfigurationSettingsModel modelToUpdate)
        {
            using (var context = new DataAccessContext())
            {

                var masterProjectModel = modelToUpdate.MasterProjectSettings;
                // Master settings are identified by SettingsId 0 together with the master system
                // name, and each stored asset is matched to the model asset of the same name. A
                // stored name with no model match passes null to the helper, and two model assets
                // with that name make SingleOrDefault throw. This method has no try/catch, so such
                // errors reach the caller.
                var dbAssets = context.ConfigurationSettingsAssets.Where(dbAsset => dbAsset.SettingsId == 0 && dbAsset.SettingsSystemName == Constants.MASTERPROJECTSETTINGS).ToList();

                // Load MasterProjectSettings to ViewModel
                foreach (var dbAsset in dbAssets)
                {
                    // get the appropriate asset from the model and set the value
                    DbConfigurationSettingsHelper.UpdateSettingsAsset(masterProjectModel.GetManagedAssets().SingleOrDefault(s => s.Name == dbAsset.AssetName), dbAsset);
                }

                // Load SubProjectSettings to ViewModel
                var dbSubProjectSettingsAssets = context.ConfigurationSettingsAssets.Where(dbAsset => dbAsset.SettingsSystemName == Constants.SUBPROJECTSETTINGSMODEL).ToList();
                // With no stored sub-project assets the method returns before clearing, so the
                // existing SubProjectSettings list is kept as it is and the active check below is
                // skipped.
                if (!dbSubProjectSettingsAssets.Any())
                    return;

                // Sub-projects are rebuilt from id 1 up to the highest stored id. Example: stored
                // ids 1 and 3 give a maximum of 3, so the loop creates models 1, 2 and 3, and
                // model 2 gets no stored values. Assets with id 0 or below are never loaded here.
                var maxSettingsId = dbSubProjectSettingsAssets.Max(s => s.SettingsId);

                // Cleared only after stored data is known to exist, so the list is replaced rather
                // than appended to.
                modelToUpdate.SubProjectSettings.Clear();
                for (var i = 1; i <= maxSettingsId; i++)
                {
                    var subProjectSettings = new SubProjectSettingsModel(i, Constants.SUBPROJECTSETTINGSMODEL);
                    var subProjectDbAssets = dbSubProjectSettingsAssets.Where(dbAsset => dbAsset.SettingsId == i).ToList();

                    foreach (var dbAsset in subProjectDbAssets)
                    {
                        // get the appropriate asset from the model and set the value
                        DbConfigurationSettingsHelper.UpdateSettingsAsset(subProjectSettings.GetManagedAssets().SingleOrDefault(s =>s.Name == dbAsset.AssetName), dbAsset);
                    }

                    // Index is read after the stored assets have been applied, so only models
                    // whose Index is then non-negative are added to the list.
                    if (subProjectSettings.Index.Value >= 0)
                    {
                        // Just because we want only valid sub settings to be handled. During initializing SubprojectSettingsModel instances is possible.
                        modelToUpdate.SubProjectSettings.Add(subProjectSettings);
                    }
                }

                // Just make sure that one subproject model is active
                if (!modelToUpdate.SubProjectSettings.Where(p => p.IsActive.Value).Any() && modelToUpdate.SubProjectSettings.Any())
                    modelToUpdate.SubProjectSettings[0].IsActive.Value = true;
            }
        }
        #endregion
    }
}
