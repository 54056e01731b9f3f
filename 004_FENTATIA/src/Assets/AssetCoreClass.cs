/*
 * Base for assets that hold a reference-type value alongside a default and a live reading. Writing
 * Value does nothing on a read-only asset; otherwise it sets or clears IsNotSaved by comparing
 * with the copy taken by OnSave. UpdateLiveData stores a reading that CurrentValue shows in place
 * of Value while it is non-null. LiveDataStore copies that reading into Value through the same
 * unsaved check, and LiveDataClean drops it.
 */
using System;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.Assets
{
    public abstract class AssetCoreClass<T> : Asset where T : class
    {
        private T _restoredValue;

        protected abstract bool IsNull(T toCheck);
        protected AssetCoreClass(string name, bool isPersistent, bool isCopyable) : base(name, isPersistent, isCopyable: isCopyable)
        {
            _restoredValue = default;
        }

        public T Default { get; set; }

        private T _Value;
        public T Value
        {
            get { return _Value; }
            set
            {
                if (!State.HasFlag(AssetState.IsReadOnly))
                {
                    _Value = value;

                    // A null on either side counts as different, so the asset stays unsaved until
                    // a non-null value matches a non-null saved copy.
                    if (_Value != null && _restoredValue != null && _Value.Equals(_restoredValue))
                    {
                        State &= ~AssetState.IsNotSaved;
                    }
                    else
                    {
                        State |= AssetState.IsNotSaved;
                    }
                }
            }
        }

        /// <summary>
        /// Default changes even on a read-only asset, while Value changes only when the asset is
        /// writable.
        /// </summary>
        public void SetDefault(T min, T max, T val, string mUnitSysName, int ordinal = 0, bool isEnable = true)
        {
            OnSetDefault(mUnitSysName, ordinal, isEnable);
            Default = val;
            Value = val;
        }

        /// <summary>
        /// This overload ignores localizationKey.
        /// </summary>
        public void SetDefault(T min, T max, T val, string mUnitSysName, ILocalizationKey localizationKey, int ordinal = 0, bool isEnable = true)
        {
            OnSetDefault(mUnitSysName, ordinal, isEnable);
            Default = val;
            Value = val;
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            // A source of another asset type, or with another T, is ignored without error.
            if (!(source is AssetCoreClass<T> assetSource))
            {
                return;
            }

            Value = assetSource.Value;
        }

        protected override void OnSave()
        {
            _restoredValue = Value;
        }

        public T LiveValue { get; set; }
        public DateTime? LiveTimeStamp { get; set; }

        public void UpdateLiveData(T liveValue, DateTime? timestamp = null)
        {
            LiveValue = liveValue;
            // With no timestamp given, the local clock time of the call is stored.
            LiveTimeStamp = timestamp == null ? DateTime.Now : timestamp;
        }


        public override void LiveDataClean()
        {
            LiveValue = default;
            LiveTimeStamp = default;
        }

        public override void LiveDataStore()
        {
            if (LiveValue != null)
            {
                Value = LiveValue;
            }
        }

        public T CurrentValue => LiveValue ?? Value;
    }
}
