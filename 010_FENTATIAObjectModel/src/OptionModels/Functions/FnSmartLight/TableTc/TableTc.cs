using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.TableTc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.TableTc
{
    /// <summary>
    /// Daily colour temperature table of the smart light and the time a manual colour temperature holds before the table takes over again.
    /// </summary>
    public class TableTc : SmartLightOptionBase
    {
        public AssetInt TimerDisable => GetManagedAsset(nameof(TimerDisable)) as AssetInt;
        public AssetTcTable Table => GetManagedAsset(nameof(Table)) as AssetTcTable;

        public TableTc(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("td", new AssetInt(nameof(TimerDisable), true, true, 0, 86399, 3600, FormatEnum.Engineering, "EngTimeSec", Keys.TimerDisable));
            AddTagged("tab", new AssetTcTable(nameof(Table), true, true, Keys.Table));
        }
    }
}
