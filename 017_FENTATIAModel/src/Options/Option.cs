/*
 * Base class for the option objects that model elements carry: it holds naming, grouping, editor,
 * measuring-unit and identity settings, and raises PropertyChanged when a notifying property
 * actually changes value. Each subclass supplies Reset, which restores its own captured defaults,
 * and GetAsTag, which writes its settings as text. The owning element is kept in Provider, which
 * Owner also reads and writes; Dispose clears it. GetFullClone makes a deep copy through a binary
 * serialization round trip. The UId stays -1 until ResetUId registers an identifier with
 * UniqueIdentifierHelper.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Options {
     /// <summary>
     /// The class must stay serializable because GetFullClone copies options through
     /// BinaryFormatter, so every field of every subclass must be serializable too.
     /// </summary>
     [Serializable]
     public abstract class Option : IParameter, IAdditionalState, IIdentificable, INotifyPropertyChanged, IDisposable, IEditable {

          #region Attributes

          /// <summary>
          /// One static logger serves every Option and subclass instance; in this class only
          /// GetFullClone writes to it, when cloning fails.
          /// </summary>
          protected static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

          /// <summary>
          /// These display strings and DisplayVoltValue are only storage behind the notifying
          /// properties below; nothing in this class reads them.
          /// </summary>
          private string           _displayName;
          private string           _displayNameFive;
          private string           _displayNameFour;
          private string           _displayNameSix;
          private string           _displayNameTree;
          private string           _displayNameTwo;
          private string           _displayVoltValue;
          /// <summary>
          /// Set once by Dispose so that later calls return at once.
          /// </summary>
          private bool             _isDisposed;
          private bool             _isSixOptionVisible;
          /// <summary>
          /// Shared by MeasureUnit and MeasureUnitRaw: both setters write this field, but each one
          /// raises a change only under its own property name.
          /// </summary>
          private MeasureUnits     _measureUnit;
          /// <summary>
          /// Holds -1 from the constructor until ResetUId stores a real identifier.
          /// </summary>
          private int              _uId;

          /// <summary>
          /// Backs ParameterSystemName, whose setter ignores null or empty input, so this field can
          /// stay null.
          /// </summary>
          private string           _parameterName;
          /// <summary>
          /// Backs Name, and GetDefaultName returns it as well.
          /// </summary>
          private string           _parameterUserName;

          #endregion Attributes

          #region Constructor

          /// <summary>
          /// Both shorter constructors chain into the two-argument one, so all shared defaults are
          /// set in one place.
          /// </summary>
          public Option(OptionFamilies optFamily) : this(optFamily, null) { }

          public Option(IElement owner = null) : this(OptionFamilies.Undefined, owner) { }

          /// <summary>
          /// Runs during construction, before any subscriber can attach, so the notifying setters
          /// called here raise no visible events.
          /// </summary>
          public Option(OptionFamilies optfam, IElement owner) {
               // The family's enum name becomes the initial Name; for example,
               // OptionFamilies.Module_Analogue gives "Module_Analogue".
               this.Name = optfam.ToString();
               this.IsEditable = true;
               this.MeasureUnit = MeasureUnits.UnknownUnit;
               this.AffectsOtherOptions = false;
               this.OptionFamily = optfam; ;
               this.Provider = owner;
               this.Index = -1;
               this._uId = -1;
               // Because the setter skips empty strings, this line leaves _parameterName null
               // until a non-empty name is assigned.
               this.ParameterSystemName = string.Empty;
               this.ParameterSetValueStrategy = ParameterSetterStrategy.Default;
               this.EditorType = ParameterEditorTypes.TextBox;
               this.ParGroupCategory = ParameterGroupCategory.Other;
               this.ParSubGroupCategory = ParameterGroupCategory.None;
               this.IsEnabled = true;
          }

          #endregion Constructor

          #region Events

          public event PropertyChangedEventHandler PropertyChanged;

          /// <summary>
          /// The sender parameter lets a caller raise the event on behalf of another object; when
          /// it is null, this instance is the sender.
          /// </summary>
          protected virtual void OnPropertyChanged(string propertyName, object sender = null) {
               // The delegate is copied to a local first, so a handler that unsubscribes on
               // another thread between the null check and the call cannot cause a null
               // invocation.
               PropertyChangedEventHandler handler = PropertyChanged;

               if (handler != null)
                    handler(sender ?? this, new PropertyChangedEventArgs(propertyName));
          }

          #endregion Events

          #region Properties

          public ParameterGroupCategory ParGroupCategory {
               get;
               internal set;
          }

          public ParameterGroupCategory ParSubGroupCategory {
               get;
               internal set;
          }

          public OptionFamilies OptionFamily {
               get;
               protected set;
          }

          public bool AffectsOtherOptions {
               get;
               set;
          }

          /// <summary>
          /// Like the other display properties, this raises PropertyChanged only when the new
          /// string differs by value, so assigning the same text twice raises one event.
          /// </summary>
          public string DisplayName {
               get => this._displayName;
               set {
                    if (this._displayName != value) {
                         this._displayName = value;
                         this.OnPropertyChanged(nameof(this.DisplayName));
                    }
               }
          }

          public string DisplayNameTwo {
               get => this._displayNameTwo;
               set {
                    if (this._displayNameTwo != value) {
                         this._displayNameTwo = value;
                         this.OnPropertyChanged(nameof(this.DisplayNameTwo));
                    }
               }
          }

          public string DisplayNameTree {
               get => this._displayNameTree;
               set {
                    if (this._displayNameTree != value) {
                         this._displayNameTree = value;
                         this.OnPropertyChanged(nameof(this.DisplayNameTree));
                    }
               }
          }

          public string DisplayNameFour {
               get => this._displayNameFour;
               set {
                    if (this._displayNameFour != value) {
                         this._displayNameFour = value;
                         this.OnPropertyChanged(nameof(this.DisplayNameFour));
                    }
               }
          }

          public string DisplayNameFive {
               get => this._displayNameFive;
               set {
                    if (this._displayNameFive != value) {
                         this._displayNameFive = value;
                         this.OnPropertyChanged(nameof(this.DisplayNameFive));
                    }
               }
          }

          /// <summary>
          /// Stored and notified like the display names; this class never reads the flag itself.
          /// </summary>
          public bool IsSixOptionVisible {
               get => this._isSixOptionVisible;
               set {
                    if (this._isSixOptionVisible != value) {
                         this._isSixOptionVisible = value;
                         this.OnPropertyChanged(nameof(this.IsSixOptionVisible));
                    }
               }
          }

          public string DisplayNameSix {
               get => this._displayNameSix;
               set {
                    if (this._displayNameSix != value) {
                         this._displayNameSix = value;
                         this.OnPropertyChanged(nameof(this.DisplayNameSix));
                    }
               }
          }

          public string DisplayVoltValue {
               get => this._displayVoltValue;
               set {
                    if (this._displayVoltValue != value) {
                         this._displayVoltValue = value;
                         this.OnPropertyChanged(nameof(this.DisplayVoltValue));
                    }
               }
          }

          /// <summary>
          /// Starts at -1 from the constructor; the setter does no range check and raises no event.
          /// </summary>
          public int Index {
               get;
               set;
          }

          public bool HasMeasuringUnit => this.MeasureUnit == MeasureUnits.UnknownUnit;

          /// <summary>
          /// Returns the stored unit without the Fahrenheit substitution that MeasureUnit applies.
          /// </summary>
          public MeasureUnits MeasureUnitRaw {
               get => this._measureUnit;
               set {
                    if (this._measureUnit != value) {
                         this._measureUnit = value;
                         this.OnPropertyChanged(nameof(this.MeasureUnitRaw));
                    }
               }
          }

          public bool IsEditable {
               get;
               set;
          }

          public string GroupName {
               get;
               set;
          }

          /// <summary>
          /// This is true only for a non-null, non-empty GroupName.
          /// </summary>
          public bool HasGroupName => !string.IsNullOrEmpty(this.GroupName);

          /// <summary>
          /// Only code inside the assembly can change this; the constructor sets it to true.
          /// </summary>
          public bool IsEnabled {
               get;
               internal set;
          }

          public IElement Provider {
               get;
               protected set;
          }

          /// <summary>
          /// This is an alias of Provider with a public setter, so outside code can re-home an
          /// option even though Provider's own setter is protected.
          /// </summary>
          public IElement Owner {
               get => this.Provider;
               set => this.Provider = value;
          }

          /// <summary>
          /// Part number of the module (or function) the option belongs to, empty without one;
          /// editors show some settings only for some module models.
          /// </summary>
          public string PartNumberOfThisModule => (this.Provider as ISignalProvider)?.PartNumber ?? string.Empty;

          public ParameterEditorTypes EditorType {
               get;
               internal set;
          }

          /// <summary>
          /// Every read asks the Installation singleton for the document's temperature unit; if the
          /// document uses Fahrenheit and the stored unit is Celsius, this reports Fahrenheit, and
          /// in all other cases it returns the stored unit unchanged.
          /// </summary>
          public MeasureUnits MeasureUnit {
               get => Installation.Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.FahrenheitDegrees && _measureUnit == MeasureUnits.CelsiusDegrees
                    ? MeasureUnits.FahrenheitDegrees
                    : _measureUnit;
               // Compares against the raw field, not the converted getter value, so setting
               // Fahrenheit on a Celsius-stored option in a Fahrenheit document still stores the
               // new value and raises the event.
               set {
                    if (_measureUnit != value) {
                         _measureUnit = value;
                         OnPropertyChanged(nameof(MeasureUnit));
                    }
               }
          }

          /// <summary>
          /// Null or empty assignments are ignored, so this name can be changed but never cleared
          /// once it has been set.
          /// </summary>
          public string ParameterSystemName {
               get => this._parameterName;
               set {
                    if (!string.IsNullOrEmpty(value) && this._parameterName != value) {
                         this._parameterName = value;
                         this.OnPropertyChanged(nameof(this.ParameterSystemName));
                    }
               }
          }

          /// <summary>
          /// Like ParameterSystemName, this ignores null or empty input, so the name set from the
          /// family in the constructor can only be replaced by another non-empty string.
          /// </summary>
          public string Name {
               get => this._parameterUserName;
               set {
                    if (!string.IsNullOrEmpty(value) && this._parameterUserName != value) {
                         this._parameterUserName = value;
                         this.OnPropertyChanged(nameof(this.Name));
                    }
               }
          }

          /// <summary>
          /// Path building is left entirely to MemoryPathBuilder, which receives this option.
          /// </summary>
          public IList<string> GetParameterMemoryPaths() => MemoryPathBuilder.GetMemoryPaths(this);

          public int UId => this._uId;

          /// <summary>
          /// With no argument, a fresh identifier comes from UniqueIdentifierHelper; with one, that
          /// exact value is used, for example when restoring a saved option.
          /// </summary>
          public void ResetUId(int? uId = null) {
               if (!uId.HasValue)
                    uId = UniqueIdentifierHelper.GetInstance().GetNewId();

               // Passing the current value does nothing: ResetUId(5) on an option whose UId is
               // already 5 neither re-registers the id nor raises an event.
               if (this._uId != uId.Value) {
                    this._uId = uId.Value;
                    // The new identifier is handed back to the helper through RestoreUid before
                    // the change is announced.
                    UniqueIdentifierHelper.GetInstance().RestoreUid(this._uId);
                    this.OnPropertyChanged(nameof(this.UId));
               }
          }

          /// <summary>
          /// The base implementation ignores both arguments; subclasses that accept numeric values
          /// override it.
          /// </summary>
          public virtual void SetCurrentValue(double newValue, object sender) { }

          public ParameterDataType ParameterDataFormat {
               get;
               set;
          }

          public ParameterSetterStrategy ParameterSetValueStrategy {
               get;
               internal set;
          }
          #endregion Properties

          #region MEthods

          /// <summary>
          /// Each subclass restores the values captured as defaults by its own setters.
          /// </summary>
          public abstract void Reset();

          /// <summary>
          /// Each subclass decides the text format; a subclass may return an empty string.
          /// </summary>
          public abstract string GetAsTag();

          /// <summary>
          /// Disposing only drops the reference to the owning element; event subscribers and other
          /// state are left in place.
          /// </summary>
          public void Dispose() {
               if (this._isDisposed)
                    return;

               this.Provider = null;
               this._isDisposed = true;
          }

          /// <summary>
          /// The clone keeps every serialized field, including UId and any captured defaults, and
          /// it has no Provider unless ownerToAssign is given.
          /// </summary>
          public virtual Option GetFullClone(IElement ownerToAssign = null) {
               IElement owner = Provider;
               // The owner is detached during serialization so the formatter does not walk into
               // the owning element's object graph.
               Provider = null;
               Option optClone = null;
               try {
                    // This needs a public parameterless constructor on the runtime type; the
                    // instance is replaced by the deserialized copy on success.
                    optClone = Activator.CreateInstance(this.GetType()) as Option;
                    BinaryFormatter selectedFormat = new BinaryFormatter();

                    using (MemoryStream stream = new MemoryStream()) {
                         // Serialize and then Deserialize on the same stream, with the position
                         // rewound to 0 in between, produce an independent deep copy.
                         selectedFormat.Serialize(stream, this);
                         stream.Position = 0;

                         optClone = (Option)selectedFormat.Deserialize(stream);
                    }

                    // The original's owner is put back only after serialization has succeeded.
                    Provider = owner;

                    if (ownerToAssign != null)
                         optClone.Provider = ownerToAssign;

               } catch (Exception E) {
                    // Failures are logged and not rethrown, so the caller gets whatever optClone
                    // held at that point: the freshly constructed instance if serialization
                    // failed, or null if construction itself failed.
                    Logger.Error(E);
               }

               return optClone;
          }

          #endregion Methods

          /// <summary>
          /// Returns a new empty list on every call, so callers may modify it.
          /// </summary>
          public IList<string> GetStateMemoryPaths() {
               return new List<string>();
          }

          #region IIdentificable
          /// <summary>
          /// Always reads false, and the setter discards its value.
          /// </summary>
          public bool IsNameDirty {
               get => false;
               set { }
          }

          public ElementFamilies Family => ElementFamilies.Option;

          /// <summary>
          /// Returns the same string as Name.
          /// </summary>
          public string GetDefaultName => this._parameterUserName;
          #endregion
     }
}
