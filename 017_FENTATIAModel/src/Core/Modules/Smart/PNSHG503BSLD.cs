/*
 * Describes one SmartDupline IGlassDimmer module whose setup repeats the other dimmer types apart
 * from its part number and enum members. It has properties under "SHGdimmer", a status signal,
 * four "SGHdimmerInput" push-button inputs and four LED outputs. Construction passes id and temp
 * straight to BaseSmart, and each override either assigns fields or calls ModuleHelper with this
 * instance.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHG503BSLD : BaseSmart
    {
        #region Static Methods

        /// <summary>
        /// Each call allocates a new object; callers get no shared instance.
        /// </summary>
        public static PNSHG503BSLD GetInstance(int? id, bool? temp)
        {
            return new PNSHG503BSLD(id, temp);
        }

        #endregion Static Methods

        #region Public Constructors

        public PNSHG503BSLD(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void OnInitModule()
        {
            PartNumber = "SHG503BSLD";
            Family = ElementFamilies.Module__IGlassDimmer;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // Both strings are shared across the dimmer types; only the enum member is specific to
            // this module.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG503BSLD, "StatusSmartDevice", "SHGdimmer");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDStatus, null, null, 1);

            // PushButtonIn
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDPushButtonIn1, "SGHdimmerInput", null, 1);
            // All four inputs carry the same name string and last argument; adding one requires a
            // matching ObjEnum member.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDPushButtonIn2, "SGHdimmerInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDPushButtonIn3, "SGHdimmerInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDPushButtonIn4, "SGHdimmerInput", null, 1);

            // DigOutLedOut
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDDigOutLedOut1, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDDigOutLedOut2, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDDigOutLedOut3, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BSLDDigOutLedOut4, null, null, 1);
        }

        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Constant, returned for any instance.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }

        #endregion Protected Methods
    }
}
