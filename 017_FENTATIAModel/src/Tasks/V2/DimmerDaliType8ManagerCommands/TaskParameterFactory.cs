
/*
 * Builds task start parameters for module commands. Each factory method creates a fresh
 * StartParameters, adds exactly one command built from the module's network, address and id, and
 * returns it typed as BaseTaskParameters. A caller that needs the command list must cast back to
 * StartParameters.
 */
namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands {
    public static class TaskParameterFactory {
        public static BaseTaskParameters StartDiscovery(byte moduleNetwork, byte moduleAddress, int moduleId) {
            var parameters = new StartParameters();
            parameters.AddCommand(new RemoteCommands.StartDiscovery(moduleNetwork, moduleAddress, moduleId));
            return parameters;
        }

        public static BaseTaskParameters StopDiscovery(byte moduleNetwork, byte moduleAddress, int moduleId) {
            var parameters = new StartParameters();
            parameters.AddCommand(new RemoteCommands.StopDiscovery(moduleNetwork, moduleAddress, moduleId));
            return parameters;
        }

        public static BaseTaskParameters StartNewDiscovery(byte moduleNetwork, byte moduleAddress, int moduleId) {
            var parameters = new StartParameters();
            parameters.AddCommand(new RemoteCommands.StartNewDiscovery(moduleNetwork, moduleAddress, moduleId));
            return parameters;
        }

        /// <summary>
        /// Also takes three SIN bytes and passes them to the command in low, medium, high order,
        /// ahead of the module network, address and id.
        /// </summary>
        public static BaseTaskParameters SetupModuleAddress(byte sinLow, byte sinMed, byte sinHigh, byte moduleNetwork, byte moduleAddress, int moduleId) {
            var parameters = new StartParameters();
            parameters.AddCommand(new RemoteCommands.SetupModuleAddress(sinLow, sinMed, sinHigh, moduleNetwork, moduleAddress, moduleId));
            return parameters;
        }
    }
}
