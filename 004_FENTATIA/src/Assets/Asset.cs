/*
 * Base class for typed settings values. Each asset carries a name, an ordinal, a measure unit, a
 * display format, a localization key and a word of state flags, while the subclasses hold the
 * value itself. Subclasses report saving through OnSave and copying through OnCopyValueFrom,
 * handle live readings through LiveDataClean and LiveDataStore, and supply memento and command
 * objects. The state flags are the shared bookkeeping: constructors start an asset enabled and
 * unsaved, and Save clears the unsaved bit before the subclass records its saved value. The
 * OnSetDefault helpers run after a subclass's SetDefault has written the value, and mark the asset
 * as having and holding its default.
 */
using System;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Memento;
using FENTATIA.Measurement;
using FENTATIA.Assets.Commands;

namespace FENTATIA.Assets
{
    public abstract class Asset : IOriginator, IAsset
    {
        #region Public declarations

        /// <summary>
        /// Bit flags, combined with | and cleared with &amp; ~. The names after IsReadOnly add no
        /// bits: each equals IsNotSaved, IsDefault or IsPersistent, so setting, clearing or testing
        /// one of them acts on that same bit. For example, HasFlag(Saved) is true exactly when
        /// IsNotSaved is set.
        /// </summary>
        [Flags]
        public enum AssetState
        {
            None = 0,
            IsPersistent = 1,
            IsNotSaved = 2,
            HasDefault = 4,
            IsDefault = 8,
            IsEnabled = 16,
            IsReadOnly = 32,

            // Other names the object assets give IsNotSaved when their content is set from text.
            HasBeenRequested = IsNotSaved, IsModified = IsNotSaved, Restored = IsNotSaved, DataSet = IsNotSaved,
            ForcedStateDetected = IsNotSaved, SetFromFormattedText = IsNotSaved, ContentModified = IsNotSaved,
            ObjectSetting = IsNotSaved, InitInProgress = IsNotSaved, AtDriver = IsNotSaved, Saved = IsNotSaved,
            // The names the function wizards give an option added and not yet stored, and a default value.
            Added = IsNotSaved, New = IsNotSaved, Missing = IsNotSaved, IsTemporary = IsNotSaved, Default = IsDefault,
            // The name the settings records give the assets they store.
            InUse = IsPersistent,
        }

        #endregion

        #region Private and protected declarations

        /// <summary>
        /// Kept as a name and resolved through MeasureUnitRepository on each MeasureUnit read. The
        /// constructors store the given name unchecked, while SetMeasureUnit replaces an empty or
        /// unknown name with "Eu.None".
        /// </summary>
        internal string _measureUnitSystemName;

        protected abstract void OnSave();
        protected abstract void OnCopyValueFrom(Asset source);
        public abstract void LiveDataClean();
        public abstract void LiveDataStore();

        protected abstract class AssetMemento : Memento.Memento
        {
            public AssetState State { get; set; }
            protected AssetMemento() { }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// State is built from IsEnabled, then IsPersistent when asked, then IsNotSaved. A new
        /// persistent asset holds 16 + 1 + 2 = 19 and a non-persistent one holds 18. It stays
        /// unsaved until Save or ResetIsNotSave.
        /// </summary>
        protected Asset(string name, bool isPersistent, string measureUnitSysName = "Eu.None", bool isCopyable = true)
        {
            Name = name;
            Ordinal = 0;
            State = AssetState.IsEnabled;

            if (isPersistent)
                State |= AssetState.IsPersistent;
            else
                State &= ~AssetState.IsPersistent;

            State |= AssetState.IsNotSaved;
            _measureUnitSystemName = measureUnitSysName;
            IsCopyable = isCopyable;
        }

        /// <summary>
        /// Same starting state as the other constructor, with the localization key set as well; the
        /// other constructor leaves LocalizationKey null.
        /// </summary>
        protected Asset(string name, bool isPersistent, ILocalizationKey localizationKey, string measureUnitSysName = "Eu.None", bool isCopyable = true)
        {
            Name = name;
            LocalizationKey = localizationKey;
            Ordinal = 0;
            State = AssetState.IsEnabled;

            if (isPersistent)
                State |= AssetState.IsPersistent;
            else
                State &= ~AssetState.IsPersistent;

            State |= AssetState.IsNotSaved;
            _measureUnitSystemName = measureUnitSysName;
            IsCopyable = isCopyable;
        }
        #endregion

        #region Asset implementation

        public string Name { get; private set; }
        public int Ordinal { get; set; }

        public void SetMeasureUnit(string sysName)
        { 
            // Null or empty falls back to "Eu.None", as does a name the repository does not know.
            // After this call the field holds either a known name or "Eu.None".
            if (string.IsNullOrEmpty(sysName))
            {
                _measureUnitSystemName = "Eu.None";
                return;
            }

            if (MeasureUnitRepository.Instance.GetIsKnownUnit(sysName))
                _measureUnitSystemName = sysName;
            else
                _measureUnitSystemName = "Eu.None";
        }

        public IMeasureUnit MeasureUnit
        {
            get
            {
                // Looked up on every read rather than cached, so it always reflects the name
                // stored last.
                return MeasureUnitRepository.Instance.GetMeasureUnit(_measureUnitSystemName);
            }
        }  

        public virtual AssetState State { get; protected set; }

        public ILocalizationKey LocalizationKey { get; protected set; }

        /// <summary>
        /// How the value is shown (decimals, time, text...).
        /// </summary>
        public FormatEnum Format { get; set; }

        /// <summary>
        /// Key of the engineering unit in <see cref="EngUnit.EngUnit"/>, such as "EngTimeSec".
        /// </summary>
        public string UnitLabel { get; set; }

        #endregion

        #region Read Only Methods

        /// <summary>
        /// Joins the localized label and the unit symbol with no separator. With no localization
        /// key the label part is empty, so only the symbol is returned.
        /// </summary>
        public string GetLabelWithUnit()
        {
            string localizedString = LocalizationKey?.Localize() ?? string.Empty;
            string engUnitSymbol = FENTATIA.EngUnit.EngUnit.Instance.GetSymbol(UnitLabel, true);

            return localizedString + engUnitSymbol;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// IsNotSaved is cleared first, then OnSave lets the subclass record the current value as
        /// saved. The subclass's value setter compares later writes against that saved value, so
        /// IsNotSaved clears again when the value returns to it.
        /// </summary>
        public void Save()
        {
            State &= ~AssetState.IsNotSaved;
            OnSave();
        }

        /// <summary>
        /// The value as the status panels show it (see AssetHelper.GetFormattedValue).
        /// </summary>
        public string GetFormattedValue() => AssetHelper.GetFormattedValue(this);

        /// <summary>
        /// Does nothing when this asset was built as not copyable. Checking that the source is of a
        /// matching kind is left to OnCopyValueFrom.
        /// </summary>
        public void CopyValueFrom(Asset source)
        {
            if (!IsCopyable)
                return;

            OnCopyValueFrom(source);
        }

        /// <summary>
        /// Runs after the subclass has written its default into Value. It sets the ordinal, the
        /// unit and the enabled bit, then sets both HasDefault and IsDefault regardless of what the
        /// value setter decided.
        /// </summary>
        protected void OnSetDefault(string mUnitSysName, int ordinal = 0, bool isEnable = true)
        {
            Ordinal = ordinal;
            SetMeasureUnit(mUnitSysName);
            if (isEnable)
                State |= AssetState.IsEnabled;
            else
                State &= ~AssetState.IsEnabled;

            State |= AssetState.HasDefault | AssetState.IsDefault;
        }

        /// <summary>
        /// Same steps as the other overload, but it also replaces the localization key.
        /// </summary>
        protected void OnSetDefault(string mUnitSysName, ILocalizationKey localizationKey, int ordinal = 0, bool isEnable = true)
        {
            Ordinal = ordinal;
            LocalizationKey = localizationKey;
            SetMeasureUnit(mUnitSysName);
            if (isEnable)
                State |= AssetState.IsEnabled;
            else
                State &= ~AssetState.IsEnabled;

            State |= AssetState.HasDefault | AssetState.IsDefault;
        }

        #endregion
        #region State handling

        /// <summary>
        /// While IsReadOnly is set, the typed Value setters ignore assignments. UpdateData with
        /// isLiveUpdate false still writes, because it calls OnSetValue directly.
        /// </summary>
        public void SetReadOnly(bool ro = true)
        {
            if (ro)
                State |= AssetState.IsReadOnly;
            else
                State &= ~AssetState.IsReadOnly;
        }

        /// <summary>
        /// Clears IsNotSaved without calling OnSave, so the subclass keeps its older saved value.
        /// Later writes are still compared against that older value.
        /// </summary>
        internal void ResetIsNotSave()
        {
            State &= ~AssetState.IsNotSaved;
        }

        public void SetIsEnabled(bool enb = true)
        {
            if (enb)
                State |= AssetState.IsEnabled;
            else
                State &= ~AssetState.IsEnabled;
        }

        #endregion

        #region Memento implementation
        /// <summary>
        /// The typed value assets return a private memento that holds the state and the value.
        /// Object assets return null and ignore SetMemento.
        /// </summary>
        public abstract Memento.Memento CreateMemento();
        public abstract void SetMemento(Memento.Memento mem);
        #endregion

        #region AssetCommand handling
        public abstract AssetCommand GetCommand();

        /// <summary>
        /// Set only by the constructors. CopyValueFrom checks it on the target, and an aggregator
        /// reports copyable when any of its managed assets is.
        /// </summary>
        public bool IsCopyable { get; private set; }

        /// <summary>
        /// False for a value the user sees but does not change (set by the constructors' isEditable
        /// and readOnly, and by SetDefault's isReadOnly); unlike SetReadOnly it does not block the
        /// Value setters, so loading and live data still write it.
        /// </summary>
        public bool IsEditable { get; protected set; } = true;

        #endregion
    }
}
