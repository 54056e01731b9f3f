/*
 * Sets up the BDA_INVOL decentral unit on the SimpleDupline network, with properties from
 * ObjEnum.BDAINVOL and a single input signal.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDAINVOL : BaseDupline
    {
        public static PNBDAINVOL GetInstance(int? id, bool? temp)
            => new PNBDAINVOL(id, temp);

        /// <summary>
        /// id and temp are nullable and go to the base constructor as given.
        /// </summary>
        public PNBDAINVOL(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BDA_INVOL";

            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDAINVOL, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The only signal is one switch input of kind SimpleFastIN; no output signals are
            // created for this module.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDAINVOLSwitchDef, "SimpleFastIN");
        }
    }
}
