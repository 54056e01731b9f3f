using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    /// <summary>
    /// Définit un module pour le diagnostique d'un capteur
    /// </summary>
    public class DiagnosticModuleData : BaseViewModel
    {
        #region Field

        /// <summary>
        /// These fields are set only through the property setters, so each change raises
        /// PropertyChanged.
        /// </summary>
        private int _moduleId;
        private string _moduleName;
        private string _sinAddress;
        private string _llp;
        private bool _isChecked;

        /// <summary>
        /// Each of the seven fault flags below is independent, so a module can report several
        /// faults at once.
        /// </summary>
        private bool _isPowVoltageDropError;
        private bool _isDuplineVoltageDrop;
        private bool _isBaseHolderFault;
        private bool _isLocalButtonFault;
        private bool _isInCalibrationError;
        private bool _isSensorElementDamaged;
        private bool _isCrossTalkError;
        #endregion Field

        #region Properties

        /// <summary>
        /// Récupère ou définit l'identifiant du capteur
        /// </summary>
        public int ModuleId
        {
            // A change of id also changes equality and the hash code. See Equals.
            set
            {
                // PropertyChanged is raised only when the value really differs, which keeps the
                // bound UI from refreshing on repeated identical writes.
                if (_moduleId != value)
                {
                    _moduleId = value;
                    OnPropertyChanged("ModuleId");
                }
            }

            get
            {
                return _moduleId;
            }
        }

        /// <summary>
        /// Récupère ou définit le nom du capteur
        /// </summary>
        public string ModuleName
        {
            set
            {
                // String != compares content, not references, so assigning an equal string built
                // elsewhere raises no notification. A change from null to an empty string does
                // raise one.
                if (_moduleName != value)
                {
                    _moduleName = value;
                    OnPropertyChanged("ModuleName");
                }
            }

            get
            {
                return _moduleName;
            }
        }

        /// <summary>
        /// Récupère ou définit l'adresse sin du capteur
        /// </summary>
        public string SinAddress
        {
            set
            {
                if (_sinAddress != value)
                {
                    _sinAddress = value;
                    OnPropertyChanged("SinAddress");
                }
            }

            get
            {
                return _sinAddress;
            }
        }

        /// <summary>
        /// Récupère ou définit la valeur LLP du capteur
        /// </summary>
        public string Llp
        {
            set
            {
                if (_llp != value)
                {
                    _llp = value;
                    OnPropertyChanged("Llp");
                }
            }

            get
            {
                return _llp;
            }

        }

        /// <summary>
        /// Récupère ou définit si le module est coché, actif
        /// </summary>
        public bool IsChecked
        {
            // Only this flag marks the module as selected. The fault flags do not affect it.
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }

            get
            {
                return _isChecked;
            }
        }

        #region Alarm error

        /// <summary>
        /// Récupère le texte d'erreur pour power voltage drop error
        /// </summary>
        public string TxtPowVoltageDropError => ModelLabels.PowVoltageDropError.Localize();

        /// <summary>
        /// Récupère le texte d'erreur pour dupline voltage drop
        /// </summary>
        public string TxtDuplineVoltageDrop => ModelLabels.DuplineVoltageDrop.Localize();

        /// <summary>
        /// Récupère le texte d'erreur pour base holder fault
        /// </summary>
        public string TxtBaseHolderFault => ModelLabels.BaseHolderFault.Localize();

        /// <summary>
        /// Récupère le texte d'erreur pour local button fault
        /// </summary>
        public string TxtLocalButtonFault => ModelLabels.LocalButtonFault.Localize();

        /// <summary>
        /// Récupère le texte d'erreur pour calibration error
        /// </summary>
        public string TxtCalibrationError => ModelLabels.CalibrationError.Localize();

        /// <summary>
        /// Récupère le texte d'erreur pour sensor element damaged
        /// </summary>
        public string TxtSensorElementDamaged => ModelLabels.SensorElementDamaged.Localize();

        /// <summary>
        /// Récupère le texte d'erreur pour corss talk error
        /// </summary>
        public string TxtCrossTalkError => ModelLabels.CrossTalkError.Localize();

        /// <summary>
        /// Récupère ou définit si le module possède l'erreur de PowVoltageDrop
        /// </summary>
        public bool IsPowVoltageDropError
        {
            // Each fault setter follows the same compare-then-notify rule as the identity
            // properties.
            set
            {
                if (_isPowVoltageDropError != value)
                {
                    _isPowVoltageDropError = value;
                    OnPropertyChanged("IsPowVoltageDropError");
                }
            }

            get
            {
                return _isPowVoltageDropError;
            }
        }

        /// <summary>
        /// Récupère ou définit si le module possède l'erreur de DuplineVoltageDrop
        /// </summary>
        public bool IsDuplineVoltageDrop
        {
            set
            {
                if (_isDuplineVoltageDrop != value)
                {
                    _isDuplineVoltageDrop = value;
                    OnPropertyChanged("IsDuplineVoltageDrop");
                }
            }

            get
            {
                return _isDuplineVoltageDrop;
            }
        }

        /// <summary>
        /// Récupère ou définit si le module possède l'erreur de BaseHolderFault
        /// </summary>
        public bool IsBaseHolderFault
        {
            set
            {
                if (_isBaseHolderFault != value)
                {
                    _isBaseHolderFault = value;
                    OnPropertyChanged("IsBaseHolderFault");
                }
            }

            get
            {
                return _isBaseHolderFault;
            }
        }

        /// <summary>
        /// Récupère ou définit si le module possède l'erreur de LocalButtonFault
        /// </summary>
        public bool IsLocalButtonFault
        {
            set
            {
                if (_isLocalButtonFault != value)
                {
                    _isLocalButtonFault = value;
                    OnPropertyChanged("IsLocalButtonFault");
                }
            }

            get
            {
                return _isLocalButtonFault;
            }
        }

        /// <summary>
        /// Récupère ou définit si le module possède l'erreur de InCalibrationError
        /// </summary>
        public bool IsInCalibrationError
        {
            set
            {
                if (_isInCalibrationError != value)
                {
                    _isInCalibrationError = value;
                    OnPropertyChanged("IsInCalibrationError");
                }
            }

            get
            {
                return _isInCalibrationError;
            }
        }

        /// <summary>
        /// Récupère ou définit si le module possède l'erreur de SensorElementDamaged
        /// </summary>
        public bool IsSensorElementDamaged
        {
            set
            {
                if (_isSensorElementDamaged != value)
                {
                    _isSensorElementDamaged = value;
                    OnPropertyChanged("IsSensorElementDamaged");
                }
            }

            get
            {
                return _isSensorElementDamaged;
            }
        }

        /// <summary>
        /// Récupère ou définit si le module possède l'erreur de CrossTalkError
        /// </summary>
        public bool IsCrossTalkError
        {
            set
            {
                if (_isCrossTalkError != value)
                {
                    _isCrossTalkError = value;
                    OnPropertyChanged("IsCrossTalkError");
                }
            }

            get
            {
                return _isCrossTalkError;
            }
        }

        #endregion Alarm error

        #endregion Properties

        /// <summary>
        /// Two modules are equal when their ModuleId matches, whatever their name, address or fault
        /// flags. Lists and selections therefore treat a refreshed object with the same id as the
        /// same module.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is DiagnosticModuleData other))
                return false;

            return ModuleId == other.ModuleId;
        }

        /// <summary>
        /// The hash comes from ModuleId alone so that it agrees with Equals. ModuleId has a public
        /// setter, so changing it while the object is in a hashed collection leaves it under its
        /// old hash, and lookups will miss it.
        /// </summary>
        public override int GetHashCode()
        {
            return ModuleId.GetHashCode();
        }

        /// <summary>
        /// The operator follows the same id rule as Equals. Two null references compare equal, and
        /// a null compared with an instance is never equal.
        /// </summary>
        public static bool operator ==(DiagnosticModuleData a, DiagnosticModuleData b)
        {
            if (ReferenceEquals(a, b))
                return true;
            // Casting to object forces a reference null check. Comparing a or b to null here would
            // call this operator again and recurse without end.
            if ((object)a == null || (object)b == null)
                return false;

            return a.ModuleId == b.ModuleId;
        }

        /// <summary>
        /// Inequality is defined as the negation of == so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(DiagnosticModuleData obj1, DiagnosticModuleData obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
