/*
 * Groups assets under one identifier and applies saving, unsaved-flag reset, live-data clean and
 * store, and release to all of them in list order. Subclasses add assets with AddManagedAsset and
 * define Reset. Equality and hashing go by the identifier object, so two aggregators are equal
 * when they share the same identifier instance, whatever assets they hold. FullAssetsState ORs the
 * states of all assets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.Assets
{
    public abstract class AssetsAggregator : IEquatable<AssetsAggregator>, IAssetsAggregator
    {
        #region Properties

        public IAssetsAggregatorIdentifier Identifier { get; private set; }
        public ILocalizationKey LocalizationKey { get; protected set; }

        #endregion

        #region Private declarations

        /// <summary>
        /// Kept in the order the assets were added; an asset added twice is visited twice by the
        /// loops below.
        /// </summary>
        protected IList<Asset> ManagedAssets { get; private set; }

        protected void AddManagedAsset(Asset asset)
        {
            ManagedAssets.Add(asset);
        }

        public abstract void Reset();

        #endregion

        #region Constructors

        protected AssetsAggregator(IAssetsAggregatorIdentifier identifier)
        {
            Identifier = identifier;
            ManagedAssets = new List<Asset>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Uzima asset iz grupe po potpunom nazivu
        /// </summary>
        public Asset GetManagedAsset(string assetName)
        {
            // Exact, case-sensitive name match. The first of several assets with the same name
            // wins, and null is returned when none matches.
            return ManagedAssets.FirstOrDefault(a => a.Name == assetName);
        }

        public IList<Asset> GetManagedAssets()
        {
            // Returns a new list, so callers may change it without touching the managed set; the
            // assets in it are the same objects.
            return ManagedAssets.ToList();
        }

        public void Save()
        {
            // Each asset clears IsNotSaved and records its saved value. Object assets still report
            // unsaved afterwards because of their State getter.
            foreach (var asset in ManagedAssets)
                asset.Save();
        }

        /// <summary>
        /// Marks every asset saved without recording a saved value.
        /// </summary>
        public void ResetIsNotSave()
        {
            foreach (var asset in ManagedAssets)
                asset.ResetIsNotSave();
        }

        IAsset IAssetsAggregator.GetManagedAsset(string assetName) => GetManagedAsset(assetName);

        IList<IAsset> IAssetsAggregator.GetManagedAssets() => ManagedAssets.ToList<IAsset>();
        #endregion

        #region Equality override operations

        public static bool operator ==(AssetsAggregator a, AssetsAggregator b)
        {
            if (ReferenceEquals(a, b))
                return true;

            if (((object)a == null) || ((object)b == null))
                return false;

            // Two distinct aggregators are equal only when they hold the very same identifier
            // object; an equal but separate identifier does not count.
            return ReferenceEquals(a.Identifier, b.Identifier);
        }

        public static bool operator !=(AssetsAggregator obj1, AssetsAggregator obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            var strob = obj as AssetsAggregator;
            if ((object)strob == null)
                return false;

            return ReferenceEquals(Identifier, strob.Identifier);
        }

        public override int GetHashCode()
        {
            // Built from the identifier's own hash, so aggregators that share one identifier, and
            // so compare equal, hash alike.
            return (Identifier.GetHashCode() << 1);
        }
        #endregion

        #region FullAssetsState property

        public Asset.AssetState FullAssetsState
        {
            get
            {
                // Starts at None, so an empty aggregator reports None. Example: assets with states
                // 19 and 24 give 27, so a bit set in any one asset shows in the result.
                Asset.AssetState fasstate = Asset.AssetState.None;

                foreach (var asset in ManagedAssets)
                    fasstate |= asset.State;

                return fasstate;
            }
        }

        #endregion

        #region Release method

        /// <summary>
        /// Oslopada grupu na da bi ju garbage collector odnio
        /// </summary>
        public void Release() { ManagedAssets.Clear(); }
        #endregion

        #region IEquatable<AssetsAggregator> implementation

        public bool Equals(AssetsAggregator other)
        {
            // Compares the identifiers as references, the same test the operators use.
            return Identifier == other.Identifier;
        }
        #endregion

        #region Live data methods

        public void LiveDataClean()
        {
            foreach (var ia in ManagedAssets)
                ia.LiveDataClean();
        }

        public void LiveDataStore()
        {
            foreach (var ia in ManagedAssets)
                ia.LiveDataStore();
        }

        #endregion

        #region Copy value from source

        /// <summary>
        /// True when at least one asset is copyable, and false for an empty aggregator.
        /// </summary>
        public bool IsCopyable { get { return ManagedAssets.Any(e => e.IsCopyable); } }

        #endregion
    }
}
