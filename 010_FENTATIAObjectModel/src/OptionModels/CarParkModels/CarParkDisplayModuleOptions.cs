using FENTATIA.Assets;
using FENTATIA.Common;
using static FENTATIA.Localization.OldKeys.Model;

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// Settings for a display module: the available display type and the pre-down limit and
    /// timeout.
    /// </summary>
    public class CarParkDisplayModuleOptions : OptionBase
    {
        //Asset names
        private const string AssetAvailableDisplay = "AvailableDisplay";
        private const string AssetPreDownLimit = "PreDownLimit";
        private const string AssetPreDownTimeout = "PreDownTimeout";

        /// <summary>
        /// isPersistent is passed to each asset but not to the base constructor, unlike the lane
        /// module options.
        /// </summary>
        public CarParkDisplayModuleOptions(int id, string ctx, bool isPersistent = false) : base(id, "Options.CarParkDisplayModule", ctx)
        {
            var availableDisplay = new AssetString(AssetAvailableDisplay, isPersistent);
            var preDownLimit = new AssetInt(AssetPreDownLimit, isPersistent);
            var preDownTimeout = new AssetInt(AssetPreDownTimeout, isPersistent);

            AddManagedAsset(availableDisplay);
            AddManagedAsset(preDownLimit);
            AddManagedAsset(preDownTimeout);

            // Init has to run after registration, because the property getters look up the
            // registered assets.
            Init();
        }

        //Constants
        public const int ModeMinValue = 0x0001;
        /// <summary>
        /// The mode range covers 1 through 65535. Nothing in this class uses it.
        /// </summary>
        public const int ModeMaxValue = 0xFFFF;
        public const int PreDownLimitMinValue = 1;
        public const int PreDownLimitMaxValue = 255;
        public const int PreDownTimeoutMinValue = 1;
        public const int PreDownTimeoutMaxValue = 255;

        //Properties
        public AssetString AvailableDisplay => GetManagedAsset(AssetAvailableDisplay) as AssetString;

        public AssetInt PreDownLimit => GetManagedAsset(AssetPreDownLimit) as AssetInt;

        public AssetInt PreDownTimeout => GetManagedAsset(AssetPreDownTimeout) as AssetInt;

        /// <summary>
        /// Determina se o produto deve aceitar configuração do campo extra param dos displays
        /// OBS.: esse campo é um param utilizado pelo display parkhelp.
        /// Esse parametro nao foi implementado como Asset pois o campo deve aceitar uma string em branco como valor
        /// e os Assets não aceitam esse tipo de objeto como válido.
        /// </summary>
        public bool IsParkhelpAvailable { get; set; }

        /// <summary>
        /// The defaults are "CP2" for the display, 255 for the limit (its maximum), and 60 minutes
        /// for the timeout within 1..255. IsParkhelpAvailable is set back to true here, so Reset
        /// restores it as well.
        /// </summary>
        private void Init()
        {
            AvailableDisplay.SetDefault("CP2", MeasureUnits.None.ToString(), SB2DI48524.AvailableDisplay);
            PreDownLimit.SetDefault(PreDownLimitMinValue, PreDownLimitMaxValue, PreDownLimitMaxValue, MeasureUnits.Number.ToString(), SB2DI48524.PreDownLimit);
            PreDownTimeout.SetDefault(PreDownTimeoutMinValue, PreDownTimeoutMaxValue, 60, MeasureUnits.Minute.ToString(), SB2DI48524.PreDownTimeout);

            IsParkhelpAvailable = true;
        }

        public override void Reset()
        {
            Init();
        }
    }
}
