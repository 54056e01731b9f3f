/*
 * Concrete typed assets for date-time, double, string, int and bool values, plus an abstract base
 * for assets whose content travels as formatted text. Each typed asset keeps a current value, the
 * value recorded by its last Save, a default and, for the numeric and date kinds, a min and max.
 * Its private OnSetValue is the only place that writes the value and recomputes the IsNotSaved and
 * IsDefault bits. Live readings sit beside the stored value: UpdateData fills them, CurrentValue
 * prefers them, LiveDataStore commits them through Value and LiveDataClean drops them.
 */
using System;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Memento;
using FENTATIA.Assets.Commands;
using FENTATIA.Measurement;

namespace FENTATIA.Assets
{
    public class AssetDateTime : Asset
    {
        #region Private declarations
        /// <summary>
        /// Holds the value last written by OnSetValue; it stays at DateTime's default until
        /// SetDefault or a write.
        /// </summary>
        protected DateTime _value;
        /// <summary>
        /// Value at the last Save. It is null until the first Save, and while it is null every
        /// change leaves IsNotSaved set.
        /// </summary>
        private DateTime? _restoredValue;

        private void OnSetValue(DateTime valueToBeSet)
        {
            // Set IsNotSaved signal in the State when value has been changed
            // IsNotSaved signal must be cleared by Save() method before value to be saved to the permanent storage
            if (valueToBeSet != _value)
            {
                _value = valueToBeSet;

                // Example: after a Save at 10:00, writing 11:00 sets IsNotSaved and writing 10:00
                // again clears it.
                if ((_restoredValue != null) && (_value == _restoredValue.Value))
                    State &= ~AssetState.IsNotSaved;
                else
                    State |= AssetState.IsNotSaved;
            }

            // Runs on every call, whether or not the value changed, and compares with Default as
            // it stands at that moment.
            if (valueToBeSet != Default)
                State &= ~AssetState.IsDefault;
            else
                State |= AssetState.IsDefault;
        }
        #endregion

        #region Constructors
        public AssetDateTime(string name, bool isPersistent, bool canBeCopied = true)
            : base(name, isPersistent, isCopyable: canBeCopied)
        {
            _restoredValue = null;
        }
        #endregion

        #region Asset implementation
        /// <summary>
        /// While IsReadOnly is set, writes are dropped silently with no error. This setter does no
        /// check against Min or Max.
        /// </summary>
        public DateTime Value
        {
            get { return _value; }
            set
            {
                // Assignation to value, should be made only when state is not IsReadonly
                if (!State.HasFlag(AssetState.IsReadOnly))
                    OnSetValue(value);
            }
        }

        public DateTime Default { get; private set; }
        public DateTime Min { get; protected set; }
        public DateTime Max { get; protected set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Default is written before Value so that OnSetValue compares with the new default, and
        /// Min and Max are stored as given. If IsReadOnly is set, Value keeps its old content while
        /// the default and the range still change, and OnSetDefault still sets IsDefault.
        /// </summary>
        public void SetDefault(DateTime min, DateTime max, DateTime val, string mUnitSysName, int ordinal = 0, bool isEnable = true)
        {
            Min = min;
            Max = max;
            Default = val;
            Value = val;
            OnSetDefault(mUnitSysName, ordinal, isEnable);
        }

        /// <summary>
        /// Same steps as the other overload, and it also replaces the localization key before
        /// OnSetDefault runs.
        /// </summary>
        public void SetDefault(DateTime min, DateTime max, DateTime val, string mUnitSysName, ILocalizationKey localizationKey,
            int ordinal = 0, bool isEnable = true)
        {
            Min = min;
            Max = max;
            Default = val;
            Value = val;
            LocalizationKey = localizationKey;
            OnSetDefault(mUnitSysName, ordinal, isEnable);
        }

        /// <summary>
        /// A null bound is left as it was, so either end can be moved on its own.
        /// </summary>
        public void UpdateMinMax(DateTime? min, DateTime? max)
        {
            if (min != null)
                Min = min.Value;

            if (max != null)
                Max = max.Value;
        }

        #endregion
        #region Memento implementation
        private class AssetDateTimeMemento : AssetMemento
        {
            public DateTime Value { get; set; }
        }

        public override Memento.Memento CreateMemento()
        {
            // Captures the whole state word along with the value, so a restore also brings back
            // IsReadOnly, IsEnabled and the other bits.
            AssetDateTimeMemento mem = new AssetDateTimeMemento { State = State, Value = Value };

            return mem;
        }

        public override void SetMemento(Memento.Memento mem)
        {
            if (mem is AssetDateTimeMemento amem)
            {
                // State is restored before Value. If the restored state holds IsReadOnly the value
                // is not written; otherwise OnSetValue recomputes IsNotSaved and IsDefault from
                // the restored value. A memento of another kind is ignored.
                State = amem.State;
                Value = amem.Value;
            }
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            // A source of another asset kind leaves this value unchanged. The write goes through
            // Value, so IsReadOnly blocks it.
            if (!(source is AssetDateTime asset))
                return;

            Value = asset.Value;
        }
        protected override void OnSave()
        {
            // Remembers the value that Save made persistent, for the unsaved test in OnSetValue.
            _restoredValue = _value;
        }
        #endregion

        #region Live update

        public DateTime? LiveValue { get; set; }
        public DateTime? LiveTimeStamp { get; set; }

        /// <summary>
        /// LiveTimeStamp takes the local time when no timestamp is given. With isLiveUpdate false
        /// the value is also written through OnSetValue directly, which skips the Value setter's
        /// IsReadOnly check.
        /// </summary>
        public void UpdateData(DateTime value, bool isLiveUpdate = true, DateTime? timestamp = null)
        {
            LiveValue = value;
            LiveTimeStamp = timestamp == null ? DateTime.Now : (DateTime)timestamp;

            if (!isLiveUpdate)
                OnSetValue(value);
        }

        public override void LiveDataClean()
        {
            LiveValue = null;
            LiveTimeStamp = null;
        }

        public override void LiveDataStore()
        {
            // Commits a pending live reading through Value, so IsReadOnly can block it and
            // IsNotSaved is updated. With no live reading, Value is left alone. The live reading
            // is not cleared afterwards.
            if (LiveValue != null)
                Value = (DateTime)LiveValue;
        }

        public DateTime CurrentValue
        {
            // Shows the live reading when one exists, otherwise the stored value.
            get { return LiveValue == null ? Value : (DateTime)LiveValue; }
        }

        #endregion

        #region AssetCommand handling
        public override AssetCommand GetCommand()
        {
            return new AssetCommandDateTime(Name) { Value = Value };
        }
        #endregion
    }

    #region AssetDouble
    public class AssetDouble : Asset
    {
        #region Private declarations
        /// <summary>
        /// Written only by OnSetValue, so Value, SetDefault, mementos, copies and UpdateData all
        /// share one unsaved and default check.
        /// </summary>
        protected double _value;
        /// <summary>
        /// Example: after a Save at 2.5, writing 3.0 sets IsNotSaved and writing 2.5 again clears
        /// it. Before the first Save this is null and every change sets the bit.
        /// </summary>
        private double? _restoredValue;

        private void OnSetValue(double valueToBeSet)
        {
            // Set IsNotSaved signal in the State when value has been changed
            // IsNotSaved signal must be cleared by Save() method before value to be saved to the permanent storage
            if (valueToBeSet != _value)
            {
                _value = valueToBeSet;

                if ((_restoredValue != null) && (_value == _restoredValue.Value))
                    State &= ~AssetState.IsNotSaved;
                else
                    State |= AssetState.IsNotSaved;
            }

            // Uses exact double comparison, so a value must match Default bit for bit to count as
            // the default.
            if (valueToBeSet != Default)
                State &= ~AssetState.IsDefault;
            else
                State |= AssetState.IsDefault;
        }
        #endregion

        #region Constructors
        public AssetDouble(string name, bool isPersistent, bool canBeCopied = true)
            : base(name, isPersistent, isCopyable: canBeCopied)
        {
        }
        /// <summary>
        /// Also sets the range, the default (as the value), the display format, the unit label and the
        /// localization key.
        /// </summary>
        public AssetDouble(string name, bool isPersistent, bool canBeCopied, double min, double max, double current,
            FormatEnum format = FormatEnum.None, string uiDefinition = "", ILocalizationKey key = null)
            : this(name, isPersistent, canBeCopied)
        {
            // The unit system is always MeasureUnitSystemNames.None here. uiDefinition only
            // becomes the UnitLabel that GetLabelWithUnit resolves to a symbol.
            SetDefault(min, max, current, MeasureUnitSystemNames.None, key);
            Format = format;
            UnitLabel = uiDefinition;
        }
        #endregion

        #region Asset implementation
        public double Value
        {
            get { return _value; }
            set
            {
                // Assignation to value, should be made only when state is not IsReadonly
                if (!State.HasFlag(AssetState.IsReadOnly))
                    OnSetValue(value);
            }
        }

        public double Default { get; private set; }
        public double Min { get; protected set; }
        public double Max { get; protected set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Example: SetDefault(0, 100, 20, ...) on a fresh asset sets Default to 20 and writes 20,
        /// which sets IsDefault and leaves IsNotSaved set. OnSetDefault then adds HasDefault.
        /// </summary>
        public void SetDefault(double min, double max, double val, string mUnitSysName, int ordinal = 0, bool isEnable = true)
        {
            Min = min;
            Max = max;
            Default = val;
            Value = val;
            OnSetDefault(mUnitSysName, ordinal, isEnable);
        }

        public void SetDefault(double min, double max, double val, string units, ILocalizationKey descriptionKey,
            int ordinal = 0, bool isEnable = true)
        {
            Min = min;
            Max = max;
            Default = val;
            Value = val;
            LocalizationKey = descriptionKey;
            OnSetDefault(units, ordinal, isEnable);
        }

        /// <summary>
        /// A null bound keeps its current value. Neither bound is checked against Value or against
        /// the other bound.
        /// </summary>
        public void UpdateMinMax(double? min, double? max)
        {
            if (min != null)
                Min = min.Value;

            if (max != null)
                Max = max.Value;
        }

        #endregion
        #region Memento implementation
        /// <summary>
        /// Private, so only this class builds or reads one; SetMemento ignores any other memento
        /// type.
        /// </summary>
        private class AssetDoubleMenento : AssetMemento
        {
            public double Value { get; set; }
        }

        public override Memento.Memento CreateMemento()
        {
            AssetDoubleMenento mem = new AssetDoubleMenento { State = State, Value = Value };

            return mem;
        }

        public override void SetMemento(Memento.Memento mem)
        {
            if (mem is AssetDoubleMenento amem)
            {
                State = amem.State;
                Value = amem.Value;
            }
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            if (!(source is AssetDouble asset))
                return;

            Value = asset.Value;
        }
        protected override void OnSave()
        {
            _restoredValue = _value;
        }
        #endregion

        #region Live update

        public double? LiveValue { get; set; }
        public DateTime? LiveTimeStamp { get; set; }

        /// <summary>
        /// With the default isLiveUpdate true only the live pair changes. Passing false also stores
        /// the reading as the value, bypassing the read-only check.
        /// </summary>
        public void UpdateData(double value, bool isLiveUpdate = true, DateTime? timestamp = null)
        {
            LiveValue = value;
            LiveTimeStamp = timestamp == null ? DateTime.Now : (DateTime)timestamp;

            if (!isLiveUpdate)
                OnSetValue(value);
        }

        /// <summary>
        /// The live-only form of UpdateData: the stored value, IsNotSaved and IsDefault are left
        /// untouched.
        /// </summary>
        public void UpdateLiveData(double value, DateTime? timestamp = null)
        {
            UpdateData(value, true, timestamp);
        }

        public override void LiveDataClean()
        {
            LiveValue = null;
            LiveTimeStamp = null;
        }

        public override void LiveDataStore()
        {
            // Writes through Value, so the read-only check and the unsaved and default tracking
            // apply.
            if (LiveValue != null)
                Value = (double)LiveValue;
        }

        public double CurrentValue
        {
            // The live reading wins until LiveDataClean sets it back to null.
            get { return LiveValue == null ? Value : (double)LiveValue; }
        }

        #endregion

        #region AssetCommand handling
        public override AssetCommand GetCommand()
        {
            // The command carries the stored Value, not a live reading.
            return new AssetCommandDouble(Name) { Value = Value };
        }
        #endregion
    }
    #endregion

    #region AssetObject 
    /// <summary>
    /// Base for assets whose content subclasses read and write as formatted text. Copying goes
    /// through that text, while saving, mementos and commands do nothing here.
    /// </summary>
    public abstract class AssetObject : Asset
    {
        #region Constructors
        public AssetObject(string name, string objectTypeName, bool isPersistent, bool canBeCopied = true)
            : base(name, isPersistent, isCopyable: canBeCopied)
        { }
        #endregion

        #region Asset implementation

        public override AssetState State
        {
            // The getter ORs IsNotSaved into the stored state on every read, so an object asset
            // always reports unsaved. A Save or ResetIsNotSave that clears the bit is undone by
            // the next read.
            get { return base.State |= AssetState.IsNotSaved; }
            protected set { base.State = value; }
        }

        #endregion

        #region Source copying

        protected override void OnCopyValueFrom(Asset source)
        {
            if (!(source is AssetObject asset))
                return;

            // Formats the source and has this asset parse the text, so the copy depends on both
            // sides using the same text form.
            SetFromFormattedText(asset.GetAsFormattedText());
        }

        public abstract string GetAsFormattedText();
        public abstract void SetFromFormattedText(string encodedSource);

        #endregion

        #region Defaults of object assets: no saved copy, no memento, no command

        protected override void OnSave() { }
        /// <summary>
        /// CreateMemento returns null and SetMemento ignores its argument, so restoring from a
        /// memento leaves these assets as they are.
        /// </summary>
        public override Memento.Memento CreateMemento() { return null; }
        public override void SetMemento(Memento.Memento mem) { }
        /// <summary>
        /// Returns null, so no command is produced for object assets.
        /// </summary>
        public override AssetCommand GetCommand() { return null; }

        #endregion
    }
    #endregion

    #region AssetString

    public class AssetString : Asset
    {
        #region Private declarations
        protected string _value;
        /// <summary>
        /// Null until the first Save. Because _value is never null, no value matches it before
        /// then, and every change sets IsNotSaved.
        /// </summary>
        private string _restoredValue;

        private void OnSetValue(string valueToBeSet)
        {
            // Null becomes empty, so Value is never null; writing null over "" counts as no
            // change.
            if (valueToBeSet == null)
                valueToBeSet = string.Empty;

            // Set IsNotSaved signal in the State when value has been changed
            // IsNotSaved signal must be cleared by Save() method before value to be saved to the permanent storage
            if (valueToBeSet != _value)
            {
                _value = valueToBeSet;

                // Plain string equality: after a Save of "abc", writing "abd" sets IsNotSaved and
                // writing "abc" clears it.
                if (_value == _restoredValue)
                    State &= ~AssetState.IsNotSaved;
                else
                    State |= AssetState.IsNotSaved;
            }

            if (valueToBeSet != Default)
                State &= ~AssetState.IsDefault;
            else
                State |= AssetState.IsDefault;
        }
        #endregion

        #region Constructors
        public AssetString(string name, bool isPersistent, bool canBeCopied = true)
            : base(name, isPersistent, isCopyable: canBeCopied)
        {
            _restoredValue = null;
            // Starts empty, not null, which matches what OnSetValue stores for null.
            _value = string.Empty;
        }

        public AssetString(string name, bool isPersistent, bool canBeCopied, string current, ILocalizationKey key = null)
            : this(name, isPersistent, canBeCopied)
        {
            // The unit is always None, and current becomes both the default and the value.
            SetDefault(current, MeasureUnitSystemNames.None, key);
        }
        #endregion

        #region Asset implementation
        public string Value
        {
            get { return _value; }
            set
            {
                // Assignation to value, should be made only when state is not IsReadonly
                if (!State.HasFlag(AssetState.IsReadOnly))
                    OnSetValue(value);
            }
        }

        public string Default { get; private set; }
        #endregion

        #region Public methods

        /// <summary>
        /// isReadOnly only clears IsEditable; it does not set the IsReadOnly state bit, so later
        /// writes to Value still go through.
        /// </summary>
        public void SetDefault(string val, string units = MeasureUnitSystemNames.None, int ordinal = 0, bool isEnable = true, bool isReadOnly = false)
        {
            Default = val;
            Value = val;
            OnSetDefault(units, ordinal, isEnable);
            if (isReadOnly)
                IsEditable = false;
        }

        /// <summary>
        /// Leaves IsEditable as it is, unlike the other overload's isReadOnly.
        /// </summary>
        public void SetDefault(string val, string units, ILocalizationKey descriptionKey, int ordinal = 0, bool isEnable = true)
        {
            Default = val;
            Value = val;
            LocalizationKey = descriptionKey;
            OnSetDefault(units, ordinal, isEnable);
        }

        #endregion
        #region Memento implementation
        private class AssetStringMemento : AssetMemento
        {
            public string Value { get; set; }
        }

        public override Memento.Memento CreateMemento()
        {
            AssetStringMemento mem = new AssetStringMemento { State = State, Value = Value };

            return mem;
        }

        public override void SetMemento(Memento.Memento mem)
        {
            if (mem is AssetStringMemento amem)
            {
                State = amem.State;
                Value = amem.Value;
            }
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            if (!(source is AssetString asset))
                return;

            Value = asset.Value;
        }
        /// <summary>
        /// Records the current text as the saved text, for the equality check in OnSetValue.
        /// </summary>
        protected override void OnSave()
        {
            _restoredValue = _value;
        }
        #endregion

        #region Live update

        public string LiveValue { get; set; }
        public DateTime? LiveTimeStamp { get; set; }

        /// <summary>
        /// null here reaches OnSetValue as empty when isLiveUpdate is false, but LiveValue itself
        /// keeps the null.
        /// </summary>
        public void UpdateData(string value, bool isLiveUpdate = true, DateTime? timestamp = null)
        {
            LiveValue = value;
            LiveTimeStamp = timestamp == null ? DateTime.Now : (DateTime)timestamp;

            if (!isLiveUpdate)
                OnSetValue(value);
        }

        public void UpdateLiveData(string value, DateTime? timestamp = null)
        {
            UpdateData(value, true, timestamp);
        }

        public override void LiveDataClean()
        {
            // An empty string rather than null marks that there is no reading; CurrentValue and
            // LiveDataStore both treat empty as none.
            LiveValue = string.Empty;
            LiveTimeStamp = null;
        }

        /// <summary>
        /// Stores nothing when there is no live reading, so Value is kept after a clean.
        /// </summary>
        public override void LiveDataStore()
        {
            if (!string.IsNullOrEmpty(LiveValue))
                Value = LiveValue;
        }

        public string CurrentValue
        {
            // Live text made only of whitespace also counts as no reading here, so Value is shown.
            get { return string.IsNullOrWhiteSpace(LiveValue) ? Value : LiveValue; }
        }

        #endregion

        #region AssetCommand handling
        public override AssetCommand GetCommand()
        {
            return new AssetCommandString(Name) { Value = Value };
        }
        #endregion
    }
    #endregion

    #region AssetInt

    public class AssetInt : Asset
    {
        #region Private declarations
        protected int _value;
        private int? _restoredValue;

        private void OnSetValue(int valueToBeSet)
        {
            // Set IsNotSaved signal in the State when value has been changed
            // IsNotSaved signal must be cleared by Save() method before value to be saved to the permanent storage
            if (valueToBeSet != _value)
            {
                _value = valueToBeSet;

                // Example: after a Save at 5, writing 7 sets IsNotSaved and writing 5 clears it.
                // Before the first Save every change sets it.
                if ((_restoredValue != null) && (_value == _restoredValue.Value))
                    State &= ~AssetState.IsNotSaved;
                else
                    State |= AssetState.IsNotSaved;
            }

            if (valueToBeSet != Default)
                State &= ~AssetState.IsDefault;
            else
                State |= AssetState.IsDefault;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// An asset that is not editable, or read only, is shown to the user but not changed by him.
        /// </summary>
        public AssetInt(string name, bool isPersistent, bool canBeCopied = true, bool isEditable = true, bool readOnly = false)
            : base(name, isPersistent, isCopyable: canBeCopied)
        {
            // readOnly overrides isEditable: isEditable true with readOnly true gives false.
            // Neither flag sets the IsReadOnly state bit, so Value stays writable.
            IsEditable = isEditable && !readOnly;
        }

        /// <summary>
        /// Also sets the range, the default (as the value), the display format, the unit label and the
        /// localization key.
        /// </summary>
        public AssetInt(string name, bool isPersistent, bool canBeCopied, int min, int max, int current,
            FormatEnum format = FormatEnum.None, string uiDefinition = "", ILocalizationKey key = null)
            : this(name, isPersistent, canBeCopied)
        {
            // The unit is always None. Format and uiDefinition are applied after SetDefault, which
            // touches neither.
            SetDefault(min, max, current, MeasureUnitSystemNames.None, key);
            Format = format;
            UnitLabel = uiDefinition;
        }
        #endregion

        #region Asset implementation
        public int Default { get; private set; }

        public int Value
        {
            get { return _value; }
            set
            {
                // Assignation to value, should be made only when state is not IsReadonly
                if (!State.HasFlag(AssetState.IsReadOnly))
                    OnSetValue(value);
            }
        }

        public int Min { get; protected set; }
        public int Max { get; protected set; }

        #endregion

        #region Public methods

        /// <summary>
        /// isReadOnly works as in the constructor: IsEditable becomes false, but the state bit is
        /// untouched.
        /// </summary>
        public void SetDefault(int min, int max, int val, string units = MeasureUnitSystemNames.None, int ordinal = 0, bool isEnable = true, bool isReadOnly = false)
        {
            Min = min;
            Max = max;
            Default = val;
            Value = val;
            OnSetDefault(units, ordinal, isEnable);
            if (isReadOnly)
                IsEditable = false;
        }

        public void SetDefault(int min, int max, int val, string units, ILocalizationKey descriptionKey, int ordinal = 0, bool isEnable = true)
        {
            Min = min;
            Max = max;
            Default = val;
            Value = val;
            LocalizationKey = descriptionKey;
            OnSetDefault(units, ordinal, isEnable);
        }

        /// <summary>
        /// A null bound keeps its current value. Value is not moved into the new range.
        /// </summary>
        public void UpdateMinMax(int? min, int? max)
        {
            if (min != null)
                Min = min.Value;

            if (max != null)
                Max = max.Value;
        }

        #endregion
        #region Memento implementation
        private class AssetIntMemento : AssetMemento
        {
            public int Value { get; set; }
        }

        public override Memento.Memento CreateMemento()
        {
            // Captures the whole state word, so a restore also brings back IsReadOnly and the
            // default and unsaved bits, which OnSetValue may then change.
            AssetIntMemento mem = new AssetIntMemento { State = State, Value = Value };

            return mem;
        }

        public override void SetMemento(Memento.Memento mem)
        {
            if (mem is AssetIntMemento amem)
            {
                State = amem.State;
                Value = amem.Value;
            }
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            if (!(source is AssetInt asset))
                return;

            Value = asset.Value;
        }
        protected override void OnSave()
        {
            _restoredValue = _value;
        }
        #endregion

        #region Live update

        public int? LiveValue { get; set; }
        public DateTime? LiveTimeStamp { get; set; }

        /// <summary>
        /// isLiveUpdate false writes through OnSetValue as well, skipping the IsReadOnly check of
        /// the Value setter.
        /// </summary>
        public void UpdateData(int value, bool isLiveUpdate = true, DateTime? timestamp = null)
        {
            LiveValue = value;
            LiveTimeStamp = timestamp == null ? DateTime.Now : (DateTime)timestamp;

            if (!isLiveUpdate)
                OnSetValue(value);
        }

        public void UpdateLiveData(int value, DateTime? timestamp = null)
        {
            UpdateData(value, true, timestamp);
        }

        public override void LiveDataClean()
        {
            LiveValue = null;
            LiveTimeStamp = null;
        }

        public override void LiveDataStore()
        {
            // Goes through Value, so IsReadOnly blocks the commit and IsNotSaved follows the
            // comparison with the saved value.
            if (LiveValue != null)
                Value = (int)LiveValue;
        }

        public int CurrentValue
        {
            get { return LiveValue == null ? Value : (int)LiveValue; }
        }

        #endregion

        #region AssetCommand handling
        public override AssetCommand GetCommand()
        {
            // AssetEnum overrides this to send its underlying number in the same command type.
            return new AssetCommandInt(Name) { Value = Value };
        }
        #endregion
    }
    #endregion

    #region AssetBool

    public class AssetBool : Asset
    {
        #region Private declarations
        protected bool _value;
        private bool? _restoredValue;

        private void OnSetValue(bool valueToBeSet)
        {
            // Set IsNotSaved signal in the State when value has been changed
            // IsNotSaved signal must be cleared by Save() method before value to be saved to the permanent storage
            if (valueToBeSet != _value)
            {
                _value = valueToBeSet;

                // Once a Save has happened, toggling the value twice returns the asset to saved,
                // because the second write matches the saved value.
                if ((_restoredValue != null) && (_value == _restoredValue.Value))
                    State &= ~AssetState.IsNotSaved;
                else
                    State |= AssetState.IsNotSaved;
            }

            if (valueToBeSet != Default)
                State &= ~AssetState.IsDefault;
            else
                State |= AssetState.IsDefault;
        }
        #endregion

        #region Constructors
        public AssetBool(string name, bool isPersistent, bool canBeCopied = true, bool isEditable = true, bool readOnly = false)
            : base(name, isPersistent, isCopyable: canBeCopied)
        {
            // Same editable rule as AssetInt: readOnly forces false, and the IsReadOnly state bit
            // stays clear.
            IsEditable = isEditable && !readOnly;
        }

        /// <summary>
        /// Chains to the keyed constructor with a null key, which then calls the SetDefault
        /// overload that takes a localization key.
        /// </summary>
        public AssetBool(string name, bool isPersistent, bool canBeCopied, bool current)
            : this(name, isPersistent, canBeCopied, current, null)
        {
        }

        public AssetBool(string name, bool isPersistent, bool canBeCopied, bool current, ILocalizationKey key)
            : this(name, isPersistent, canBeCopied)
        {
            // Stores current as both the default and the value, with unit None.
            SetDefault(current, MeasureUnitSystemNames.None, key);
        }
        #endregion

        #region Asset implementation
        public bool Value
        {
            get { return _value; }
            set
            {
                // Assignation to value, should be made only when state is not IsReadonly
                if (!State.HasFlag(AssetState.IsReadOnly))
                    OnSetValue(value);
            }
        }

        public bool Default { get; private set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Default is written before Value, so the written value is judged against the new default.
        /// isReadOnly only clears IsEditable.
        /// </summary>
        public void SetDefault(bool val, string units = MeasureUnitSystemNames.None, int ordinal = 0, bool isEnable = true, bool isReadOnly = false)
        {
            Default = val;
            Value = val;
            OnSetDefault(units, ordinal, isEnable);
            if (isReadOnly)
                IsEditable = false;
        }

        public void SetDefault(bool val, string units, ILocalizationKey descriptionKey, int ordinal = 0, bool isEnable = true)
        {
            Default = val;
            Value = val;
            LocalizationKey = descriptionKey;
            OnSetDefault(units, ordinal, isEnable);
        }

        #endregion
        #region Memento implementation
        private class AssetBoolMemento : AssetMemento
        {
            public bool Value { get; set; }
        }

        public override Memento.Memento CreateMemento()
        {
            AssetBoolMemento mem = new AssetBoolMemento { State = State, Value = Value };

            return mem;
        }

        public override void SetMemento(Memento.Memento mem)
        {
            if (mem is AssetBoolMemento amem)
            {
                State = amem.State;
                Value = amem.Value;
            }
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            if (!(source is AssetBool asset))
                return;

            Value = asset.Value;
        }
        protected override void OnSave()
        {
            // Records the saved bool, after which OnSetValue can clear IsNotSaved when the value
            // returns to it.
            _restoredValue = _value;
        }


        #endregion

        #region Live update

        public bool? LiveValue { get; set; }
        public DateTime? LiveTimeStamp { get; set; }

        public void UpdateData(bool value, bool isLiveUpdate = true, DateTime? timestamp = null)
        {
            LiveValue = value;
            LiveTimeStamp = timestamp == null ? DateTime.Now : (DateTime)timestamp;

            if (!isLiveUpdate)
                OnSetValue(value);
        }

        public void UpdateLiveData(bool value, DateTime? timestamp = null)
        {
            UpdateData(value, true, timestamp);
        }

        public override void LiveDataClean()
        {
            LiveValue = null;
            LiveTimeStamp = null;
        }

        public override void LiveDataStore()
        {
            if (LiveValue != null)
                Value = (bool)LiveValue;
        }

        public bool CurrentValue
        {
            // A live reading of false still counts as a reading; only null falls back to Value.
            get { return LiveValue == null ? Value : (bool)LiveValue; }
        }

        #endregion

        #region AssetCommand handling
        public override AssetCommand GetCommand()
        {
            // The command carries the stored Value, not CurrentValue.
            return new AssetCommandBool(Name) { Value = Value };
        }
        #endregion
    }
    #endregion
}
