/*
 * Registers the smart light command as thirteen separate assets, one per register, each under its
 * own short tag. The command codes span 0 to 255, the delta fields are signed so they can go below
 * zero, and the disable flags are a 16-bit mask shown in hexadecimal. Each property finds its
 * asset through the nameof string, so renaming a property renames the asset it reads.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.ActionSimple;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// The smart light command split in single registers (basic command with its scene, deltas and
    /// energy-save reload; digital automation; disable with its flags; set; constant and colour
    /// temperature modes), as the gateways write it. The keys are those of ActionSmartLight.
    /// </summary>
    public class SmartLightActionSimple : SmartLightOptionBase
    {
        /// <summary>
        /// Every getter repeats the lookup on each access and yields null if the asset under that
        /// name is not of the cast type.
        /// </summary>
        public AssetInt ActionBasicCmd => GetManagedAsset(nameof(ActionBasicCmd)) as AssetInt;
        public AssetInt ActionBasicScene => GetManagedAsset(nameof(ActionBasicScene)) as AssetInt;
        public AssetInt ActionBasicLevel => GetManagedAsset(nameof(ActionBasicLevel)) as AssetInt;
        public AssetInt ActionBasicLux => GetManagedAsset(nameof(ActionBasicLux)) as AssetInt;
        public AssetInt ActionBasicTc => GetManagedAsset(nameof(ActionBasicTc)) as AssetInt;
        public AssetBool ActionBasicReloadEs => GetManagedAsset(nameof(ActionBasicReloadEs)) as AssetBool;
        public AssetInt ActionDigitalAutomationCmd => GetManagedAsset(nameof(ActionDigitalAutomationCmd)) as AssetInt;
        public AssetInt ActionDisableCmd => GetManagedAsset(nameof(ActionDisableCmd)) as AssetInt;
        public AssetInt ActionDisableFlags => GetManagedAsset(nameof(ActionDisableFlags)) as AssetInt;
        public AssetInt ActionSetCmd => GetManagedAsset(nameof(ActionSetCmd)) as AssetInt;
        public AssetInt ActionSetValue => GetManagedAsset(nameof(ActionSetValue)) as AssetInt;
        public AssetInt ActionConstantMode => GetManagedAsset(nameof(ActionConstantMode)) as AssetInt;
        public AssetInt ActionTcMode => GetManagedAsset(nameof(ActionTcMode)) as AssetInt;

        public SmartLightActionSimple(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Every tag in this constructor is distinct; ad and ada differ only by one letter, as
            // do adl, adx and adt.
            AddTagged("ab", new AssetInt(nameof(ActionBasicCmd), false, false, 0, 255, 0, FormatEnum.NoFormat, "", Keys.ActionBasicCmd));
            // Only the scene field uses 0, 5, 1 where the command codes use 0, 255, 0; SceneEnum
            // numbers its scenes 1 to 5.
            AddTagged("asc", new AssetInt(nameof(ActionBasicScene), false, false, 0, 5, 1, FormatEnum.NoFormat, "", Keys.ActionBasicScene));
            // Level and colour temperature deltas run from -100 to 100, and the lux delta on the
            // next line runs from -65535 to 65535, so all three can be negative.
            AddTagged("adl", new AssetInt(nameof(ActionBasicLevel), false, false, -100, 100, 0, FormatEnum.NoFormat, "", Keys.ActionBasicLevel));
            AddTagged("adx", new AssetInt(nameof(ActionBasicLux), false, false, -65535, 65535, 0, FormatEnum.NoFormat, "", Keys.ActionBasicLux));
            AddTagged("adt", new AssetInt(nameof(ActionBasicTc), false, false, -100, 100, 0, FormatEnum.NoFormat, "", Keys.ActionBasicTc));
            AddTagged("are", new AssetBool(nameof(ActionBasicReloadEs), false, false, false, Keys.ActionBasicReloadEs));
            AddTagged("ada", new AssetInt(nameof(ActionDigitalAutomationCmd), false, false, 0, 255, 0, FormatEnum.NoFormat, "", Keys.ActionDigitalAutomationCmd));
            AddTagged("ad", new AssetInt(nameof(ActionDisableCmd), false, false, 0, 255, 0, FormatEnum.NoFormat, "", Keys.ActionDisableCmd));
            // 0xFFFF holds sixteen bits; the nine DisableFlagsEnum bits together make 0x1FF and
            // fit inside it.
            AddTagged("df", new AssetInt(nameof(ActionDisableFlags), false, false, 0, 0xFFFF, 0, FormatEnum.Hexadecimal, "", Keys.ActionDisableFlags));
            AddTagged("sc", new AssetInt(nameof(ActionSetCmd), false, false, 0, 255, 0, FormatEnum.NoFormat, "", Keys.ActionSetCmd));
            // The set value takes the full unsigned 16-bit range of 0 to 65535, unlike the 0 to
            // 255 command codes around it.
            AddTagged("sv", new AssetInt(nameof(ActionSetValue), false, false, 0, 65535, 0, FormatEnum.NoFormat, "", Keys.ActionSetValue));
            AddTagged("amc", new AssetInt(nameof(ActionConstantMode), false, false, 0, 255, 0, FormatEnum.NoFormat, "", Keys.ActionConstantMode));
            AddTagged("amt", new AssetInt(nameof(ActionTcMode), false, false, 0, 255, 0, FormatEnum.NoFormat, "", Keys.ActionTcMode));
        }
    }
}
