using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Parameters
{
    /// <summary>
    /// Gives where a parameter lives in the controller's memory: under its function
    /// ("function[uid].system_name") or under its signal ("signal[uid].system_name"). A parameter
    /// without a system name, or of another owner, has no path.
    /// </summary>
    internal static class MemoryPathBuilder
    {
        private const string FunctionPathFormat = "function[{0}].{1}";
        private const string SignalPathFormat = "signal[{0}].{1}";

        public static IList<string> GetMemoryPaths(IParameter parameter)
        {
            IList<string> paths = new List<string>();

            if (parameter.Provider == null || string.IsNullOrEmpty(parameter.ParameterSystemName))
                return paths;

            if (parameter.Provider is Function)
                paths.Add(string.Format(FunctionPathFormat, parameter.Provider.UId, parameter.ParameterSystemName));
            else if (parameter.Provider is ISignal)
                paths.Add(string.Format(SignalPathFormat, parameter.Provider.UId, parameter.ParameterSystemName));

            return paths;
        }
    }
}
