/*
 * Describes a WiDupline module that shares the "WidupWindowSensor" property category with
 * SHDWWISEN but has two switch inputs. The factory and constructor only forward id and temp. The
 * initialisers set the part number and families, then add a status signal and the switch signals,
 * all without a group.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHDWWISENIN1 : BaseWidup
    {
        public static PNSHDWWISENIN1 GetInstance(int? id, bool? temp)
        {
            return new PNSHDWWISENIN1(id, temp);
        }

        public PNSHDWWISENIN1(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHDWWISENIN1";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHDWWISENIN1, "StatusWidupDevice", "WidupWindowSensor", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWWISENIN1Status, null, null);
            // Switch inputs In1 and In2 follow the status signal. Both pass null for the extra
            // string and for the group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWWISENIN1SwitchIn1, null, null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWWISENIN1SwitchIn2, null, null);
         }

    }
}
