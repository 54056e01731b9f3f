using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using NLog;

namespace FENTATIA.Model.Core
{
    /// <summary>
    /// Base of every element of the installation (locations, modules, functions, signals and
    /// function items): identifier, family, name, revision, notes and change notification.
    /// The identifier comes from the uid manager given at construction (the shared
    /// UniqueIdentifierHelper when none is given), or is restored from a saved file.
    /// </summary>
    [Serializable]
    public abstract class AbstractElement : Interfaces.IElement
    {
        #region Fields

        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private string _description;
        private string _developerNotes;
        private bool _isDisposed;
        private bool _isInContext;
        private string _userNotes;
        private Visibilities _visibility;

        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        #endregion

        #region Constructors

        protected AbstractElement(ElementFamilies family, bool useSecondaryId = false, IUniqueIdentifierHelper uniqueIdGenerator = null)
            : this(uniqueIdGenerator)
        {
            Family = family;
            // A second identifier is taken from the same manager when asked for, so that an
            // element mapped on two objects of the controller has an id for each.
            if (useSecondaryId)
                SecondaryUId = UidManager.GetNewId();
        }

        protected AbstractElement(ElementFamilies family, int restoredId)
            : this(restoredId)
        {
            Family = family;
        }

        protected AbstractElement(IUniqueIdentifierHelper uidManager)
        {
            UidManager = uidManager ?? UniqueIdentifierHelper.GetInstance();
            OnCreate();
            UId = UidManager.GetNewId();
        }

        /// <summary>
        /// Restores a saved identifier; the shared helper is told so it never hands it out again.
        /// </summary>
        protected AbstractElement(int restoredId)
        {
            UidManager = UniqueIdentifierHelper.GetInstance();
            OnCreate();
            UId = restoredId;
            UidManager.RestoreUid(restoredId, null);
        }

        private void OnCreate()
        {
            AdditionalIds = new Dictionary<string, int>();
            _visibility = Visibilities.Visible;
            IsEnabled = true;
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Identifiers

        /// <summary>
        /// The manager that hands out the ids of this element and of the items it owns.
        /// </summary>
        public IUniqueIdentifierHelper UidManager { get; private set; }

        /// <summary>
        /// The manager that takes back ids restored from a saved file.
        /// </summary>
        protected static IUniqueIdentifierHelper TemporaryUidManager => UniqueIdentifierHelper.GetInstance();

        public int UId { get; protected set; }

        public int? SecondaryUId { get; set; }

        /// <summary>
        /// Further ids that an element owns by name (for example the ids of the hidden functions
        /// a predefined function is compiled to).
        /// </summary>
        public IDictionary<string, int> AdditionalIds { get; private set; }

        public int? GetAdditionalId(string name)
        {
            int value;
            return AdditionalIds.TryGetValue(name, out value) ? value : null;
        }

        public void SetAdditionalId(string name, int value)
        {
            AdditionalIds[name] = value;
        }

        /// <summary>
        /// With no argument a new id is taken from the uid manager; the event is raised only when
        /// the id changes.
        /// </summary>
        public void ResetUId(int? uId = null)
        {
            int newId = uId ?? UidManager.GetNewId();
            if (UId == newId)
                return;

            int previous = UId;
            UId = newId;
            if (uId.HasValue)
                UidManager.RestoreUid(newId, previous);
            OnPropertyChanged(nameof(UId));
        }

        #endregion

        #region Name

        protected static NameHelper Namer => NameHelper.GetInstance();

        protected static DescriptiveInformationHelper DescInfoHelper => DescriptiveInformationHelper.GetInstance();

        /// <summary>
        /// Builds the element's name: automatic or given by the user.
        /// </summary>
        public AbstractElementName NameDetails { get; internal set; }

        public string Name
        {
            get { return NameDetails == null ? null : NameDetails.GetName(); }
            set
            {
                if (NameDetails == null || NameDetails.GetName() == value)
                    return;

                NameDetails.SetUserDefinedName(value);
                OnSetName();
                OnPropertyChanged(nameof(Name));
            }
        }

        public string GetDefaultName => NameDetails == null ? null : NameDetails.GetAutoGeneratedName();

        public bool IsNameDirty
        {
            get { return NameDetails != null && NameDetails.IsNameDirty; }
            set
            {
                if (NameDetails != null)
                    NameDetails.IsNameDirty = value;
            }
        }

        /// <summary>
        /// Called after the user renamed the element; elements whose children carry its name in
        /// theirs mark them to be rebuilt.
        /// </summary>
        protected virtual void OnSetName()
        {
        }

        /// <summary>
        /// Only a name the user gave is saved; an automatic one is rebuilt on loading.
        /// </summary>
        public string GetNameForSerialization()
        {
            return NameDetails != null && NameDetails.IsUserDefined ? NameDetails.UserDefinedName : string.Empty;
        }

        /// <summary>
        /// A short text naming the element in logs and generated files, e.g. "Module_Rele [12] K1 Rele".
        /// </summary>
        public string GetDebugName()
        {
            var sb = new StringBuilder();
            sb.Append(Family.ToString());
            sb.Append(" [");
            sb.Append(UId.ToString(CultureInfo.InvariantCulture));
            sb.Append("] ");
            sb.Append(Name);
            return sb.ToString();
        }

        #endregion

        #region Properties

        public ElementFamilies Family { get; set; }

        public ElementRevision Revision { get; protected set; }

        public bool IsEnabled { get; internal set; }

        public bool IsInContext
        {
            get { return _isInContext; }
            set
            {
                if (_isInContext == value)
                    return;
                _isInContext = value;
                OnPropertyChanged(nameof(IsInContext));
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description == value)
                    return;
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public string UserNotes
        {
            get { return _userNotes; }
            set
            {
                if (_userNotes == value)
                    return;
                _userNotes = value;
                OnPropertyChanged(nameof(UserNotes));
            }
        }

        public string DeveloperNotes
        {
            get { return _developerNotes; }
            set
            {
                if (_developerNotes == value)
                    return;
                _developerNotes = value;
                OnPropertyChanged(nameof(DeveloperNotes));
            }
        }

        public Visibilities Visibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility == value)
                    return;
                _visibility = value;
                OnPropertyChanged(nameof(Visibility));
            }
        }

        #endregion

        #region Requests

        /// <summary>
        /// Elements that answer requests (signals, providers) override this; the base answers
        /// nothing.
        /// </summary>
        public virtual IResponse Execute(IRequest requestToExecute)
        {
            return null;
        }

        #endregion

        #region Dispose

        public bool IsDisposed => _isDisposed;

        /// <summary>
        /// Repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
                return;

            _isDisposed = true;
            OnDispose();
            _propertyChanged = null;
        }

        protected virtual void OnDispose()
        {
        }

        #endregion
    }
}
