using System.Xml.Serialization;
using static FENTATIA.Common.Used;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Element;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty;

namespace FENTATIA.Model.Core
{
    /// <summary>
    /// Base abstract for all other classes like module, 
	/// signal and location.
	/// It provides a base set of properties.
	/// Also it provides reference information about 'UId'
	/// and 'Parent'
    /// </summary>
    public abstract class Element : IElement
    {

        #region Public properties

        /// <summary>
        /// unique identifier ID of the element
        /// </summary>
        public int UId { get; set; }

        public ElementDataTool ToolElement { get; set; }

        /// <summary>
        /// Id for default name based on type
        /// </summary>
        public string DefName { get; set; }


        /// <summary>
        /// Undo rule for the properties below: while DisableUndo is false, each setter also copies
        /// the new value into its ...Undo twin, so the saved undo point follows every edit. While
        /// DisableUndo is true the twin keeps the old value, and ElementHelper.ApplyUndo can
        /// restore it.
        /// </summary>
        public string Path { get; set; }

        public ObjectTypes.ObjEnum ObjectType { get; set; }

        /// <summary>
        /// Element Family
        /// </summary>
        public ElementFamilies Family { get; set; }

        public Visibilities Visibility { get; set; }

        public bool IsEnabled { get; internal set; }

        public bool DisableUndo { get; set; }

        public IElement ParentLocUndo { get; set; }
        private IElement _ParentLoc;
        public IElement ParentLoc
        {
            get { return _ParentLoc; }
            set
            {
                _ParentLoc = value;
                if (DisableUndo == false)
                    ParentLocUndo = ParentLoc;
            }
        }

        public IElement ParentModUndo { get; set; }
        private IElement _ParentMod;
        public IElement ParentMod
        {
            get { return _ParentMod; }
            set
            {
                _ParentMod = value;
                if (DisableUndo == false)
                    ParentModUndo = ParentMod;
            }
        }

        public IElement ProviderUndo { get; set; }
        private IElement _Provider;
        public IElement Provider
        {
            get { return _Provider; }
            set
            {
                _Provider = value;
                if (DisableUndo == false)
                    ProviderUndo = Provider;
            }
        }

        public string NameUndo { get; set; }
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                if (DisableUndo == false)
                    NameUndo = Name;
            }
        }

        public string NoteUndo { get; set; }
        private string _Note;

        public string Note
        {
            get { return _Note; }
            set
            {
                _Note = value;
                if (DisableUndo == false)
                    NoteUndo = Note;
            }
        }

        #endregion

        #region Constructors


        /// <summary>
        /// Initializes a new instance of Element
        /// </summary>
        /// <param name="id">Specifiy the default ID
        /// set it to null to let automatic ID selection
        /// </param>
        protected Element(int? id, bool? temp)
        {
            // With no explicit id a new one is taken from the shared IdHelper. The temp flag is
            // passed on to it, and ElementHelper.ReplaceTemporaryId later swaps any negative id
            // for a permanent one.
            UId = id ?? IdGenerator.GetNewId(temp);
            Visibility = Visibilities.Visible;
            IsEnabled = true;
        }
        #endregion

        /// <summary>
        /// Apply undo data
        /// </summary>
        public virtual void OnApplyUndo()
        {
        }

        /// <summary>
        /// Get the undo status last save vs current
        /// </summary>
        public virtual bool OnGetUndoStatus(bool allign = true)
        {
            return false;
        }

        #region Property name and description / signal property

        /// <summary>
        /// Get the property for the element's name.
        /// </summary>
        public NameProperty PropName { get; internal set; }

        /// <summary>
        /// sibroutine for set internal property
        /// </summary>
        /// <param name="propName">value to set</param>
        public void SetNameProperty(NameProperty propName, bool init)
        {
            PropName = propName;
            if(init)
                {
                DefName = PropName.DefName.Value;
                Name = PropName.Name.Value;
                Note = PropName.Note.Value;
            }
        }


        /// <summary>
        /// The display name is overwritten only when loadOnName is set. Otherwise a name the user
        /// changed is kept.
        /// </summary>
        public void UpdateDefaultName(string dName, bool loadOnName  = false)
        {
            DefName = dName;
            if (loadOnName)
                Name = dName;
        }


        /// <summary>
        /// return the partnumber of the element (not ot be confused with the 
        /// ordering number)
        /// </summary>
        /// <returns></returns>
        public string GetPartNumber()
        {
            return ToolElement.PartNumber;
        }

        /// <summary>
        /// Get/Set Used flags
        /// </summary>
        /// <param name="val"></param>
        public void SetUsedStatus(int val)
        {
            ToolElement.Used = val;
        }

        public UsedEnum GetUsedStatus()
        {
            return (UsedEnum)ToolElement.Used;
        }

        public AddressStatusEnum AddressStatus { get; set; }
        #endregion

        /// <summary>
        /// signal creation status
        /// </summary>
        public bool CreatedOk { get; set; }

        public int FamilyIndex { get; set; }
        /// <summary>
        /// A FamilyIndex of zero or below always gives an empty string, so subclasses are asked
        /// only for positive indexes.
        /// </summary>
        public string GetFamilyIndex()
        {
            if (FamilyIndex > 0)
                return OnGetFamilyIndex();
            return string.Empty;
        }

        protected virtual string OnGetFamilyIndex()
        {
            return string.Empty;
        }

        #region Dispose
        private bool _isDisposed;
        /// <summary>
        /// A second call does nothing, so OnDispose runs at most once per instance.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
                return;
            _isDisposed = true;
            OnDispose();
        }

        protected abstract void OnDispose();
        #endregion

        #region misc instance

        private IdHelper IdGenerator
        {
            get { return IdHelper.GetInstance(); }
        }

        internal static FENTATIA.Model.Project.Project Project
        {
            get { return FENTATIA.Model.Project.Project.GetInstance(); }
        }

        protected static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace
        {
            get { return FENTATIA.Model.WorkSpace.WorkSpace.Instance; }
        }

        #endregion
        /// <summary>
        /// Reference members such as ToolElement, the parent links and PropName are shared with the
        /// copy, not duplicated.
        /// </summary>
        public Element ShallowCopy()
        {
            return (Element)this.MemberwiseClone();

        }


    }
}
