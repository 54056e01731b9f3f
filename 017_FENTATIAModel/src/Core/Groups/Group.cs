/*
 * Group is a signal provider of the group family that carries a group property, the module it
 * belongs to and the driver group it was built from. GroupGears differs only by type, so gear
 * groups can be told apart through IGroupGears. The group property starts as null and is reached
 * only through its get and set pair, so it reads as null until something sets it.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Element;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.Tags;


namespace FENTATIA.Model.Core.Groups
{
    internal class Group : Core.Signals.SignalProvider, IGroup
    {        
        public Group(int? restoreId, bool? temp) : base(restoreId, temp)
        {
            Family = ElementFamilies.Group;
            OnInit();
        }

        private void OnInit()
        {
            _groupProperty = null;
            ParentModule = null;
        }

        FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty.GroupProperty _groupProperty = null;
        public FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty.GroupProperty GetGroupProperty()
        {
            return _groupProperty;
        }
        public void SetGroupProperty(FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty.GroupProperty groupProp)
        {
            _groupProperty = groupProp;
        }

        public IModule ParentModule { get; set; }
        public DriverGroup DriverGroup { get; set; }

        protected override void OnDispose()
        {
        }
    }

    internal class GroupGears : Group, IGroupGears {
        public GroupGears(int? restoreId, bool? temp) : base(restoreId, temp) {
            // Repeats the family already set by the Group constructor, so the value stays Group.
            Family = ElementFamilies.Group;
        }
    }
}
