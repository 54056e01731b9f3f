/*
 * Describes one SmartDupline module of the TempDisplay family. It differs from the dimmer types in
 * this folder by an extra TemperatureRangeT_9_50 signal and by its own property and input name
 * strings. BaseSmart receives id and temp unchanged. The overrides assign identifying fields,
 * request properties through ModuleHelper, and create ten signals, each given the same temp value.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHG060BSLT : BaseSmart
    {
        #region Static Methods

        /// <summary>
        /// New object per call, nothing cached.
        /// </summary>
        public static PNSHG060BSLT GetInstance(int? id, bool? temp)
        {
            return new PNSHG060BSLT(id, temp);
        }

        #endregion Static Methods

        #region Public Constructors

        /// <summary>
        /// id and temp pass straight to BaseSmart; nothing else is stored here.
        /// </summary>
        public PNSHG060BSLT(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void OnInitModule()
        {
            PartNumber = "SHG060BSLT";
            Family = ElementFamilies.Module__TempDisplay;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG060BSLT, "StatusSmartDevice", "SHGtemdis");
        }

        /// <summary>
        /// Signals are created in a fixed sequence: status, four inputs, the temperature-range
        /// signal, then four LED outputs. Only the enum member and name string change between
        /// calls.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTStatus, null, null, 1);

            // PushButtonIn
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTPushButtonIn1, "SGHtemdisInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTPushButtonIn2, "SGHtemdisInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTPushButtonIn3, "SGHtemdisInput", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTPushButtonIn4, "SGHtemdisInput", null, 1);

            // TemperatureRangeT_9_50
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTTemperatureRangeT_9_50, null, null, 1);

            // DigOutLedOut
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTDigOutLedOut1, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTDigOutLedOut2, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTDigOutLedOut3, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060BSLTDigOutLedOut4, null, null, 1);
        }

        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Returns a constant, like the consumption override, independent of id, temp or signal
        /// count.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }

        #endregion Protected Methods
    }
}
