/*
 * Describes the options of a car park indicator module: two color categories and two lock flags,
 * each stored as a named asset. The constructor creates the four assets, registers them by name
 * and then calls Init to set their ranges, defaults and description keys. Properties find the
 * assets by the same names. Reset reruns Init.
 */
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Localization.OldKeys;
using MeasureUnits = FENTATIA.Common.MeasureUnits;

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// Derives directly from OptionBase, so no car-park base options come with this class.
    /// </summary>
    public class CarParkIndicatorModuleOptions : OptionBase
    {
        #region Properties

        #region Constants

        /// <summary>
        /// Bounds both color categories; the inclusive range 0 to 9 holds ten values.
        /// </summary>
        public const int ColorMinValue = 0;
        public const int ColorMaxValue = 9;

        #endregion

        #region Asset Names

        private const string AssetFullOccupiedColorCategory = "FullOccupiedColorCategory";
        private const string AssetNotFullOccupiedColorCategory = "NotFullOccupiedColorCategory";
        private const string AssetLockedNotFullOccupied = "LockedNotFullOccupied";
        private const string AssetLockedFullOccupied = "LockedFullOccupied";

        #endregion

        #region Assets

        /// <summary>
        /// Each getter looks up the asset by name on every access; the as cast gives null if the
        /// asset under that name has another type.
        /// </summary>
        public AssetInt FullOccupiedColorCategory => GetManagedAsset(AssetFullOccupiedColorCategory) as AssetInt;
        public AssetInt NotFullOccupiedColorCategory => GetManagedAsset(AssetNotFullOccupiedColorCategory) as AssetInt;
        public AssetBool LockedNotFullOccupied => GetManagedAsset(AssetLockedNotFullOccupied) as AssetBool;
        public AssetBool LockedFullOccupied => GetManagedAsset(AssetLockedFullOccupied) as AssetBool;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor gets the id, the type key and ctx; isPersistent is passed only to
        /// the four assets.
        /// </summary>
        public CarParkIndicatorModuleOptions(int id, string ctx, bool isPersistent) : base(id, "Options.CarParkIndicatorModule", ctx)
        {
            var fullOccupiedColorCategory = new AssetInt(AssetFullOccupiedColorCategory, isPersistent, true);
            var notFullOccupiedColorCategory = new AssetInt(AssetNotFullOccupiedColorCategory, isPersistent, true);
            var lockedNotFullOccupied = new AssetBool(AssetLockedNotFullOccupied, isPersistent, true);
            var lockedFullOccupied = new AssetBool(AssetLockedFullOccupied, isPersistent, true);

            AddManagedAsset(fullOccupiedColorCategory);
            AddManagedAsset(notFullOccupiedColorCategory);
            AddManagedAsset(lockedNotFullOccupied);
            AddManagedAsset(lockedFullOccupied);

            // Init depends on the registration above, because it reaches each asset through its
            // property.
            Init();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Init is private and calls no base version, so it sets only these four assets.
        /// </summary>
        private void Init()
        {
            // The full-occupied color defaults to 0 and the not-full color defaults to 9.
            FullOccupiedColorCategory.SetDefault(ColorMinValue, ColorMaxValue, 0, units: MeasureUnits.SquareMeters.ToString(), descriptionKey: Model.Sbpiled.FullOccupiedColorCategory);
            NotFullOccupiedColorCategory.SetDefault(ColorMinValue, ColorMaxValue, 9, units: MeasureUnits.SquareMeters.ToString(), descriptionKey: Model.Sbpiled.NotFullOccupiedColorCategory);
            LockedNotFullOccupied.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.Sbpiled.LockedVacant);
            LockedFullOccupied.SetDefault(false, units: MeasureUnits.None.ToString(), descriptionKey: Model.Sbpiled.LockedOccupied);
        }

        /// <summary>
        /// Restores the four defaults by rerunning Init.
        /// </summary>
        public override void Reset()
        {
            Init();
        }

        #endregion
    }
}
