/*
 * Describes one SmartDupline TempDisplay module with one status signal, four push-button inputs
 * named with "SGHtemdisInput", one TemperatureRangeT_9_50 signal and four LED outputs. Its
 * properties are requested under "SHGtemdis". Id and temp are forwarded to BaseSmart untouched.
 * Each override sets fields or calls ModuleHelper with this instance, and OnInitGroupAndSignals
 * passes its temp argument to all ten signal calls.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHG060WSLT : BaseSmart
    {
        #region Static Methods

        public static PNSHG060WSLT GetInstance(int? id, bool? temp)
        {
            return new PNSHG060WSLT(id, temp);
        }

        #endregion Static Methods

        #region Public Constructors

        public PNSHG060WSLT(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void OnInitModule()
        {
            // Family, network and property strings match the other display types in this folder,
            // so the part number is the distinguishing value.
            PartNumber = "SHG060WSLT";
            Family = ElementFamilies.Module__TempDisplay;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG060WSLT, "StatusSmartDevice", "SHGtemdis");
        }

        /// <summary>
        /// The temperature-range signal sits between inputs and outputs. Like them, it is passed
        /// the last argument 1, and its name string is null.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTStatus, null, null, 1);

            // PushButtonIn
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTPushButtonIn1, "SGHtemdisInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTPushButtonIn2, "SGHtemdisInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTPushButtonIn3, "SGHtemdisInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTPushButtonIn4, "SGHtemdisInput", null, 1);

            // TemperatureRangeT_9_50
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTTemperatureRangeT_9_50, null, null, 1);

            // DigOutLedOut
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTDigOutLedOut1, null, null, 1);
            // Each LED output call passes null for the name string and for the following argument.
            // Every call in this method passes null for that following argument.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTDigOutLedOut2, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTDigOutLedOut3, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTDigOutLedOut4, null, null, 1);
        }

        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Constant, independent of instance data just as the consumption figure is.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }

        #endregion Protected Methods
    }
}
