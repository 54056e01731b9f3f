/*
 * Describes one BaseSmart module type by overriding the base class's hooks. OnInitModule fills in
 * its part number, element family and SmartDupline network family. OnInitProperties builds its
 * properties from the BSNANEU object type, and OnInitGroupAndSignals creates a status signal and a
 * wind-speed definition signal. The consumption and minimum bus voltage hooks return fixed
 * constants.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Smart
{
    class PNBSNANEU : BaseSmart
    {
        #region Constructors

        /// <summary>
        /// Static factory that does nothing beyond the public constructor, which hands id and temp
        /// unchanged to BaseSmart.
        /// </summary>
        public static PNBSNANEU GetInstance(int? id, bool? temp) => new PNBSNANEU(id, temp);

        public PNBSNANEU(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion

        #region Methods

        #region Init

        protected override void OnInitModule()
        {
            PartNumber = "BSN_ANE_U";
            Family = ElementFamilies.Module__WindSensor;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties() =>
            ModuleHelper.CreateModuleProperties(this, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSNANEU, "StatusSmartDevice", "SinSimple");

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSNANEUStatus);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSNANEUWindSpeedDef);
        }

        #endregion

        #region GetConsumption

        protected override double OnGetConsumption() => 2;

        #endregion

        #region GetMinBusVoltage

        protected override double OnGetMinBusVoltage() => 4.5;

        #endregion

        #endregion
    }
}
