/*
 * Sets up a Dali2 module whose initialisation creates its properties and one status signal at
 * index 0. Instance signals are added afterwards, one per call to GetOrCreateInstance, each tagged
 * with its project index. GetUsed then scans every signal for an instance whose link flag is set.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;


namespace FENTATIA.Model.Core.Modules.Dali
{
    /// <summary>
    /// Dali2Dev is the main object of the Dali configuration and communication. It creates and tracks the Dali2 instance signals.
    /// </summary>

    class Dali2Dev : Module, IGwDev
    {
        public static Dali2Dev GetInstance(int? restoreId, bool? temp)
        {
            return new Dali2Dev(restoreId, temp);
        }

        public Dali2Dev(int? idToRestore, bool? temp) : base(idToRestore, temp, "")
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "Dali2Dev";
            Family = ElementFamilies.Module__Dali2;
            NetFamily = NetworkFamilies.Dali2;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.GwDali2Device, "StatusDali2Device", "GwDali2Dev", null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.GwDali2DeviceStatus, null, null, index: 0);
        
        }

       
        public ISignal GetOrCreateInstance(int index) {
            // Instance object types follow GwDali2Inst00 in order, so index 2 maps to
            // GwDali2Inst00 + 2. The signal index is shifted by one because index 0 holds the
            // status signal.
            ObjectTypes.ObjEnum objType = (ObjectTypes.ObjEnum)(index + (int)ObjectTypes.ObjEnum.GwDali2Inst00);
            ISignal s = this.CreateModuleSignal(true, objType, "GwDali2Instance", null, index: index+1);
            Dali2Instance instOpt=s?.GetSignalAdvanceProperty() as Dali2Instance;
            if (instOpt!=null) {
                // The project index is written only when the created signal carries Dali2Instance
                // options; a null signal is returned unchanged.
                instOpt.ProjectIndex.Value = index;
            }
            return s;
        }

        public bool GetUsed() {
            foreach (var entry in SignalList) {
                Dali2Instance instOpt = entry.Value.GetSignalAdvanceProperty() as Dali2Instance;
                // Signals without Dali2Instance options, such as the status signal, are skipped,
                // and the first linked instance ends the scan.
                if (instOpt!=null && instOpt.SigLinked.Value) {
                    return true;
                }
            }
            return false;
        }
    }
}
