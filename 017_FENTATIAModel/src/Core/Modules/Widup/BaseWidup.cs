/*
 * Abstract base for these device modules: it derives from Module, implements IWidup, and passes id
 * and temp to Module's constructor with an empty string as the third argument.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Groups;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using System.Linq.Expressions;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal abstract class BaseWidup : Module, IWidup
    {
        public BaseWidup(int? id, bool? temp)
            : base(id, temp, "")
        {
        }

    }
}
