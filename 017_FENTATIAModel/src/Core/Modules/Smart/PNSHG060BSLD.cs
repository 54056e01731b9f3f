/*
 * Describes one SmartDupline module of the IGlassDimmer family. It holds a part number, a property
 * set built from its object type, one status signal, four push-button inputs, four LED outputs,
 * and constant consumption and minimum bus voltage figures. Construction only forwards id and temp
 * to BaseSmart. The protected overrides set fields or call ModuleHelper with this instance, and
 * temp reaches every signal unchanged.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHG060BSLD : BaseSmart
    {
        #region Static Methods

        /// <summary>
        /// Builds a new object on every call with no caching, so equal ids still give distinct
        /// instances.
        /// </summary>
        public static PNSHG060BSLD GetInstance(int? id, bool? temp)
        {
            return new PNSHG060BSLD(id, temp);
        }

        #endregion Static Methods

        #region Public Constructors

        public PNSHG060BSLD(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void OnInitModule()
        {
            // Family and network match the other dimmer types here, so this part number is what
            // tells them apart.
            PartNumber = "SHG060BSLD";
            Family = ElementFamilies.Module__IGlassDimmer;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG060BSLD, "StatusSmartDevice", "SHGdimmer");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDStatus, null, null, 1);

            // PushButtonIn
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDPushButtonIn1, "SGHdimmerInput", null, 1);
            // Inputs 2 to 4 repeat input 1 except for the enum member, so another input needs its
            // own ObjEnum entry.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDPushButtonIn2, "SGHdimmerInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDPushButtonIn3, "SGHdimmerInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDPushButtonIn4, "SGHdimmerInput", null, 1);

            // DigOutLedOut
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDDigOutLedOut1, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDDigOutLedOut2, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDDigOutLedOut3, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLDDigOutLedOut4, null, null, 1);
        }

        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Constant, like the consumption above: the same for every instance whatever its id or
        /// temp.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }

        #endregion Protected Methods
    }
}
