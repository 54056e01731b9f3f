/*
 * A device found during discovery, identified by three SIN parts, that can be bound to a module of
 * the installation. While it is bound, DisplayName and Id read from and write to that module.
 * Changing the binding raises PropertyChanged for every property that depends on it, then calls
 * the subclass hook. Equality uses only the SIN parts, so two objects for the same device compare
 * equal whatever their binding. The location helpers read the bound module's location, and
 * SetLocationId writes one back through the installation.
 */
using System;
using System.ComponentModel;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.WirelessOrphansDiscovery
{
    public abstract class Discovered : INotifyPropertyChanged
    {
        #region Fields

        private int _sinH;
        private int _sinM;
        private int _sinL;
        private string _displayName;
        private string _partNumber;
        private string _firmwareRevision;
        private Model.Interfaces.IModule _boundElement;
        private int _id;
        #endregion
        public abstract int OwnerId { get; }

        #region Ctor
        public Discovered()
        {
            // All numeric identifiers start at -1, meaning not yet set; FirmwareRevision stays
            // null.
            _id = -1;
            _sinH = -1;
            _sinM = -1;
            _sinL = -1;
            _displayName = string.Empty;
            _partNumber = "NONE";
            _boundElement = null;
        }
        #endregion

        #region Properties

        public int SinH
        {
            get { return _sinH; }
            set { if (_sinH != value) { _sinH = value; OnPropertyChanged(nameof(SinH)); } }
        }

        public int SinM
        {
            get { return _sinM; }
            set { if (_sinM != value) { _sinM = value; OnPropertyChanged(nameof(SinM)); } }
        }

        public int SinL
        {
            get { return _sinL; }
            set { if (_sinL != value) { _sinL = value; OnPropertyChanged(nameof(SinL)); } }
        }

        /// <summary>
        /// Formats the parts as low, middle, high, each padded to three digits; SinL 5, SinM 12 and
        /// SinH 123 give "005.012.123".
        /// </summary>
        public string GetFullSin()
        {
            return _sinL.ToString().PadLeft(3, '0') + "." + _sinM.ToString().PadLeft(3, '0') + "." + _sinH.ToString().PadLeft(3, '0');
        }

        public string SinAsString => GetFullSin();

        public string DisplayName
        {
            get
            {
                if (BoundElement != null)
                {
                    return BoundElement.Name;
                }
                return _displayName;
            }
            set
            {
                // NOTE:do not intercept a null assignment
                // this is valid when the user pushes an empty name

                if (DisplayName != value)
                {
                    // The comparison above reads the getter, so while the object is bound it
                    // checks the module's name. The new name then goes to the module, and the
                    // local field is left unchanged.
                    if (BoundElement != null)
                    {
                        BoundElement.Name = value;
                    }
                    else
                    {
                        _displayName = value;
                    }
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (_partNumber != value)
                {
                    _partNumber = value;
                    OnPropertyChanged(nameof(PartNumber));
                }
            }
        }

        public string FirmwareRevision
        {
            get { return _firmwareRevision; }
            set
            {
                if (_firmwareRevision != value)
                {
                    _firmwareRevision = value;
                    OnPropertyChanged(nameof(FirmwareRevision));
                }
            }
        }

        public Model.Interfaces.IModule BoundElement
        {
            get
            {
                return _boundElement;
            }
            set
            {
                if (_boundElement != value)
                {
                    // DisplayName, OwnerId and Id all read through the binding, so their
                    // notifications are raised here; the subclass hook runs last, with the new
                    // value already in place.
                    _boundElement = value;
                    OnPropertyChanged(nameof(BoundElement));
                    OnPropertyChanged(nameof(DisplayName));
                    OnPropertyChanged(nameof(OwnerId));
                    OnPropertyChanged(nameof(Id));
                    OnBoundElementChanged(_boundElement);
                }
            }
        }

        public int Id
        {
            get
            {
                if (BoundElement != null)
                {
                    return BoundElement.UId;
                }
                return _id;
            }
            set
            {
                if (Id != value)
                {
                    // A bound object takes its Id from the module's UId; assigning a different
                    // value while bound throws instead of changing it.
                    if (BoundElement != null)
                    {
                        throw new Exception("Try to modify an installation ID in discovery");
                    }
                    else
                    {
                        _id = value;
                        OnPropertyChanged(nameof(Id));
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when nothing is bound or the bound module has no current location; otherwise
        /// returns the location's UId, read through the module as an ISignalProvider.
        /// </summary>
        public int GetLocationId()
        {
            if (BoundElement == null)
            {
                return 0;
            }
            var signalProvider = BoundElement as ISignalProvider;
            if (signalProvider.CurrentLocation == null)
            {
                return 0;
            }
            return signalProvider.CurrentLocation.UId;
        }

        /// <summary>
        /// Same lookup as GetLocationId, returning an empty string where that method returns 0.
        /// </summary>
        public string GetLocationName()
        {
            if (BoundElement == null)
            {
                return string.Empty;
            }
            var signalProvider = BoundElement as ISignalProvider;
            if (signalProvider.CurrentLocation == null)
            {
                return string.Empty;
            }
            return signalProvider.CurrentLocation.Name;
        }
        #endregion

        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Abstract methods

        protected abstract void OnBoundElementChanged(Model.Interfaces.IModule iModule);
        #endregion

        #region Comparison and sorting support

        /// <summary>
        /// Compares only SinH, SinM and SinL, so any two Discovered objects with the same three
        /// parts are equal, whether bound or not.
        /// </summary>
        public override bool Equals(object obj)
        {
            Discovered dObj = obj as Discovered;
            if (dObj == null) return false;
            return dObj.SinH == SinH
                && dObj.SinM == SinM
                && dObj.SinL == SinL;
        }
        /// <summary>
        /// A sum of the three parts; equal SINs always give equal sums, which keeps this consistent
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SinH.GetHashCode() + SinL.GetHashCode() + SinM.GetHashCode();
        }

        /// <summary>
        /// Does nothing when unbound. Otherwise it looks up locId in the installation and assigns
        /// the result as the module's location, which is null if that id is not an ILocation. It
        /// then passes the module to Installation.Update; no PropertyChanged is raised here.
        /// </summary>
        public void SetLocationId(int locId)
        {
            if (_boundElement != null)
            {
                var i = Installation.Installation.GetInstance();
                var location = i[locId] as Model.Interfaces.ILocation;
                _boundElement.CurrentLocation = location;
                i.Update(_boundElement, null, false, false);

            }
        }
        #endregion
    }
}
