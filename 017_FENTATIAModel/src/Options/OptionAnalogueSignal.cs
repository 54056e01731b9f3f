/*
 * Describes an analogue signal option: read and write addresses, byte count, scaling, value
 * limits, filter parameters and scheduler priority. Most of these setters remember the first value
 * ever assigned in a nullable _default_ field. Reset writes those remembered values back through
 * the same setters, which raises change events. GetAsTag prints each remembered default next to
 * its current value. Addresses, offset, input ranges, counter and grouping values have no
 * remembered default, so Reset leaves them unchanged.
 */
namespace FENTATIA.Model.Options {
     using System;

     using FENTATIA.Common;
     using FENTATIA.Model.Common;
     using FENTATIA.Model.Interfaces;

     /// <summary>
     /// The parameterless constructor is required by GetFullClone, which creates instances with
     /// Activator.CreateInstance.
     /// </summary>
     [Serializable]
     public class OptionAnalogueSignal : Option {

          #region Attributes

          /// <summary>
          /// The fields from here to _writeAddress hold current values; the nullable _default_
          /// fields further down hold the first value assigned through each property.
          /// </summary>
          private string                    _invalidValue;
          private bool                      _isInputModule;
          private double                    _maxInputRange;
          private double                    _minInputRange;
          private double                    _pulseWeight;
          private string                    _varName;
          private bool                      _isCounter;
          private int                       _idGroup;
          private int                       _idPhase;
          private double                    _offset;
          private AnalogVariablesFilterType _filterType;
          private int                       _filterType_interval_time;
          private double                    _filterType_k_value;
          private int                       _filterType_sampling_time;
          private double                    _filterType_span;
          private double                    _max_value;
          /// <summary>
          /// This field is public, so writing it directly skips both default capture and change
          /// notification; the same applies to _min_value_by_User.
          /// </summary>
          public  double?                   _max_value_by_User = null;
          private double                    _min_value;
          public  double?                   _min_value_by_User = null;
          private double                    _multiplier;
          private int                       _num_bytes;
          private SchedulerPriority         _priority;
          private int                       _readAddress;
          private int                       _unit_exponent;
          private int                       _volatile;
          private int                       _writeAddress;
          /// <summary>
          /// A default stays null until its property is first set, and once captured it never
          /// changes afterward, because each setter fills it only while HasValue is false.
          /// </summary>
          private AnalogVariablesFilterType?_default_filterType = null;
          private int?                      _default_filterType_interval_time = null;
          private double?                   _default_filterType_k_value = null;
          private int?                      _default_filterType_sampling_time = null;
          private double?                   _default_filterType_span = null;
          private double?                   _default_max_value = null;
          private double?                   _default_max_value_by_User = null;
          private double?                   _default_min_value = null;
          private double?                   _default_min_value_by_User = null;
          private double?                   _default_multiplier = null;
          private int?                      _default_num_bytes = null;
          private SchedulerPriority?        _default_priority = null;
          private int?                      _default_readAddress = null;
          private int?                      _default_unit_exponent = null;
          private int?                      _default_volatile = null;
          private int?                      _default_writeAddress = null;
          #endregion Attributes

          #region Constructor

          /// <summary>
          /// The field is set directly, so no change event is raised; every new instance starts as
          /// an input module.
          /// </summary>
          public OptionAnalogueSignal() : base(OptionFamilies.Module_Analogue) {
               this._isInputModule = true;
          }

          /// <summary>
          /// Same as the parameterless constructor, but also records the owning element as
          /// Provider.
          /// </summary>
          public OptionAnalogueSignal(IElement owner) : base(OptionFamilies.Module_Analogue, owner) {
               this._isInputModule = true;
          }

          #endregion Constructor

          #region Properties

          /// <summary>
          /// This has no remembered default, so Reset leaves it unchanged.
          /// </summary>
          public bool IsInputModule {
               get => this._isInputModule;
               set {
                    if (this._isInputModule != value) {
                         this._isInputModule = value;
                         this.OnPropertyChanged(nameof(this.IsInputModule));
                    }
               }
          }

          /// <summary>
          /// Notifying only, with no default capture, so Reset never touches it.
          /// </summary>
          public string VarName {
               get => this._varName;
               set {
                    if (this._varName != value) {
                         this._varName = value;
                         this.OnPropertyChanged(nameof(this.VarName));
                    }
               }
          }

          public bool IsCounter {
               get => this._isCounter;
               set {
                    if (this._isCounter != value) {
                         this._isCounter = value;
                         this.OnPropertyChanged(nameof(this.IsCounter));
                    }
               }
          }

          /// <summary>
          /// A plain auto-property: it raises no event and Reset does not restore it.
          /// </summary>
          public AnalogVariablesVarFamily VarFamily {
               get;
               set;
          }

          /// <summary>
          /// IdGroup and IdPhase notify on change but are not captured as defaults.
          /// </summary>
          public int IdGroup {
               get => this._idGroup;
               set {
                    if (this._idGroup != value) {
                         this._idGroup = value;
                         this.OnPropertyChanged(nameof(this.IdGroup));
                    }
               }
          }

          public int IdPhase {
               get => this._idPhase;
               set {
                    if (this._idPhase != value) {
                         this._idPhase = value;
                         this.OnPropertyChanged(nameof(this.IdPhase));
                    }
               }
          }

          /// <summary>
          /// The default is captured while it is still null, so assigning null first leaves nothing
          /// captured: setting null and then 4.0 makes 4.0 the default.
          /// </summary>
          public double? Min_value_by_User {
               get => this._min_value_by_User;
               set {
                    if (!this._default_min_value_by_User.HasValue)
                         this._default_min_value_by_User = value;

                    if (this._min_value_by_User != value) {
                         this._min_value_by_User = value;
                         this.OnPropertyChanged(nameof(this.Min_value_by_User));
                    }
               }
          }

          /// <summary>
          /// For example, setting 100 and then 80 keeps 100 as the default, so Reset sets the value
          /// back to 100.
          /// </summary>
          public double? Max_value_by_User {
               get => this._max_value_by_User;
               set {
                    if (!this._default_max_value_by_User.HasValue)
                         this._default_max_value_by_User = value;

                    if (this._max_value_by_User != value) {
                         this._max_value_by_User = value;
                         this.OnPropertyChanged(nameof(this.Max_value_by_User));
                    }
               }
          }

          /// <summary>
          /// The first assignment becomes the default even when it equals the current field;
          /// setting 0 on a fresh instance captures 0 but raises no event.
          /// </summary>
          public int ReadAddress {
               get => this._readAddress;
               set {
                    if (!this._default_readAddress.HasValue)
                         this._default_readAddress = value;

                    if (this._readAddress != value) {
                         this._readAddress = value;
                         this.OnPropertyChanged(nameof(this.ReadAddress));
                    }
               }
          }

          /// <summary>
          /// Offset has no remembered default, so Reset does not restore it.
          /// </summary>
          public double Offset {
               get => this._offset;
               set {
                    if (this._offset != value) {
                         this._offset = value;
                         this.OnPropertyChanged(nameof(this.Offset));
                    }
               }
          }

          /// <summary>
          /// InvalidValue is not part of GetAsTag output, and Reset does not restore it.
          /// </summary>
          public string InvalidValue {
               get => this._invalidValue;
               set {
                    if (this._invalidValue != value) {
                         this._invalidValue = value;
                         this.OnPropertyChanged(nameof(this.InvalidValue));
                    }
               }
          }

          /// <summary>
          /// The default is captured the same way as ReadAddress; after setting 10 and then 12,
          /// GetAsTag prints default 10 with value 12.
          /// </summary>
          public int WriteAddress {
               get => this._writeAddress;
               set {
                    if (!this._default_writeAddress.HasValue)
                         this._default_writeAddress = value;

                    if (this._writeAddress != value) {
                         this._writeAddress = value;
                         this.OnPropertyChanged(nameof(this.WriteAddress));
                    }
               }
          }

          /// <summary>
          /// The default is captured from the first assignment, and Reset restores it.
          /// </summary>
          public int Num_bytes {
               get => this._num_bytes;
               set {
                    if (!this._default_num_bytes.HasValue)
                         this._default_num_bytes = value;

                    if (this._num_bytes != value) {
                         this._num_bytes = value;
                         this.OnPropertyChanged(nameof(this.Num_bytes));
                    }
               }
          }

          /// <summary>
          /// This is an int with a first-value default, like the other captured properties.
          /// </summary>
          public int Volatile {
               get => this._volatile;
               set {
                    if (!this._default_volatile.HasValue)
                         this._default_volatile = value;

                    if (this._volatile != value) {
                         this._volatile = value;
                         this.OnPropertyChanged(nameof(this.Volatile));
                    }
               }
          }

          /// <summary>
          /// The captured default is printed by GetAsTag with the enum's name text.
          /// </summary>
          public SchedulerPriority Priority {
               get => this._priority;
               set {
                    if (!this._default_priority.HasValue)
                         this._default_priority = value;

                    if (this._priority != value) {
                         this._priority = value;
                         this.OnPropertyChanged(nameof(this.Priority));
                    }
               }
          }

          /// <summary>
          /// Min_Value and Max_Value are the captured limits; the separate Min_value_by_User and
          /// Max_value_by_User limits have their own defaults.
          /// </summary>
          public double Min_Value {
               get => this._min_value;
               set {
                    if (!this._default_min_value.HasValue)
                         this._default_min_value = value;

                    if (this._min_value != value) {
                         this._min_value = value;
                         this.OnPropertyChanged(nameof(this.Min_Value));
                    }
               }
          }

          /// <summary>
          /// No check ties this to Min_Value, so a maximum below the minimum is stored as given.
          /// </summary>
          public double Max_Value {
               get => this._max_value;
               set {
                    if (!this._default_max_value.HasValue)
                         this._default_max_value = value;

                    if (this._max_value != value) {
                         this._max_value = value;
                         this.OnPropertyChanged(nameof(this.Max_Value));
                    }
               }
          }

          /// <summary>
          /// MaxInputRange and MinInputRange have no captured default and are left out of Reset and
          /// GetAsTag.
          /// </summary>
          public double MaxInputRange {
               get => this._maxInputRange;
               set {
                    if (this._maxInputRange != value) {
                         this._maxInputRange = value;
                         this.OnPropertyChanged(nameof(this.MaxInputRange));
                    }
               }
          }

          public double MinInputRange {
               get => this._minInputRange;
               set {
                    if (this._minInputRange != value) {
                         this._minInputRange = value;
                         this.OnPropertyChanged(nameof(this.MinInputRange));
                    }
               }
          }

          /// <summary>
          /// For example, setting 1.0 and then 0.5 leaves a default of 1.0, which Reset writes
          /// back.
          /// </summary>
          public double Multiplier {
               get => this._multiplier;
               set {
                    if (!this._default_multiplier.HasValue)
                         this._default_multiplier = value;

                    if (this._multiplier != value) {
                         this._multiplier = value;
                         this.OnPropertyChanged(nameof(this.Multiplier));
                    }
               }
          }

          /// <summary>
          /// The default is captured from the first assignment, as for Multiplier.
          /// </summary>
          public int Unit_Exponent {
               get => this._unit_exponent;
               set {
                    if (!this._default_unit_exponent.HasValue)
                         this._default_unit_exponent = value;

                    if (this._unit_exponent != value) {
                         this._unit_exponent = value;
                         this.OnPropertyChanged(nameof(this.Unit_Exponent));
                    }
               }
          }

          /// <summary>
          /// This is the first of the filter settings, each of which has its own captured default
          /// that Reset restores.
          /// </summary>
          public AnalogVariablesFilterType Filter_Type {
               get => this._filterType;
               set {
                    if (!this._default_filterType.HasValue)
                         this._default_filterType = value;

                    if (this._filterType != value) {
                         this._filterType = value;
                         this.OnPropertyChanged(nameof(this.Filter_Type));
                    }
               }
          }



          /// <summary>
          /// The K value's first assignment becomes its default.
          /// </summary>
          public double Filter_Type_K_Value {
               get => this._filterType_k_value;

               set {
                    if (!this._default_filterType_k_value.HasValue)
                         this._default_filterType_k_value = value;

                    if (this._filterType_k_value != value) {
                         this._filterType_k_value = value;
                         this.OnPropertyChanged(nameof(this.Filter_Type_K_Value));
                    }
               }
          }

          /// <summary>
          /// The span's first assignment becomes its default.
          /// </summary>
          public double Filter_Type_Span {
               get => this._filterType_span;
               set {
                    if (!this._default_filterType_span.HasValue)
                         this._default_filterType_span = value;

                    if (this._filterType_span != value) {
                         this._filterType_span = value;
                         this.OnPropertyChanged(nameof(this.Filter_Type_Span));
                    }
               }
          }

          /// <summary>
          /// The interval time is an int whose first assignment becomes its default.
          /// </summary>
          public int Filter_Type_Interval_Time {
               get => this._filterType_interval_time;
               set {
                    if (!this._default_filterType_interval_time.HasValue)
                         this._default_filterType_interval_time = value;

                    if (this._filterType_interval_time != value) {
                         this._filterType_interval_time = value;
                         this.OnPropertyChanged(nameof(this.Filter_Type_Interval_Time));
                    }
               }
          }

          /// <summary>
          /// The sampling time follows the same first-value rule as the other filter settings.
          /// </summary>
          public int Filter_Type_Sampling_Time {
               get => this._filterType_sampling_time;
               set {
                    if (!this._default_filterType_sampling_time.HasValue)
                         this._default_filterType_sampling_time = value;

                    if (this._filterType_sampling_time != value) {
                         this._filterType_sampling_time = value;
                         this.OnPropertyChanged(nameof(this.Filter_Type_Sampling_Time));
                    }
               }
          }

          /// <summary>
          /// PulseWeight has no captured default, so Reset does not restore it.
          /// </summary>
          public double PulseWeight {
               get => this._pulseWeight;
               set {
                    if (this._pulseWeight != value) {
                         this._pulseWeight = value;
                         this.OnPropertyChanged(nameof(this.PulseWeight));
                    }
               }
          }
          #endregion Properties

          #region Methods

          /// <summary>
          /// Only properties whose default was ever captured are restored. Values go through the
          /// public setters, so subscribers are notified of each actual change, and the captured
          /// defaults themselves are not altered because they already hold values.
          /// </summary>
          public override void Reset() {
               if (this._default_min_value_by_User.HasValue)
                    this.Min_value_by_User  = this._default_min_value_by_User.Value;

               if (this._default_max_value_by_User.HasValue)
                    this.Max_value_by_User = this._default_max_value_by_User.Value;

               if (this._default_max_value_by_User.HasValue)
                    this.Max_value_by_User = this._default_max_value_by_User.Value;

               if (this._default_min_value_by_User.HasValue)
                    this.Min_value_by_User = this._default_min_value_by_User.Value;

               if (this._default_max_value_by_User.HasValue)
                    this.Max_value_by_User = this._default_max_value_by_User.Value;

               if (this._default_min_value_by_User.HasValue)
                    this.Min_value_by_User = this._default_min_value_by_User.Value;

               // The device-level settings from here on are restored in a fixed order, but each
               // setter is independent, so the order does not change the result.
               if (this._default_readAddress.HasValue)
                    this.ReadAddress = this._default_readAddress.Value;

               if (this._default_writeAddress.HasValue)
                    this.WriteAddress = this._default_writeAddress.Value;

               if (this._default_num_bytes.HasValue)
                    this.Num_bytes = this._default_num_bytes.Value;

               if (this._default_volatile.HasValue)
                    this.Volatile = this._default_volatile.Value;

               if (this._default_priority.HasValue)
                    this.Priority = this._default_priority.Value;

               if (this._default_min_value.HasValue)
                    this.Min_Value = this._default_min_value.Value;

               if (this._default_max_value.HasValue)
                    this.Max_Value = this._default_max_value.Value;

               if (this._default_multiplier.HasValue)
                    this.Multiplier = this._default_multiplier.Value;

               if (this._default_unit_exponent.HasValue)
                    this.Unit_Exponent = this._default_unit_exponent.Value;

               if (this._default_filterType.HasValue)
                    this.Filter_Type = this._default_filterType.Value;

               if (this._default_filterType_k_value.HasValue)
                    this.Filter_Type_K_Value = this._default_filterType_k_value.Value;

               if (this._default_filterType_span.HasValue)
                    this.Filter_Type_Span = this._default_filterType_span.Value;

               if (this._default_filterType_interval_time.HasValue)
                    this.Filter_Type_Interval_Time = this._default_filterType_interval_time.Value;

               if (this._default_filterType_sampling_time.HasValue)
                    this.Filter_Type_Sampling_Time = this._default_filterType_sampling_time.Value;
          }

          /// <summary>
          /// The output is markup-like text; it is not built with an XML writer, and values are not
          /// escaped.
          /// </summary>
          public override string GetAsTag() {
               // Placeholder 0 is the element name, 1 is the captured default, and 2 is the
               // current value.
               string template = "<{0} default=\"{1}\">{2}</{0}>";

               // A default that was never captured is null and formats as empty text; for example,
               // a never-set read address gives <read_address default="">0</read_address>. Numbers
               // are formatted with the current culture, and enums with their names.
               return "<option_analogue_signal>" +
                      string.Format(template, "read_address",          this._default_readAddress,          this._readAddress) +
                      string.Format(template, "write_address",         this._default_writeAddress,         this._writeAddress) +
                      string.Format(template, "num_bytes",              this._default_num_bytes,            this._num_bytes) +
                      string.Format(template, "volatile",               this._default_volatile,             this._volatile) +
                      string.Format(template, "scheduler_priority",     this._default_priority,             this._priority) +
                      string.Format(template, "min_value",              this._default_min_value,            this._min_value) +
                      string.Format(template, "max_value",              this._default_max_value,            this._max_value) +
                      string.Format(template, "multiplier",             this._default_multiplier,           this._multiplier) +
                      string.Format(template, "unit_exponent",          this._default_unit_exponent,        this._unit_exponent) +
                      string.Format(template, "filterType",             this._default_filterType,           this._filterType) +
                      string.Format(template, "filterType_k_value",     this._default_filterType_k_value,   this._filterType_k_value) +
                      string.Format(template, "filterType_span",        this._default_filterType_span,      this._filterType_span) +
                      string.Format(template, "filterType_interval_time", this._default_filterType_interval_time, this._filterType_interval_time) +
                      string.Format(template, "filterType_sampling_time",  this._default_filterType_sampling_time, this._filterType_sampling_time) +
                      string.Format(template, "min_value_by_User",      this._default_min_value_by_User,    this._min_value_by_User) +
                      string.Format(template, "max_value_by_User",      this._default_max_value_by_User,    this._max_value_by_User) +
                      @"</option_analogue_signal>";
          }
          #endregion Methods
     }
}
