/*
 * Keeps the naming data of one element as ten assets and round-trips them through
 * NamePropertyJson. The constructor registers the strings, the default flag, the parent ids and
 * the two label lists. SetDefaultName writes the tool-given name into both name assets at once.
 * Saving copies the scalar values and takes each label list as a new list of its current items.
 * Loading assigns the scalars back and rebuilds each label list by serializing the stored list to
 * JSON text and passing that text to SetFromFormattedText.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty.SpecificAsset;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.NameProperty
{
    /// <summary>
    /// Name option of an element (location, module, group, function or signal): its name, default
    /// name and note, the ids of its parents, its part number and the labels of its states and bits.
    /// </summary>
    public class NameProperty : SignalOptionBase
    {
        /// <summary>
        /// This system name has no case in GlobalSignalPropertyHelper, so that helper never builds
        /// this option.
        /// </summary>
        public const string SysName = "NameProperty";

        #region PrimaryAsset Constants
        public const string AssetName = "Name";
        public const string AssetDefName = "DefName";
        public const string AssetNote = "Note";
        public const string AssetIsDefault = "IsDefault";
        public const string AssetPartNumber = "PartNumber";
        public const string AssetParentLocId = "ParentLocId";
        public const string AssetParentModId = "ParentModId";
        public const string AssetProviderId = "ProviderId";
        public const string AssetStateLabel = "StateLabel";
        public const string AssetBitLabel = "BitLabel";
        #endregion

        #region PrimaryAsset Properties
        public AssetString Name => GetManagedAsset(AssetName) as AssetString;
        public AssetString DefName => GetManagedAsset(AssetDefName) as AssetString;
        public AssetString Note => GetManagedAsset(AssetNote) as AssetString;
        /// <summary>
        /// True while the name is the one the tool gave; cleared when the user renames the element.
        /// </summary>
        public AssetBool IsDefault => GetManagedAsset(AssetIsDefault) as AssetBool;
        public AssetString PartNumber => GetManagedAsset(AssetPartNumber) as AssetString;
        public AssetInt ParentLocId => GetManagedAsset(AssetParentLocId) as AssetInt;
        public AssetInt ParentModId => GetManagedAsset(AssetParentModId) as AssetInt;
        public AssetInt ProviderId => GetManagedAsset(AssetProviderId) as AssetInt;
        /// <summary>
        /// Both label assets expose States, and their items are what the JSON keeps under st and
        /// bt.
        /// </summary>
        public AssetStateLabel StateLabel => GetManagedAsset(AssetStateLabel) as AssetStateLabel;
        public AssetBitLabel BitLabel => GetManagedAsset(AssetBitLabel) as AssetBitLabel;
        #endregion

        public NameProperty(int id, int ownerId) : base(id, ownerId, SysName, "")
        {
            AddManagedAsset(new AssetString(AssetName, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetDefName, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetNote, true, true, string.Empty));
            // IsDefault starts true, so a freshly built option counts as default even before
            // SetDefaultName runs.
            AddManagedAsset(new AssetBool(AssetIsDefault, true, true, true));
            AddManagedAsset(new AssetString(AssetPartNumber, true, false, string.Empty));
            AddManagedAsset(new AssetInt(AssetParentLocId, true, false, 0, 0, 0, FormatEnum.KeepRange));
            AddManagedAsset(new AssetInt(AssetParentModId, true, false, 0, 0, 0, FormatEnum.KeepRange));
            AddManagedAsset(new AssetInt(AssetProviderId, true, false, 0, 0, 0, FormatEnum.KeepRange));
            AddManagedAsset(new AssetStateLabel(AssetStateLabel, true));
            AddManagedAsset(new AssetBitLabel(AssetBitLabel, true));
        }

        /// <summary>
        /// Gives the element its default name: name and default name alike, marked as default.
        /// </summary>
        public void SetDefaultName(string defName)
        {
            // Calling this again overwrites any name the user gave. For example, after a rename to
            // Kitchen, SetDefaultName("Light 1") leaves Name and DefName as Light 1 and IsDefault
            // true.
            DefName.Value = defName;
            Name.Value = defName;
            IsDefault.Value = true;
        }

        protected override void Init()
        {
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // ToList copies the current label items into new lists at this moment, so adding or
            // removing labels afterwards does not change these lists.
            return new NamePropertyJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Name = Name.Value,
                DefName = DefName.Value,
                Note = Note.Value,
                IsDefault = IsDefault.Value,
                PartNumber = PartNumber.Value,
                ParentLocId = ParentLocId.Value,
                ParentModId = ParentModId.Value,
                ProviderId = ProviderId.Value,
                States = StateLabel.States.ToList(),
                Bits = BitLabel.States.ToList()
            };
        }

        /// <summary>
        /// Applies a content written by OnGetSerializedParameter (a snapshot); the ids of the option stay.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var js = JsonConvert.DeserializeObject<NamePropertyJson>(info.SerializedContent);
            // Content that deserializes to null, such as the literal null, leaves every asset
            // unchanged.
            if (js == null)
                return;

            // Values are assigned straight from the JSON. A key absent from the content gives null
            // for the strings and 0 or false for the rest.
            Name.Value = js.Name;
            DefName.Value = js.DefName;
            Note.Value = js.Note;
            IsDefault.Value = js.IsDefault;
            PartNumber.Value = js.PartNumber;
            ParentLocId.Value = js.ParentLocId;
            ParentModId.Value = js.ParentModId;
            ProviderId.Value = js.ProviderId;
            // A missing st or bt key becomes an empty list, so that label asset is set from the
            // text [] instead of keeping its old items.
            StateLabel.SetFromFormattedText(JsonConvert.SerializeObject(js.States ?? new List<MultistateItem>()));
            BitLabel.SetFromFormattedText(JsonConvert.SerializeObject(js.Bits ?? new List<BitItem>()));
        }
    }
}
