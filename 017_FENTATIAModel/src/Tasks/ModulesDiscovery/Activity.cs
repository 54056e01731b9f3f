/*
 * Keeps the data reported for each device found during module discovery, together with the
 * activity types that discovery uses. A device is identified by its three SIN parts, and every
 * property setter raises PropertyChanged only when the value actually changes. Once BoundElement
 * links a record to an installation module, DisplayName and Id read from and write to that module
 * instead of the local fields, and location lookups and changes also go through it.
 * DiscoveredModule adds family data and an owning submaster, from which Network and OwnerId are
 * derived, plus a list of candidate modules that is emptied whenever the binding changes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using IModule = FENTATIA.Model.Interfaces.IModule;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Tasks.ModulesDiscovery
{
    public class Activity : BaseActivity
    {
        public Activity(string name) : base (name)
        {
        }
    }
    /// <summary>
    /// Adds no behaviour to Activity; it exists only as a separate type.
    /// </summary>
    public class ActivityUserMatching : Activity
    {
        public ActivityUserMatching(string name) : base (name)
        {
        }
    }
    /// <summary>
    /// Identity is the SIN triple alone: Equals and GetHashCode ignore name, id, part number and
    /// binding.
    /// </summary>
    public abstract class Discovered : INotifyPropertyChanged
    {
        #region variables

        private int _sinH;
        private int _sinM;
        private int _sinL;
        private string _displayName;
        private string _partNumber;
        private string _firmwareRevision;
        private IModule _boundElement;
        private int _id;
        #endregion

        protected abstract void OnBoundElementChanged(IModule iModule);

        public abstract int OwnerId { get; }

        /// <summary>
        /// The value -1 marks the SIN parts and the Id as not yet known. The part number starts as
        /// "NONE", and FirmwareRevision stays null until it is assigned.
        /// </summary>
        public Discovered()
        {
            _id = -1;
            _sinH = -1;
            _sinM = -1;
            _sinL = -1;
            _displayName = string.Empty;
            _partNumber = "NONE";
            _boundElement = null;
        }

        public int SinH
        {
            get { return _sinH; }
            set 
            {
                if (_sinH != value)
                {
                    _sinH = value;
                    this.OnPropertyChanged("SinH");
                }
            }
        }

        public int SinM
        {
            get { return _sinM; }
            set
            {
                if (_sinM != value)
                {
                    _sinM = value;
                    this.OnPropertyChanged("SinM");
                }
            }
        }

        public int SinL
        {
            get { return _sinL; }
            set
            {
                if (_sinL != value)
                {
                    _sinL = value;
                    this.OnPropertyChanged("SinL");
                }
            }
        }

        /// <summary>
        /// Parts are joined low, middle, high, each padded to three digits. For example, SinL=5,
        /// SinM=12, SinH=300 gives "005.012.300". PadLeft never truncates, so an unset part (-1)
        /// appears as "0-1".
        /// </summary>
        public string GetFullSin()
        {
            return _sinL.ToString().PadLeft(3, '0') + '.' + _sinM.ToString().PadLeft(3, '0') + '.' + _sinH.ToString().PadLeft(3, '0');
        }

        public string SinAsString { get { return GetFullSin(); } }

        public string DisplayName
        {
            get 
            {
                if (BoundElement != null)
                {
                    return BoundElement.Name;
                }
                else
                {
                    return _displayName; 
                }

            }
            set
            {
                // The comparison goes through the getter, so when a module is bound it is made
                // against the module's name rather than _displayName.
                if (DisplayName != value)
                {
                    if (BoundElement != null)
                    {
                        BoundElement.Name = value;
                    }
                    else
                    {
                        _displayName = value;
                    }
                    OnPropertyChanged("DisplayName");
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
                    OnPropertyChanged("PartNumber");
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
                    OnPropertyChanged("FirmwareRevision");
                }
            }
        }

        /// <summary>
        /// Changing the binding also changes what DisplayName, OwnerId and Id return, so change
        /// notices for those properties are raised here too.
        /// </summary>
        public IModule BoundElement
        {
            get { return _boundElement; }
            set 
            { 
                if (_boundElement != value)
                {
                    _boundElement = value;
                    OnPropertyChanged("BoundElement");
                    OnPropertyChanged("DisplayName");
                    OnPropertyChanged("OwnerId");
                    OnPropertyChanged("Id");
                    // The subclass hook runs last, after every notification has been sent and the
                    // new value is stored.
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
                else
                {
                    return _id;
                }
            }

            set
            {
                // Assigning the value the property already returns does nothing, even when a
                // module is bound. Only an actual change to a bound record reaches the throw.
                if (Id != value)
                {
                    if (BoundElement != null)
                    {
                        throw new Exception("Try to modify an installation ID in discovery");
                    }
                    else
                    {
                        _id = value;
                        OnPropertyChanged("Id");
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 both when no module is bound and when the bound module has no current
        /// location.
        /// </summary>
        public int GetLocationId()
        {
            if (BoundElement == null)
            {
                return 0;
            }
            ISignalProvider e = BoundElement;
            if (e.CurrentLocation == null)
            {
                return 0;
            }
            return e.CurrentLocation.UId;
        }
        
        /// <summary>
        /// Mirrors GetLocationId, but returns an empty string for the unbound and no-location
        /// cases.
        /// </summary>
        public string GetLocationName()
        {
            if (BoundElement == null)
            {
                return string.Empty;
            }
            ISignalProvider e = BoundElement;
            if (e.CurrentLocation == null)
            {
                return string.Empty;
            }

            return e.CurrentLocation.Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public override bool Equals(object obj)
        {
            Discovered d = obj as Discovered;
            if (d == null)
            {
                return false;
            }
            if (d.SinH == this.SinH && d.SinM == this.SinM && d.SinL == this.SinL)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing when unbound. If locId does not resolve to an ILocation, the 'as' cast
        /// yields null and the module's location is cleared. The change is then written back
        /// through the installation's Update.
        /// </summary>
        public void SetLocationId(int locId)
        {
            if (_boundElement != null)
            {
                FENTATIA.Model.Installation.Installation i = FENTATIA.Model.Installation.Installation.GetInstance();
                ILocation newLoc = i[locId] as ILocation;
                _boundElement.CurrentLocation = newLoc;
                i.Update(_boundElement, null, false);
            }
        }

        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so this is the plain sum of the three
            // parts. Equal triples therefore hash equally, and permutations such as (1,2,3) and
            // (3,2,1) share a hash.
            return SinH.GetHashCode() + SinL.GetHashCode() + SinM.GetHashCode();
        }
    }
    public class DiscoveredModule : Discovered
    {
        #region variables
        private int _family;
        private int _subFamily;
        private DiscoveredSubmaster _subMaster;
        #endregion
        
        /// <summary>
        /// Family and SubFamily start at -1, meaning not yet reported.
        /// </summary>
        public DiscoveredModule(DiscoveredSubmaster subMaster)
        {
            _family = -1;
            _subFamily = -1;
            _subMaster = subMaster;
            this.MatchingModules = new List<IModule>();
        }

        public int Family
        {
            get { return _family; }
            set
            {
                if (_family != value)
                {
                    _family = value;
                    OnPropertyChanged("Family");
                }
            }
        }

        public int SubFamily
        {
            get { return _subFamily; }
            set
            {
                if (_subFamily != value)
                {
                    _subFamily = value;
                    OnPropertyChanged("SubFamily");
                }
            }
        }

        /// <summary>
        /// Parses the string form. Convert.ToByte throws for non-numeric text or values above 255,
        /// and returns 0 for null.
        /// </summary>
        public byte GetFirmwareRevision()
        {
            return Convert.ToByte(FirmwareRevision);
        }

        public DiscoveredSubmaster SubMaster
        {
            get { return _subMaster; }
            set
            {
                if (SubMaster != value)
                {
                    _subMaster = value;
                    OnPropertyChanged("SubMaster");
                }
            }
        }

        /// <summary>
        /// Derived from the submaster, so assignments are discarded. NotifySubMasterUpdate raises
        /// the change notice for it.
        /// </summary>
        public string Network
        {
            get { return SubMaster.OwnedNetwork; }
            set { }
        }

        public IList<IModule> MatchingModules { get; private set; }

        /// <summary>
        /// Reads SubMaster.Id, so a SubMaster must be set before this property is read.
        /// </summary>
        public override int OwnerId
        {
            get { return SubMaster.Id; }
        }

        /// <summary>
        /// Binding or unbinding a module invalidates the candidate matches, so the list is emptied.
        /// </summary>
        protected override void OnBoundElementChanged(IModule iModule)
        {
            MatchingModules.Clear();
            OnPropertyChanged("MatchingModules");
        }

        /// <summary>
        /// Network and OwnerId have no stored values of their own. Call this after the submaster's
        /// network or id changes so that bound views refresh.
        /// </summary>
        public void NotifySubMasterUpdate()
        {
            OnPropertyChanged("Network");
            OnPropertyChanged("OwnerId");
        }

        /// <summary>
        /// Raises a notification only when the module was actually in the candidate list.
        /// </summary>
        internal void RemoveFromCandidate(IModule iModule)
        {
            if (this.MatchingModules.Contains(iModule))
            {
                this.MatchingModules.Remove(iModule);
                OnPropertyChanged("MatchingModules");
            }
        }
    }
}
