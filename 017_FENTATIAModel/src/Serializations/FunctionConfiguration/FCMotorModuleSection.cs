/*
 * Holds three nullable motor settings (running up, running down and reverse). The class-level tag
 * names no tag, as in FCAnaloguePidProperties and FCTemdisSection.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    internal class FCMotorModuleSection : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.motor_running_up)]
        public int? MotorRunningUp { get; set; }

        [SerializationTag(FunctionConfigurationTags.motor_running_down)]
        public int? MotorRunningDown { get; set; }

        [SerializationTag(FunctionConfigurationTags.motor_reverse)]
        public int? MotorReverse { get; set; }
    }
}
