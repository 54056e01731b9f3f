/*
 * Picks the deserializer for a function's activity commands by exact, case-sensitive string match
 * on its part number, among three known part numbers.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    public static class ActivityCommandsDeserializerFactory
    {
        public static IActivityCommandsDeserializer GetFromPartNumber(string partNumber)
        {
            if (partNumber == "FN__SmartLight")
            {
                return new SmartLightActivityActionCommandDeserializer();
            }
            if (partNumber == "FN__Program")
            {
                return new ProgramActivityActionCommandDeserializer();
            }
            if (partNumber == "FN__Switch")
            {
                return new SwitchActivityActionCommandDeserializer();
            }

            // Any other part number, including null or a different casing, falls through to here,
            // so callers must check for null before using the result.
            return null;
        }
    }
}
