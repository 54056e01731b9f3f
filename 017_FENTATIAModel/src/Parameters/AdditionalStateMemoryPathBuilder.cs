/*
 * Turns an additional state into the memory path strings that locate its parameter. Providers that
 * are not a Function give an empty list. Functions with part number FN__AnalogComparator001 map
 * three parameter names to fixed paths under analog_interval[1] and use the standard format for
 * other names. All other functions get one standard path, so UId 5 with name "level" gives
 * "function[5].level".
 */
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Parameters
{
    internal class AdditionalStateMemoryPathBuilder
    {
        private const string _stdPathFormat = "function[{0}].{1}";

        public static IList<string> GetAdditionalStateMemoryPaths(IAdditionalState addState)
        {
            IList<string> paths = new List<string>();

            Function func = addState.Provider as Function;
            if (func == null)
                return paths;

            // Only this exact part number is matched; the else branch formats even an empty name,
            // giving a path ending in a dot.
            if (func.PartNumber == "FN__AnalogComparator001")
                paths = GetMemoryPaths_AnalogComparator(addState, func);
            else
                paths.Add(string.Format(_stdPathFormat, addState.Provider.UId, addState.ParameterSystemName));

            return paths;
        }

        private static IList<string> GetMemoryPaths_AnalogComparator(IAdditionalState addState, Function function)
        {
            IList<string> paths = new List<string>();

            var predefinedFnc = new PredefinedFunctions.FnAnalogComparator001(function);
            switch (addState.ParameterSystemName)
            {
                case "delay_off_timer":
                    paths.Add(string.Format("function[{0}].analog_interval[1].delay_off_timer", function.UId));
                    break;

                case "delay_on_timer":
                    paths.Add(string.Format("function[{0}].analog_interval[1].delay_on_timer", function.UId));
                    break;

                case "control_type":
                    // The stored name differs here: control_type lives under comparator_type.
                    paths.Add(string.Format("function[{0}].analog_interval[1].comparator_type", function.UId));
                    break;

                default:
                    // A null or empty name adds nothing, so the caller gets an empty list.
                    if (!string.IsNullOrEmpty(addState.ParameterSystemName))
                        paths.Add(string.Format(_stdPathFormat, function.UId, addState.ParameterSystemName));
                    break;
            }

            return paths;
        }
    }
}
