using System;
using System.Collections.Generic;

namespace FENTATIA.IO.SubnetManager
{
    /// <summary>
    /// Subnet configuration state information class.
    /// </summary>
    [Serializable()]
    public class SubnetConfigStateInfo
    {
        /// <summary>
        /// Additional data container
        /// </summary>
        public IDictionary<string, string> AdditionalData;

        /// <summary>
        /// The modules configuring state
        /// </summary>
        public IDictionary<int, ModuleWorkingState> ModulesCfgState;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubnetConfigStateInfo"/> class.
        /// </summary>
        public SubnetConfigStateInfo()
        {
            // These defaults describe a subnet that has not been configured, with no step under
            // way and empty tables.
            this.SinAddress = string.Empty;
            this.SubnetConfigurationState = NetworkConfigurationState.Network_NotConfigured;
            this.SubnetConfigurationStep = NetworkConfigurationGlobalStep.NetStep_NoStep;
            // Both dictionaries are public fields, so callers can replace them with null.
            this.AdditionalData = new Dictionary<string, string>();
            this.ModulesCfgState = new Dictionary<int, ModuleWorkingState>();
        }

        /// <summary>
        /// Gets the sin address.
        /// </summary>
        /// <value>The sin address.</value>
        public string SinAddress { get; internal set; }

        /// <summary>
        /// Gets the state of the subnet configuration.
        /// </summary>
        /// <value>The state of the subnet configuration.</value>
        public NetworkConfigurationState SubnetConfigurationState { get; internal set; }

        /// <summary>
        /// Gets the subnet configuration step.
        /// </summary>
        /// <value>The subnet configuration step.</value>
        public NetworkConfigurationGlobalStep SubnetConfigurationStep { get; internal set; }

        /// <summary>
        /// Configuring state. MUST BE EQUAL to SubmasterIO.SubnetManager.SubnetSM.hpp 1st appendix
        /// </summary>
        public enum NetworkConfigurationState
        {
            /// <summary>
            /// An enum: value -1.
            /// </summary>
            Network_Unknown = -1,

            /// <summary>
            /// An enum: value 0.
            /// </summary>
            Network_ConfiguredOk = 0,

            /// <summary>
            /// An enum: value 1.
            /// </summary>
            Network_NotConfigured = 1,

            /// <summary>
            /// An enum: value 2.
            /// </summary>
            Network_Configuring = 2,

            /// <summary>
            /// An enum: value 3.
            /// </summary>
            Network_NoModulesToConfig = 3,

            /// <summary>
            /// An enum: value 4.
            /// </summary>
            Network_ConfiguredWithErrors = 4,

            /// <summary>
            /// An enum: value 5.
            /// </summary>
            Network_CfgAbortedByUser = 5,

            /// <summary>
            /// An enum: value 6.
            /// </summary>
            Network_InternalError = 6,

            /// <summary>
            /// An enum: value 7.
            /// </summary>
            Network_SubmasterNotPresent = 7,
        }

        /// <summary>
        /// The configuration global step enum.
        /// </summary>
        public enum NetworkConfigurationGlobalStep
        {
            /// <summary>
            /// An enum: no step.
            /// </summary>
            NetStep_NoStep = 0,

            /// <summary>
            /// An enum: step started.
            /// </summary>
            NetStep_Started,

            /// <summary>
            /// An enum: reading modules mac.
            /// </summary>
            NetStep_ReadingModulesMac,

            /// <summary>
            /// An enum: configuring the nodules.
            /// </summary>
            NetStep_ConfigureModules,
        }

        /// <summary>
        /// The module state running.
        /// </summary>
        public enum ModuleWorkingState
        {
            /// <summary>
            /// An enum value:  Unknown state
            /// </summary>
            Module_Unknown = -1,

            /// <summary>
            /// An enum value: the module is running ok.
            /// </summary>
            Module_RunningOk = 0,

            /// <summary>
            /// An enum value: eeprom crc error.
            /// </summary>
            Module_EepromCrcError = 1,

            /// <summary>
            /// An enum value: the module has disappeared. 
            /// </summary>
            Module_Disappeared = 2,

            /// <summary>
            /// An enum value: the module is not present.
            /// </summary>
            Module_NotPresent = 3,

            /// <summary>
            /// An enum value: The module has been removed as unused module.
            /// </summary>
            Module_RemovedAsUnused = 4,

            /// <summary>
            /// An enum value: the module is waiting for the configuration start.
            /// </summary>
            Module_WaitingCfgStart = 5,

            /// <summary>
            /// An enum value: the module is configuring.
            /// </summary>
            Module_Configuring = 6,

            /// <summary>
            /// An enum value: the module is removed by configuration error.
            /// </summary>
            Module_RemovedByCfgError = 7,
        }
    }
}
