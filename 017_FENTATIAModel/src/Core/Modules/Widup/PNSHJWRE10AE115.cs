/*
 * Defines one WiDupline wireless relay model on BaseWidup that combines an output signal with a
 * Load group. The constructor and factory forward id and temp to the base. The overrides set the
 * identity fields and request properties under the status and relay keys. Two signals, status and
 * output, go straight on the module. Seven more are created for a Load group only when
 * CreateGroupProperty returns one.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWRE10AE115 : BaseWidup
    {
        /// <summary>
        /// Makes a new instance per call, the same as the constructor.
        /// </summary>
        public static PNSHJWRE10AE115 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWRE10AE115(id, temp);
        }

        public PNSHJWRE10AE115(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // Matches the enum member name passed to CreateModuleProperties below.
            PartNumber = "SHJWRE10AE115";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // Shares the StatusWidupDevice and WidupRelay keys with the SHJWEM16A relay models.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWRE10AE115, "StatusWidupDevice", "WidupRelay");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AE115Status);
            // Unlike the push-button signals in other files, the output signal passes no string
            // key, just like the status signal.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AE115DigOutReleDef);
            //Groups
            Groups.IGroup loadGroup = ModuleHelper.CreateGroupProperty(this, this, temp,
                Props.ObjEnum.GroupLoad,
                "Load", 0, 1, GroupType.Load);
            // With a null group the module keeps only its status and output signals.
            if (loadGroup != null)
            {
                // The seven group signals use the same set as the SHJWEM16A models: each passes a
                // null key and loadGroup as the last argument.
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE115DctkWhl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE115DctkWl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE115DctkVAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE115Dctkvarl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE115DctVl1nDef, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE115DctAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE115DctPFl1Def, null, loadGroup);
            }


        }
    }
}
