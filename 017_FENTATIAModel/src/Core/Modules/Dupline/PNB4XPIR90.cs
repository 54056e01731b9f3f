/*
 * Defines a Dupline module with part number B4X_PIR90. It fills in the same three hooks as the
 * other Dupline modules: identity, properties built from the B4XPIR90 object type, and signals. It
 * differs from the light-switch module only in its family and its smaller signal set, which is one
 * fast input and two LED outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNB4XPIR90 : BaseDupline
    {
        //=============================================================================
        //=============================================================================
        public static PNB4XPIR90 GetInstance(int? id, bool? temp) => new PNB4XPIR90(id, temp);
        //=============================================================================
        public PNB4XPIR90(int? id, bool? temp) : base(id, temp) { }
        //=============================================================================
        protected override void OnInitModule()
        {
            PartNumber = "B4X_PIR90";
            // Uses the motion-detector element family, while the network family stays simple
            // Dupline, as with the other Dupline modules.
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SimpleDupline;
        }
        //=============================================================================
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B4XPIR90, "StatusSmartDevice");
        }
        //=============================================================================
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The single alarm input uses SimpleFastIN rather than the SimplePush argument of the
            // light-switch inputs. The two LED outputs share SimpleFastOUT.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XPIR90PirAlarmDef, "SimpleFastIN");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XPIR90DigOutLedOut1, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XPIR90DigOutLedOut2, "SimpleFastOUT");
        }
    }
}
