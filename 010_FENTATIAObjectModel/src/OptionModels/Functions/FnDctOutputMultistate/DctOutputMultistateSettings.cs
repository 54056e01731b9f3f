/*
 * Holds the configurable settings of the multistate output function as three named assets: a
 * hex-formatted Flags integer, a label table and a hex-formatted DefaultForce integer. The
 * constructor registers the assets and then fills the labels with defaults, and the properties
 * fetch each asset back by name. Serialization writes the three current values into a
 * DctOutputMultistateSettingsJSon, while applying serialized data does nothing in this class.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using FENTATIA.Localization.Keys;
using static FENTATIA.Localization.Keys.Function;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate
{
    public class DctOutputMultistateSettings : FunctionOptionBase
    {
        #region Constants

        /// <summary>
        /// The properties look assets up by these strings, so a rename must change both the
        /// constructor and the matching property.
        /// </summary>
        private const string AssetFlags = "Flags";
        private const string AssetLabels = "Labels";
        private const string AssetDefaultForce = "DefaultForce";

        #endregion

        #region Public properties

        /// <summary>
        /// Opztional Flags in order to config FX working mode
        /// </summary>
        public AssetInt Flags { get { return GetManagedAsset(AssetFlags) as AssetInt; } }
        /// <summary>
        /// Each access looks the asset up by name and casts with 'as', which gives null if the
        /// asset is missing or of another type.
        /// </summary>
        public AssetLabels Labels { get { return GetManagedAsset(AssetLabels) as AssetLabels; } }
        public AssetInt DefaultForce { get { return GetManagedAsset(AssetDefaultForce) as AssetInt; } }

        #endregion

        #region Constructor/destructor

        /// <summary>
        /// These assets pass true, true after the name, unlike the status assets, which pass false,
        /// false; for AssetLabels the two flags are isPersistent and isCopyable. Both integers use
        /// range 0 to 0 with default 0.
        /// </summary>
        public DctOutputMultistateSettings(int id, int ownerId, string systemName, ILocalizationKey locKey) : base(id,
                ownerId, systemName, locKey)
        {
            AssetInt afa = new AssetInt(
                           AssetFlags,
                           true,
                           true,
                           0, 0, 0,
                           FormatEnum.Hexadecimal,
                           "",
                           Localization.Keys.Function.Generic.Parameters.Flags);
            AssetLabels albls = new AssetLabels(
                           AssetLabels,
                           true,
                           true);
            AssetInt adf = new AssetInt(
                               AssetDefaultForce,
                               true,
                               true,
                               0, 0, 0,
                               FormatEnum.Hexadecimal,
                               "",
                               FENTATIA.Localization.Keys.Function.DctOutputMultistate.Parameters.DefaultForce);

            AddManagedAsset(afa);
            AddManagedAsset(albls);
            AddManagedAsset(adf);

            // Must come after AddManagedAsset, because Labels finds the asset through the managed
            // set. It sets the localization key and replaces the items with 0 = "OFF" and 1 =
            // "ON".
            Labels.SetDefault(FENTATIA.Localization.Keys.Function.DctOutputMultistate.Parameters.Labels);
        }
        #endregion

        #region Methods

        protected override void OnInit()
        {
        }
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }

        /// <summary>
        /// Labels.Items is passed as is, so the JSON object refers to the asset's own dictionary.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new DctOutputMultistateSettingsJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Flags = Flags.Value,
                Labels = Labels.Items,
                DefaultForce = DefaultForce.Value
            };
        }

        #endregion

    }
}
