/*
 * Builds the BACnet object map for a program function. After the generic function map's own setup,
 * it adds one bitstring value for the program state, four analog inputs for step and total times,
 * and one multi-state output that commands the program. Each object is keyed by the int value of
 * its FnProgram.ObjType member, so that enum and these calls must stay in step.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    /// <summary>
    /// Program function map
    /// </summary>
    internal class MapFnProgram : GenericsFunctionMap<PredefinedFunctions.FnProgram>
    {
        /// <summary>
        /// Only forwards the program function to the generic base; the objects below are added
        /// later, when SetupMap runs.
        /// </summary>
        public MapFnProgram(PredefinedFunctions.FnProgram function) :
            base(function)
        {
        }

        /// <summary>
        /// The base setup runs first and the program-specific objects are added after it, so these
        /// calls come after whatever the base map registers.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Each status object names a PredefinedFunction.Status field as its source. The command
        /// object at the end instead uses the shorter overload on PredefinedFunction.RawFunction,
        /// which takes no status field.
        /// </summary>
        private void SetupMapRev()
        {
            //Status of the program
            AddObject(GetObject((int)PredefinedFunctions.FnProgram.ObjType.Status,
                                PredefinedFunction.Status,
                                PredefinedFunction.Status.StatusFlag,
                                PartialObjectName.State,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE,
                                0,
                                null,
                                "Bit 0x00=AllDeactive; Bit 0x01 = Running; 0x02 = Pause, Bit 0x04 = OverrideOffActive; Bit 0x08 = OverrideOnActive"));

            //Objects that are set into the program status
            AddObject(GetObject((int)PredefinedFunctions.FnProgram.ObjType.StepTime,
                                PredefinedFunction.Status,
                                PredefinedFunction.Status.StepTime,
                                PartialObjectName.StepTime,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT,
                                0,
                                null,
                                "Step time"));

            // The remaining step time and the two overall times below follow the StepTime pattern:
            // an analog input read from the Status field of the same name, with 0 and null in the
            // same argument slots.
            AddObject(GetObject((int)PredefinedFunctions.FnProgram.ObjType.StepRemainingTime,
                                PredefinedFunction.Status,
                                PredefinedFunction.Status.StepRemainingTime,
                                PartialObjectName.StepRemainingTime,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT,
                                0,
                                null,
                                "Step remaining time"));

            AddObject(GetObject((int)PredefinedFunctions.FnProgram.ObjType.TotalExecutionTime,
                                PredefinedFunction.Status,
                                PredefinedFunction.Status.TotalExecutionTime,
                                PartialObjectName.TotalExecutionTime,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT,
                                0,
                                null,
                                "Total execution time"));

            // This is the last time value. The command object added after it passes the Stop
            // instruction, cast to double, where the status objects pass 0 and null. Its
            // description lists present values 1, 2 and 3.
            AddObject(GetObject((int)PredefinedFunctions.FnProgram.ObjType.RemainingTime,
                                PredefinedFunction.Status,
                                PredefinedFunction.Status.RemainingTime,
                                PartialObjectName.RemainingTime,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT,
                                0,
                                null,
                                "Remaining time"));

            //********* OJB_MULTI_STATE_OUTPUT
            //Command of the program
            AddObject(GetObject((int)PredefinedFunctions.FnProgram.ObjType.Cmd,
                                PredefinedFunction.RawFunction,
                                PartialObjectName.Cmd,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT,
                                (double)FENTATIA.Model.PredefinedFunctions.FnProgram.Instruction.Stop,
                                "When the present value is set to 1: Start; 2: Stop; 3: Pause"));
        }
    }
}
