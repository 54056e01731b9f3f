/*
 * Defines the PNBSMCAPSTD1 Dupline module in the light switch family. Its overrides set the part
 * number and families, build properties from the BSMCAPSTD1 object type with "StatusSmartDevice",
 * and add one switch signal.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBSMCAPSTD1 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; there is no caching.
        /// </summary>
        public static PNBSMCAPSTD1 GetInstance(int? id, bool? temp)
        {
            return new PNBSMCAPSTD1(id, temp);
        }

        public PNBSMCAPSTD1(int? id, bool? temp)
            : base(id, temp)
        {

        }

        protected override void OnInitModule()
        {
            PartNumber = "BSM_CAPSTD1";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BSMCAPSTD1, "StatusSmartDevice");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The only signal, an input using SimpleFastIN.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BSMCAPSTD1SwitchDef, SigConnTypeConsts.SimpleFastIN);
        }
    }
}
