/*
 * Defines a BaseSmart module in the display family on the SmartDupline network. It creates its
 * properties from the SBP2DI48524 object type, along with a status signal and a display signal.
 * Consumption and minimum bus voltage hooks return constants.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Smart
{
    class PnSb2Di48524 : BaseSmart
    {
        #region Constructors

        public static PnSb2Di48524 GetInstance(int? id, bool? temp) => new PnSb2Di48524(id, temp);

        public PnSb2Di48524(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion

        #region Methods

        #region Init

        protected override void OnInitModule()
        {
            PartNumber = "SBP2DI48524";
            Family = ElementFamilies.Module__Display;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Block body with the same effect as the expression-bodied versions in the other modules.
        /// The last string here is SB2DI48524, where the others pass SinSimple, PirBlue or DaliT8.
        /// </summary>
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBP2DI48524, "StatusSmartDevice", "SB2DI48524");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The status signal is created before the display signal, and neither passes a name
            // string or an index.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBP2DI48524Status);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBP2DI48524Display);
        }

        #endregion

        #region GetConsumption

        protected override double OnGetConsumption() => 1;

        #endregion

        #region GetMinBusVoltage

        protected override double OnGetMinBusVoltage() => 4.5;

        #endregion

        #endregion
    }
}
