/*
 * Defines a Dupline module with part number B4X_LS4 by overriding three setup hooks: one for
 * module identity, one for its properties and one for its signals. GetInstance is a factory that
 * only calls the constructor. The signal hook creates four push-button inputs and four LED outputs
 * through ModuleHelper. It passes the temp flag on unchanged, so these signals follow whatever
 * temp setting the module was built with.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNB4XLS4 : BaseDupline
    {
        //=============================================================================
        //=============================================================================
        public static PNB4XLS4 GetInstance(int? id, bool? temp) => new PNB4XLS4(id, temp);
        //=============================================================================
        public PNB4XLS4(int? id, bool? temp) : base(id, temp) { }
        //=============================================================================
        protected override void OnInitModule()
        {
            // The part number string, the light-switch element family and the simple Dupline
            // network family identify this module.
            PartNumber = "B4X_LS4";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SimpleDupline;
        }
        //=============================================================================
        protected override void OnInitProperties()
        {
            // Properties come from the B4XLS4 object type, with the same status argument that the
            // other Dupline modules in this document use.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B4XLS4, "StatusSmartDevice");
        }
        //=============================================================================
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // There is one push input per numbered button, each with the SimplePush argument. The
            // four LED outputs below use SimpleFastOUT instead.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4PushButtonIn1, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4PushButtonIn2, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4PushButtonIn3, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4PushButtonIn4, "SimplePush");

            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4DigOutLedOut1, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4DigOutLedOut2, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4DigOutLedOut3, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4DigOutLedOut4, "SimpleFastOUT");

        }
    }
}
