/*
 * Declares the DCT bus master's five live integer values. The constructor registers each with
 * AddLive, and a property finds each one again by its name constant.
 */
using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Dct.Bus
{
    /// <summary>
    /// Live status of a Modbus (DCT) bus master: error total, poll time, flags and steps.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusDctBus : ModuleStatusBase
    {
        public const string AssetErrTot = "ErrTot";
        public const string AssetPollTime = "PollTime";
        public const string AssetFlags = "Flags";
        public const string AssetP0 = "P0";
        public const string AssetP1 = "P1";

        /// <summary>
        /// Every property casts with 'as' to AssetInt, matching the AssetInt each constructor line
        /// creates; registering a name as another type makes its property return null.
        /// </summary>
        public AssetInt ErrTot => GetManagedAsset(AssetErrTot) as AssetInt;
        public AssetInt PollTime => GetManagedAsset(AssetPollTime) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt P0 => GetManagedAsset(AssetP0) as AssetInt;
        public AssetInt P1 => GetManagedAsset(AssetP1) as AssetInt;

        public StatusDctBus(int id, int ownerId) : base(id, ownerId, "StatusDctBus")
        {
            // All five use the full int range, start at 0 and use FormatEnum.None, so none is
            // scaled or formatted differently from the others here.
            AddLive(new AssetInt(AssetErrTot, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrTot));
            AddLive(new AssetInt(AssetPollTime, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.PollTime));
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
            AddLive(new AssetInt(AssetP0, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P0));
            AddLive(new AssetInt(AssetP1, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P1));
        }
    }
}
