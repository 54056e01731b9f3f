/*
 * Wraps one string, SceneToActivate, under the analog_interval_to_output tag. The class attribute
 * itself carries no tag argument.
 */
using System;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    internal class FCAnalogIntervalToOutput : FCSerializableBase
    {

        [SerializationTag(FunctionConfigurationTags.analog_interval_to_output)]
        public String SceneToActivate {
            get;
            set;
        }

    }
}
