/*
 * Wraps the scene to activate for a temperature interval as one string, tagged
 * lux_interval_to_output.
 */
using System;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    internal class FCTempIntervalToOutput : FCSerializableBase
    {

        [SerializationTag(FunctionConfigurationTags.lux_interval_to_output)]
        public String SceneToActivate {
            get;
            set;
        }

    }
}
