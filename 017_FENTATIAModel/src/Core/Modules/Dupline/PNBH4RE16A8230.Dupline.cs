/*
 * Describes an eight-output relay module type on the simple Dupline network, built on BaseDupline.
 * id and temp pass from GetInstance through the constructor to the base. The overrides set
 * constant identity values in the Module__ReleModule family, create properties for
 * ObjEnum.BH4RE16A8230, and register eight relay outputs with no inputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBH4RE16A8230 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBH4RE16A8230 GetInstance(int? id, bool? temp)
        {
            // A new module object is returned for every call.
            var invoker = new PNBH4RE16A8230(id, temp);
            return invoker;
        }

        /// <summary>
        /// The empty body adds nothing beyond the base constructor call.
        /// </summary>
        public PNBH4RE16A8230(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            // This family is also used by PNBH4RE16A4230; only the part number and ObjEnum members
            // tell the two types apart.
            PartNumber = "BH4_RE16A8_230";
            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BH4RE16A8230, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Outputs 1 to 8 are created in numeric order, every one with SimpleFastOUT and the
            // same temp value. The first four follow the same pattern as the four-output class.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A8230DigOutReleOut1, "SimpleFastOUT");//B16
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A8230DigOutReleOut2, "SimpleFastOUT");//B13
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A8230DigOutReleOut3, "SimpleFastOUT");//B10
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A8230DigOutReleOut4, "SimpleFastOUT");//B7
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A8230DigOutReleOut5, "SimpleFastOUT");//B4
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A8230DigOutReleOut6, "SimpleFastOUT");//B1
            // These two calls are created after the first six outputs. The enum member chosen, not
            // the trailing tag, decides which signal each call makes.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A8230DigOutReleOut7, "SimpleFastOUT");//A18
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A8230DigOutReleOut8, "SimpleFastOUT");//A15
        }

        #endregion
        /******************************************/
    }
}
