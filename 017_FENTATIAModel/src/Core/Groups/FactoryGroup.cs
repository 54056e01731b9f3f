/*
 * Chooses the group class when groups are restored from JSON. The Dali2 gear group type yields a
 * GroupGears and every other type a plain Group, each given the same restore id and temp flag.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Groups
{
    public static class FactoryGroup
    {
        //Json Restore
        public static IGroup CreateGroupFromObjType(ObjectTypes.ObjEnum obj, int? restoreId, bool? temp)
        {
            if (obj == ObjectTypes.ObjEnum.GwDali2GroupGears) {
                return new GroupGears(restoreId, temp);
            }
            return new Group(restoreId, temp);            
        }
    }
}
