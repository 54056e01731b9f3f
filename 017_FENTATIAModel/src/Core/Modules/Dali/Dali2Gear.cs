/*
 * Sets up a Dali2 module with a status signal at index 0 and a gear signal at index 1.
 * GetGearSignal finds the gear signal by object type, and GetUsed reports whether that signal's
 * options are linked. GetGearSa reads ProjectSa from the module's global property.
 */
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;

namespace FENTATIA.Model.Core.Modules.Dali
{
    /// <summary>
    /// The Dali2 gear module. It handles the gear configuration signal.
    /// </summary>
    class Dali2Gear : Module, IGwGear
    {
        public static Dali2Gear GetInstance(int? restoreId, bool? temp)
        {
            return new Dali2Gear(restoreId, temp);
        }

        public Dali2Gear(int? idToRestore, bool? temp) : base(idToRestore, temp, "")
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "Dali2Gear";
            Family = ElementFamilies.Module__Dali2;
            NetFamily = NetworkFamilies.Dali2;
        }

        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.GwDali2Gear, "StatusDali2Gear", "GwDali2Gear", null);
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status at index 0 matches the layout in Dali2Dev, where index 0 is also the status
            // signal.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.GwDali2GearStatus, null, null, index: 0);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.GwDali2GearSig, "GwDali2GearSig", null, index: 1);
        }
        public bool GetUsed()
        {
            ISignal gearSig = GetGearSignal();
            Dali2GearSig gearSigOpt = gearSig?.GetSignalAdvanceProperty() as Dali2GearSig;
            // False when there is no gear signal or it lacks Dali2GearSig options; otherwise the
            // SigLinked value.
            return gearSigOpt!=null && gearSigOpt.SigLinked.Value;
        }


        public ISignal GetGearSignal() {
            return SignalList.Where(o => o.Value.ObjectType == FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.GwDali2GearSig)
                .FirstOrDefault().Value;            
        }

        public int GetGearSa() {
            FENTATIA.ObjectModel.OptionModels.Modules.Dali2.Dali2Gear gearMod = this.GetGlobalProperty() as FENTATIA.ObjectModel.OptionModels.Modules.Dali2.Dali2Gear;
            if (gearMod != null) {
                return gearMod.ProjectSa.Value;
            }
            // -1 is returned when the global property is not Dali2Gear options, so no ProjectSa
            // could be read.
            return -1;
        }
    }
}
