/*
 * Holds the settings of a relay module option: fail-state flags, a wireless fail-state timeout and
 * on/off cycling values. Each setter remembers the first value ever assigned in a nullable
 * _default_ field and raises PropertyChanged only on an actual change. Reset writes the remembered
 * values back through the same setters. GetAsTag returns an empty string, so this option adds no
 * tag text.
 */
namespace FENTATIA.Model.Options {
     using System;

     using FENTATIA.Model.Common;

     /// <summary>
     /// The option must stay serializable, with a parameterless constructor, for GetFullClone to
     /// copy it.
     /// </summary>
     [Serializable]
     public class OptionReleModule : Option {

          #region Attributes

          /// <summary>
          /// The current values sit here, and the nullable fields below hold the first value
          /// assigned to each.
          /// </summary>
          private int                    _cyclingOff;
          private int                    _cyclingOn;
          private bool                   _failStateCycle;
          private bool                   _failStateMemory;
          private bool                   _failStateOff;
          private bool                   _failStateOn;
          private int                    _wirelessFailStateTOut;
          /// <summary>
          /// Each default stays null until its property is first set, and it is never overwritten
          /// afterward.
          /// </summary>
          private int?                   _default_cyclingOff = null;
          private int?                   _default_cyclingOn = null;
          private bool?                  _default_failStateCycle = null;
          private bool?                  _default_failStateMemory = null;
          private bool?                  _default_failStateOff = null;
          private bool?                  _default_failStateOn = null;
          private int?                   _default_wirelessFailStateTOut = null;

          #endregion Attributes

          #region Constructor

          /// <summary>
          /// There is no owner parameter, so Provider starts null; GetFullClone's ownerToAssign or
          /// the Owner setter can attach one later.
          /// </summary>
          public OptionReleModule() : base(OptionFamilies.Module_Rele) { }

          #endregion Constructor

          #region Properties

          /// <summary>
          /// For example, setting true and then false leaves true as the default, and Reset sets
          /// FailStateOn back to true.
          /// </summary>
          public bool FailStateOn {
               get => this._failStateOn;
               set {
                    if (!this._default_failStateOn.HasValue)
                         this._default_failStateOn = value;

                    if (this._failStateOn != value) {
                         this._failStateOn = value;
                         this.OnPropertyChanged(nameof(this.FailStateOn));
                    }
               }
          }

          /// <summary>
          /// No rule keeps FailStateOn and FailStateOff exclusive; both are stored as given.
          /// </summary>
          public bool FailStateOff {
               get => this._failStateOff;
               set {
                    if (!this._default_failStateOff.HasValue)
                         this._default_failStateOff = value;

                    if (this._failStateOff != value) {
                         this._failStateOff = value;
                         this.OnPropertyChanged(nameof(this.FailStateOff));
                    }
               }
          }

          /// <summary>
          /// The timeout's first assignment becomes its captured default.
          /// </summary>
          public int WirelessFailStateTOut {
               get => this._wirelessFailStateTOut;
               set {
                    if (!this._default_wirelessFailStateTOut.HasValue)
                         this._default_wirelessFailStateTOut = value;

                    if (this._wirelessFailStateTOut != value) {
                         this._wirelessFailStateTOut = value;
                         this.OnPropertyChanged(nameof(this.WirelessFailStateTOut));
                    }
               }
          }

          /// <summary>
          /// The first value assigned becomes the default that Reset restores.
          /// </summary>
          public bool FailStateMemory {
               get => this._failStateMemory;
               set {
                    if (!this._default_failStateMemory.HasValue)
                         this._default_failStateMemory = value;

                    if (this._failStateMemory != value) {
                         this._failStateMemory = value;
                         this.OnPropertyChanged(nameof(this.FailStateMemory));
                    }
               }
          }

          /// <summary>
          /// The default is captured on the first set, like the other fail-state flags.
          /// </summary>
          public bool FailStateCycle {
               get => this._failStateCycle;
               set {
                    if (!this._default_failStateCycle.HasValue)
                         this._default_failStateCycle = value;

                    if (this._failStateCycle != value) {
                         this._failStateCycle = value;
                         this.OnPropertyChanged(nameof(this.FailStateCycle));
                    }
               }
          }

          /// <summary>
          /// CyclingOn and CyclingOff are ints with no range check; each captures its first value.
          /// </summary>
          public int CyclingOn {
               get => this._cyclingOn;
               set {
                    if (!this._default_cyclingOn.HasValue)
                         this._default_cyclingOn = value;

                    if (this._cyclingOn != value) {
                         this._cyclingOn = value;
                         this.OnPropertyChanged(nameof(this.CyclingOn));
                    }
               }
          }

          public int CyclingOff {
               get => this._cyclingOff;
               set {
                    if (!this._default_cyclingOff.HasValue)
                         this._default_cyclingOff = value;

                    if (this._cyclingOff != value) {
                         this._cyclingOff = value;
                         this.OnPropertyChanged(nameof(this.CyclingOff));
                    }
               }
          }
          #endregion Properties

          #region Methods

          /// <summary>
          /// Only settings that were assigned at least once are restored, and each setter raises a
          /// change event only where the value differs from the default.
          /// </summary>
          public override void Reset() {
               if (_default_failStateMemory.HasValue)
                    this.FailStateMemory = _default_failStateMemory.Value;

               if (_default_failStateOff.HasValue)
                    this.FailStateOff = _default_failStateOff.Value;

               if (_default_failStateCycle.HasValue)
                    this.FailStateCycle = _default_failStateCycle.Value;

               if (_default_cyclingOn.HasValue)
                    this.CyclingOn = _default_cyclingOn.Value;

               if (_default_failStateOn.HasValue)
                    this.FailStateOn = _default_failStateOn.Value;

               if (_default_cyclingOff.HasValue)
                    this.CyclingOff = _default_cyclingOff.Value;

               if (_default_wirelessFailStateTOut.HasValue)
                    this.WirelessFailStateTOut = _default_wirelessFailStateTOut.Value;
          }

          /// <summary>
          /// This option contributes no tag text.
          /// </summary>
          public override string GetAsTag() {
               return string.Empty;
          }

          #endregion Methods
     }
}
