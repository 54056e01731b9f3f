/*
 * Defines a single WiDupline wireless module on top of BaseWidup. GetInstance and the constructor
 * only forward id and temp. The three overridden initialisers set the part number and both
 * families, build the module properties under "StatusWidupDevice" and "WidupRepeater", and add one
 * status signal.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Groups;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSBP2WREP230 : BaseWidup
    {
        public static PNSBP2WREP230 GetInstance(int? id, bool? temp)
        {
            return new PNSBP2WREP230(id, temp);
        }

        public PNSBP2WREP230(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SBP2WREP230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;

        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBP2WREP230, "StatusWidupDevice", "WidupRepeater", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The status signal is the only signal here. It gets null for the extra string and for
            // the group argument, because this module creates no group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBP2WREP230Status, null, null);
        }

    }
}
