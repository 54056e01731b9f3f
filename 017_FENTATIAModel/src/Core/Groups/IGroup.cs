/*
 * A signal-providing group element with a parent module and a driver group, whose group property
 * is read and replaced through a get and set method pair.
 */
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;

namespace FENTATIA.Model.Core.Groups
{
    public interface IGroup : ISignalProvider
    {
        GroupProperty GetGroupProperty();
        void SetGroupProperty(GroupProperty groupProp);

        IModule ParentModule { get; set; }
        DriverGroup DriverGroup { get; set; }
    }
}
