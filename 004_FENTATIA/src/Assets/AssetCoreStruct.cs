/*
 * Base for assets that hold a value-type value with Min, Max, a default and a live reading. A
 * write to Value is dropped on a read-only asset; otherwise it sets or clears IsNotSaved by
 * comparing with the copy taken by OnSave, and that copy starts as default(T). The live reading is
 * kept as a nullable so that "no reading" stays distinct from zero. CurrentValue prefers the
 * reading, LiveDataStore copies it into Value and LiveDataClean clears it.
 */
using System;
using FENTATIA.Localization.Interfaces;
using FENTATIA.EngUnit;
using FENTATIA.Localization;

namespace FENTATIA.Assets
{
    public abstract class AssetCoreStruct<T> : Asset where T : struct
    {
        private T _restoredValue;

        protected AssetCoreStruct(string name, bool isPersistent, bool isCopyable) : base(name, isPersistent, isCopyable: isCopyable)
        {
        }

        public T Default { get; set; }
        public T Min { get; set; }
        public T Max { get; set; }

        private T _Value;
        public T Value
        {
            get { return _Value; }
            set
            {
                if (!State.HasFlag(AssetState.IsReadOnly))
                {
                    _Value = value;

                    // Before any save, _restoredValue is default(T), so for an int asset writing 0
                    // clears IsNotSaved and writing 5 sets it.
                    if (_Value.Equals(_restoredValue))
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

        public void SetDefault(T min, T max, T val, string mUnitSysName, int ordinal = 0, bool isEnable = true)
        {
            OnSetDefault(mUnitSysName, ordinal, isEnable);
            Min = min;
            Max = max;
            Value = val;
            Default = val;
        }

        public void SetDefault(T min, T max, T val, string mUnitSysName, ILocalizationKey localizationKey, int ordinal = 0,
            bool isEnable = true)
        {
            OnSetDefault(mUnitSysName, ordinal, isEnable);
            Min = min;
            Max = max;
            Value = val;
            Default = val;

            // A null key leaves the existing LocalizationKey as it is.
            if(localizationKey != null)
            {
                LocalizationKey = localizationKey;
            }
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            // A source of another asset type, or with another T, is ignored without error.
            if (!(source is AssetCoreStruct<T> assetSource))
            {
                return;
            }

            Value = assetSource.Value;
        }

        protected override void OnSave()
        {
            _restoredValue = Value;
        }

        public T? LiveValue { get; set; }
        public DateTime? LiveTimeStamp { get; set; }

        public void UpdateLiveData(T liveValue, DateTime? timestamp = null)
        {
            LiveValue = liveValue;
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
                Value = LiveValue.Value;
            }
        }

        /// <summary>
        /// A live reading of 0 still takes precedence over Value, because only null falls back.
        /// </summary>
        public T CurrentValue => LiveValue ?? Value;
    }
}
