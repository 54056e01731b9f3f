/*
 * Defines the SBB2I module, a BaseSmart subclass in the decentral-units family on the SmartDupline
 * network. Its hooks build its properties from the SBB2I object type and create a status signal
 * plus two switch inputs. Consumption and minimum bus voltage are fixed constants.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Smart
{
    class PNSBB2I : BaseSmart
    {
        #region Constructors

        public static PNSBB2I GetInstance(int? id, bool? temp) => new PNSBB2I(id, temp);

        public PNSBB2I(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion

        #region Methods

        #region Init

        protected override void OnInitModule()
        {
            PartNumber = "SBB2I";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties() =>
            ModuleHelper.CreateModuleProperties(this, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBB2I, "StatusSmartDevice", "SinSimple");

        /// <summary>
        /// The two switch inputs share the StdSwitch name, so they differ only by their ObjEnum
        /// members SBB2ISwitchIn1 and SBB2ISwitchIn2. No index is passed here, unlike in
        /// PNSB2DALIT8230's signal calls.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBB2IStatus);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBB2ISwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBB2ISwitchIn2, "StdSwitch");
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
