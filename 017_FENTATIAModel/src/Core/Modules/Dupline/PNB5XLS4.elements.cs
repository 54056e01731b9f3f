/*
 * Defines the B5X_LS4 light-switch module for the SimpleDupline network by overriding three
 * initialisation hooks of BaseDupline. One hook sets the part number and the two family values.
 * One builds the module's properties from ObjEnum.B5XLS4 with the StatusSmartDevice string. The
 * third creates its eight signals through ModuleHelper. GetInstance and the constructor only hand
 * id and temp to the base, and the temp argument of OnInitGroupAndSignals reaches every signal
 * call unchanged.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNB5XLS4 : BaseDupline
    {
        /// <summary>
        /// Builds a new object on every call; no instance is cached or reused.
        /// </summary>
        public static PNB5XLS4 GetInstance(int? id, bool? temp)
            => new PNB5XLS4(id, temp);

        public PNB5XLS4(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "B5X_LS4";

            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B5XLS4, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Push-button inputs 1 to 4 use the SimplePush kind, then LED outputs 1 to 4 use
            // SimpleFastOUT.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4PushButtonIn1, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4PushButtonIn2, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4PushButtonIn3, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4PushButtonIn4, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4DigOutLedOut1, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4DigOutLedOut2, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4DigOutLedOut3, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4DigOutLedOut4, "SimpleFastOUT");
        }
    }
}
