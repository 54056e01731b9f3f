/*
 * Defines the SB2REP230 module as a BaseSmart subclass. Its init hooks set the part number,
 * repeater family and SmartDupline network family. They build properties from the SB2REP230 object
 * type with the same two strings PNBSNANEU and PNSBB2I pass, and create only a status signal.
 * Consumption and minimum bus voltage hooks return constants.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Smart
{
    class PNSB2REP230 : BaseSmart
    {
        #region Constructors

        public static PNSB2REP230 GetInstance(int? id, bool? temp) => new PNSB2REP230(id, temp);

        public PNSB2REP230(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion

        #region Methods

        #region Init

        protected override void OnInitModule()
        {
            PartNumber = "SB2REP230";
            Family = ElementFamilies.Module__Repeater;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties() =>
            ModuleHelper.CreateModuleProperties(this, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2REP230, "StatusSmartDevice", "SinSimple");

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SB2REP230Status);
        }

        #endregion

        #region GetConsumption

        protected override double OnGetConsumption() => 1.1;

        #endregion

        #region GetMinBusVoltage

        protected override double OnGetMinBusVoltage() => 4.5;

        #endregion

        #endregion
    }
}
