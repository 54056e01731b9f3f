/*
 * Registers and defaults the master project's settings as named assets on the aggregator: text
 * values such as addresses, project name and folder, three controller flags, a tool version, a car
 * park colour map, a language and MaxUid. Construction runs InitAssets through the base
 * constructor, which for each group first adds the assets and then sets their defaults; Reset
 * later reapplies only the defaults. Each asset accessor fetches its asset by its AssetNames key
 * and casts it. The two nested compound assets keep their value as JSON text through Json.NET.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Assets.Commands;
using FENTATIA.Common;
using FENTATIA.Memento;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.ObjectModel.ConfigurationSettings
{
    public class MasterProjectSettingsModel : BaseSettingsModel
    {
        public MasterProjectSettingsModel(int id, string sysName) : base(id, sysName)
        {
        }

            
        /// <summary>
        /// Each group is registered before its defaults are set, because the Reset methods reach
        /// assets through GetManagedAsset and would get null for names not yet added. The base
        /// constructor calls this with isPersistent true.
        /// </summary>
        protected override void InitAssets(bool isPersistent)
        {
            InitAssetsMasterProjectSettings(isPersistent);
            ResetAssetsMasterProjectSettings();
            InitAssetsCarParkColors(isPersistent);
            ResetAssetsCarParkColors();
            InitAssetsOtherSettings(isPersistent);
            ResetAssetsOtherSettings();
        }

        #region --- MasterProjectSettings Manager ---

        /// <summary>
        /// Creates seven string assets, one version asset and three flag assets under their
        /// AssetNames keys and adds them to the aggregator. Their values are left to
        /// ResetAssetsMasterProjectSettings.
        /// </summary>
        private void InitAssetsMasterProjectSettings(bool isPersistent)
        {
            var carparkCategory = new AssetString(AssetNames.AssetCarparkCategory, isPersistent, true);
            var guid = new AssetString(AssetNames.AssetGuid, isPersistent, true);
            var macAddress = new AssetString(AssetNames.AssetMacAddress, isPersistent, true);
            var wanIpAddress = new AssetString(AssetNames.AssetWanIpAddress, isPersistent, true);
            var lanIpAddress = new AssetString(AssetNames.AssetLanIpAddress, isPersistent, true);
            var currentProjectName = new AssetString(AssetNames.AssetCurrentProjectName, isPersistent, true);
            var folder = new AssetString(AssetNames.AssetFolder, isPersistent, true);
            var uwp3Version = new AssetUwp3Version(AssetNames.AssetUwp3Version, isPersistent);
            var isSbp2Web24Controller = new AssetBool(AssetNames.AssetIsSbp2Web24Controller, isPersistent, true);
            var isSbp2Cpy24Controller = new AssetBool(AssetNames.AssetIsSbp2Cpy24Controller, isPersistent, true);
            var isSbp2NoCpyController = new AssetBool(AssetNames.AssetIsSbp2NoCpyController, isPersistent, true);

            AddManagedAsset(carparkCategory);
            AddManagedAsset(guid);
            AddManagedAsset(macAddress);
            AddManagedAsset(wanIpAddress);
            AddManagedAsset(lanIpAddress);
            AddManagedAsset(currentProjectName);
            AddManagedAsset(folder);
            AddManagedAsset(uwp3Version);
            AddManagedAsset(isSbp2Web24Controller);
            AddManagedAsset(isSbp2Cpy24Controller);
            AddManagedAsset(isSbp2NoCpyController);

        }
        private void ResetAssetsMasterProjectSettings()
        {
            // All defaults here except Uwp3Version are read-only and pass MU_NONE; the string
            // assets default to empty text.
            CarParkCategory.SetDefault("", MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            // A fresh random GUID is generated on every call, so Reset() replaces the stored Guid
            // with a new one rather than restoring a fixed value.
            Guid.SetDefault(System.Guid.NewGuid().ToString(), MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            MacAddress.SetDefault("", MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            WanIpAddress.SetDefault("", MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            LanIpAddress.SetDefault("", MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            CurrentProjectName.SetDefault("", MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            Folder.SetDefault("", MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            // AssetUwp3Version.SetDefault has an empty body, so this leaves ToolVersion as it is,
            // which after construction is a new UWP3Version.
            Uwp3Version.SetDefault();
            // Of the three controller flags, only IsSbp2NoCpyController defaults to true; the
            // other two default to false.
            IsSbp2Cpy24Controller.SetDefault(false, MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            IsSbp2Web24Controller.SetDefault(false, MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            IsSbp2NoCpyController.SetDefault(true, MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
        }

        /// <summary>
        /// Each accessor looks its asset up by name on every read and casts with as, giving null if
        /// the name is absent or holds another asset type.
        /// </summary>
        public AssetString CarParkCategory => GetManagedAsset(AssetNames.AssetCarparkCategory) as AssetString;
        public AssetString Guid => GetManagedAsset(AssetNames.AssetGuid) as AssetString;
        public AssetString MacAddress => GetManagedAsset(AssetNames.AssetMacAddress) as AssetString;
        public AssetString WanIpAddress => GetManagedAsset(AssetNames.AssetWanIpAddress) as AssetString;
        public AssetString LanIpAddress => GetManagedAsset(AssetNames.AssetLanIpAddress) as AssetString;
        public AssetString CurrentProjectName => GetManagedAsset(AssetNames.AssetCurrentProjectName) as AssetString;
        public AssetString Folder => GetManagedAsset(AssetNames.AssetFolder) as AssetString;
        public AssetUwp3Version Uwp3Version => GetManagedAsset(AssetNames.AssetUwp3Version) as AssetUwp3Version;
        public AssetBool IsSbp2Web24Controller => GetManagedAsset(AssetNames.AssetIsSbp2Web24Controller) as AssetBool;
        public AssetBool IsSbp2Cpy24Controller => GetManagedAsset(AssetNames.AssetIsSbp2Cpy24Controller) as AssetBool;
        public AssetBool IsSbp2NoCpyController => GetManagedAsset(AssetNames.AssetIsSbp2NoCpyController) as AssetBool;

        #endregion


        #region --- CarParkColors Manager ---

        /// <summary>
        /// JSON payload for one colour entry: three int channels and a label, with no range checks
        /// here.
        /// </summary>
        public class CarParkColorInfo
        {
            public int Red { get; set; }
            public int Green { get; set; }
            public int Blue { get; set; }
            public string CategoryNameLabel { get; set; }
        }

        /// <summary>
        /// Registers a single compound asset that holds the whole colour map.
        /// </summary>
        private void InitAssetsCarParkColors(bool isPersistent)
        {
            var carParkColors = new AssetCarParkColor(AssetNames.AssetCarParkColors, isPersistent);
            AddManagedAsset(carParkColors);
        }

        private void ResetAssetsCarParkColors()
        {
            // Empties the colour dictionary, so after a reset no entries remain until text is
            // loaded.
            CarParkColors.SetDefault();
        }

        public AssetCarParkColor CarParkColors => GetManagedAsset(AssetNames.AssetCarParkColors) as AssetCarParkColor;

        #endregion


        #region --- OtherSettings Manager ---

        /// <summary>
        /// Adds the language string and the MaxUid integer; their defaults come from
        /// ResetAssetsOtherSettings.
        /// </summary>
        private void InitAssetsOtherSettings(bool isPersistent)
        {
            var assetSystemLanguage = new AssetString(AssetNames.AssetSystemLanguage, isPersistent, true);
            var assetMaxUid = new AssetInt(AssetNames.AssetMaxUid, isPersistent, true);

            AddManagedAsset(assetSystemLanguage);
            AddManagedAsset(assetMaxUid);
        }

        private void ResetAssetsOtherSettings()
        {
            // The language defaults to the literal text Default and is read-only.
            SystemLanguage.SetDefault("Default", MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);
            MaxUid.SetDefault(0, int.MaxValue, 0, MeasureUnits.MU_NONE.ToString(), 0, isReadOnly: true);

        }
        public AssetString SystemLanguage => GetManagedAsset(AssetNames.AssetSystemLanguage) as AssetString;
        public AssetInt MaxUid => GetManagedAsset(AssetNames.AssetMaxUid) as AssetInt;

        #endregion


        #region --- FROM INTERFACE ---

        /// <summary>
        /// Reapplies defaults only and does not register assets again, relying on the constructor
        /// having done so. It therefore also issues a new Guid and empties the colour map.
        /// </summary>
        public override void Reset()
        {
            ResetAssetsMasterProjectSettings();
            ResetAssetsCarParkColors();
            ResetAssetsOtherSettings();
        }

        #endregion


        #region --- COMPOUNDED ASSETS ---

        /// <summary>
        /// Keeps car park colours as a dictionary from int key to CarParkColorInfo, exposed as one
        /// asset whose text form is JSON.
        /// </summary>
        public class AssetCarParkColor : AssetObject
        {
            public AssetCarParkColor(string name, bool isPersistent) : base(name, nameof(AssetCarParkColor), isPersistent, true)
            {
                CarParkColorInfos = new Dictionary<int, CarParkColorInfo>();
            }

            /// <summary>
            /// Json.NET writes the int keys as JSON property names, so key 3 becomes "3".
            /// SetFromFormattedText reads them back as ints.
            /// </summary>
            public override string GetAsFormattedText()
            {
                return JsonConvert.SerializeObject(CarParkColorInfos);
            }

            /// <summary>
            /// Merges the decoded map into CarParkColorInfos instead of replacing it.
            /// </summary>
            public override void SetFromFormattedText(string encodedSource)
            {
                // Adds the Saved flag while keeping any other State flags.
                State |= AssetState.Saved;

                var res = JsonConvert.DeserializeObject<Dictionary<int, CarParkColorInfo>>(encodedSource);

                // Keys in the text overwrite or add entries, and keys held only in memory stay.
                // With {1: A, 2: B} held and {"2": C, "3": D} read, the result is {1: A, 2: C, 3:
                // D}.
                foreach (var kvp in res)
                {
                    if (CarParkColorInfos.ContainsKey(kvp.Key))
                    {
                        CarParkColorInfos[kvp.Key] = kvp.Value;
                    }
                    else
                    {
                        CarParkColorInfos.Add(kvp.Key, kvp.Value);
                    }
                }
            }

            protected override void OnSave()
            {
            }

            public override FENTATIA.Memento.Memento CreateMemento()
            {
                return null;
            }

            public override void SetMemento(FENTATIA.Memento.Memento mem)
            {
            }

            #region properties

            /// <summary>
            /// The public setter lets callers swap the whole dictionary; SetDefault and
            /// SetFromFormattedText then act on whichever instance is set.
            /// </summary>
            public Dictionary<int, CarParkColorInfo> CarParkColorInfos { get; set; }

            #endregion

            #region - - - - - - Public Methods - - - - - - -

            internal void SetDefault()
            {
                CarParkColorInfos.Clear();
            }

            #endregion

            #region Virtual method from class AssetObject

            public override void LiveDataClean()
            {
            }


            public override void LiveDataStore()
            {
            }

            public override AssetCommand GetCommand()
            {
                return null;
            }


            #endregion
        }

        #endregion


        #region --- COMPOUNDED ASSETS ---

        /// <summary>
        /// Wraps one UWP3Version object as an asset whose text form is its JSON.
        /// </summary>
        public class AssetUwp3Version : AssetObject
        {
            public AssetUwp3Version(string name, bool isPersistent)
                : base(name, nameof(AssetUwp3Version), isPersistent, true)
            {
                // Starts with a new UWP3Version so GetAsFormattedText has an object to serialize
                // before any text is loaded.
                ToolVersion = new UWP3Version();
            }

            public override string GetAsFormattedText()
            {
                return JsonConvert.SerializeObject(ToolVersion);
            }

            public override void SetFromFormattedText(string encodedSource)
            {
                State |= AssetState.Saved;

                // Unlike the colour asset, this replaces ToolVersion with the deserialized object
                // instead of merging.
                ToolVersion = JsonConvert.DeserializeObject<UWP3Version>(encodedSource);
            }

            protected override void OnSave()
            {
            }

            public override FENTATIA.Memento.Memento CreateMemento()
            {
                return null;
            }

            public override void SetMemento(FENTATIA.Memento.Memento mem)
            {
            }

            #region properties

            public UWP3Version ToolVersion { get; set; }

            #endregion

            #region - - - - - - Public Methods - - - - - - -

            internal void SetDefault()
            {
            }

            #endregion

            #region Virtual method from class AssetObject

            public override void LiveDataClean()
            {
            }


            public override void LiveDataStore()
            {
            }

            public override AssetCommand GetCommand()
            {
                return null;
            }


            #endregion
        }

        #endregion


        #region --- ASSETS NAME ---
        /// <summary>
        /// These are the keys that AddManagedAsset registers and GetManagedAsset reads. An asset's
        /// Init method and its accessor use the same constant, so editing a value changes the key
        /// for both. Only the string value is used, and it need not match the constant's name in
        /// case, as the Web24 entry shows.
        /// </summary>
        public static class AssetNames
        {
            public const string AssetCarparkCategory = "CarparkCategory";
            public const string AssetGuid = "Guid";
            public const string AssetMacAddress = "MacAddress";
            public const string AssetWanIpAddress = "WanIpAddress";
            public const string AssetLanIpAddress = "LanIpAddress";
            public const string AssetFolder = "Folder";
            public const string AssetCurrentProjectName = "CurrentProjectName";
            public const string AssetUwp3Version = "Uwp3Version";
            public const string AssetIsSbp2Web24Controller = "IsSbp2web24Controller";
            public const string AssetIsSbp2Cpy24Controller = "IsSbp2Cpy24Controller";
            public const string AssetIsSbp2NoCpyController = "IsSbp2NoCpyController";
            public const string AssetCarParkColors = "CarParkColors";
            public const string AssetSystemLanguage = "SystemLanguage";
            public const string AssetMaxUid = "MaxUid";
        }

        #endregion
    }
}
