/*
 * Describes a four-output relay module type on the simple Dupline network, derived from
 * BaseDupline. GetInstance and the constructor forward id and temp. The overrides set the part
 * number with the Module__ReleModule family, create properties for ObjEnum.BH4RE16A4230, and
 * register four relay outputs and no inputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBH4RE16A4230 : BaseDupline
    {
        /************ Standard Code region **********/
        #region Standard Code

        public static PNBH4RE16A4230 GetInstance(int? id, bool? temp)
        {
            // Each call constructs a separate instance with no caching.
            var invoker = new PNBH4RE16A4230(id, temp);
            return invoker;
        }

        public PNBH4RE16A4230(int? id, bool? temp) : base(id, temp) { }

        #endregion
        /******************************************/


        /************ Init module region **********/
        #region Init module

        protected override void OnInitModule()
        {
            PartNumber = "BH4_RE16A4_230";
            // This family is shared with the eight-output PNBH4RE16A8230, so the part number and
            // ObjEnum members tell the types apart.
            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        #endregion
        /******************************************/

        /************ Init property region **********/
        #region Init property

        protected override void OnInitProperties()
        {
            // The helper gets this instance, this type's ObjEnum member and the StatusSmartDevice
            // name.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BH4RE16A4230, "StatusSmartDevice", "");
        }

        #endregion
        /******************************************/

        /************ Init signals region **********/
        #region Init signals

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Outputs 1 to 4 are created in numeric order, each with SimpleFastOUT and the same
            // temp value; the trailing tags have no effect on the calls.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A4230DigOutReleOut1, "SimpleFastOUT");//B16
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A4230DigOutReleOut2, "SimpleFastOUT");//B13
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A4230DigOutReleOut3, "SimpleFastOUT");//B10
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BH4RE16A4230DigOutReleOut4, "SimpleFastOUT");//B7
        }

        #endregion
        /******************************************/
    }
}
