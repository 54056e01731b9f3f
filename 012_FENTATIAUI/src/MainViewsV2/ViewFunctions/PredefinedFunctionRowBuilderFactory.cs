/*
 * Chooses the row builder for a function from its part number: SmartLight, AstronomicalClock,
 * Switch and Program each get their own RowBuilder, and every other part number, null included,
 * gets the legacy one. Each call returns a new builder instance, and the four names match those
 * that GetCommandViewModel and GetIfFunctionHasCommands treat specially.
 */
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.AstronomicalClock;
using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy;
using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Program;
using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.SmartLight;
using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Switch;
namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    public static class PredefinedFunctionRowBuilderFactory
    {
        public static IPredefinedFunctionRowBuilder GetBuilder(FnBase function)
        {
            // Full namespaces are written because all five builder classes share the name
            // RowBuilder.
            switch (function.RawFunction.PartNumber)
            {
                case "FN__SmartLight":
                    return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.SmartLight.RowBuilder();
                case "FN__AstronomicalClock":
                    return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.AstronomicalClock.RowBuilder();
                case "FN__Switch":
                    return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Switch.RowBuilder();
                case "FN__Program":
                    return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Program.RowBuilder();
                default:
                    return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.RowBuilder();
            }
        }
    }
}
