/*
 * Defines one WiDupline wireless relay model on BaseWidup, supplying its part number, families,
 * properties and signals through three overrides. Construction only forwards id and temp to the
 * base class. Properties are requested under the StatusWidupDevice and WidupRelay keys. Only one
 * signal, the status signal, sits directly on the module. Seven more are created for a Load group,
 * and only when CreateGroupProperty returns one.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWEM16A115 : BaseWidup
    {
        /// <summary>
        /// Creates a new instance per call with no extra setup beyond the constructor.
        /// </summary>
        public static PNSHJWEM16A115 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWEM16A115(id, temp);
        }

        public PNSHJWEM16A115(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // Matches the enum member name used for properties below.
            PartNumber = "SHJWEM16A115";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // WidupRelay is the same key used by PNSHJWEM16A230 and the SHJWRE10AE models, which
            // therefore share property keys with this one.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWEM16A115, "StatusWidupDevice", "WidupRelay");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWEM16A115Status);
            //Groups
            Groups.IGroup loadGroup = ModuleHelper.CreateGroupProperty(this, this, temp,
                Props.ObjEnum.GroupLoad,
                "Load", 0, 1, GroupType.Load);
            // If no group comes back, the module ends up with the status signal alone.
            if (loadGroup != null)
            {
                // Seven group signals follow, each with a null key and loadGroup as the last
                // argument; the two SHJWD200 dimmer files add only four of the matching kinds,
                // with no VA, var or PF members.
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A115DctkWhl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A115DctkWl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A115DctkVAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A115Dctkvarl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A115DctVl1nDef, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A115DctAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A115DctPFl1Def, null, loadGroup);
            }

        }
    }
}
