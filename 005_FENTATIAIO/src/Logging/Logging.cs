/*
 * Two enums nested in Logging: the categories that log output can be sorted into, and the severity
 * levels that gate it.
 */
using System.Xml.Serialization;

namespace FENTATIA.IO.Logging
{
    public class Logging
    {
        public enum LoggingCategoryType
        {
            /// <summary>
            /// With InvalidCategory fixed at -1, the values after it count up from 0
            /// (CortexMessages is 0). AllCategories, declared last, takes the value one past the
            /// final real category.
            /// </summary>
            InvalidCategory = -1,
            CortexMessages,
            CortexMessagesSmart,
            CortexMessagesDupline,
            LoadingConfiguration,
            WritingConfiguration,
            MemoryLeakSearch,
            ObjectAllocation,
            TimeMeasure,
            Database,
            Modbus,
            StateUpdate,
            TcpServers,
            CalendarMessages,
            ParseConfigCmd,
            CommandExecution,
            SmartDuplineVars,
            LiveSignals,
            Sofia,
            ControllerStatus,
            NetworkSettings,
            WebServer,
            Bacnet,
            ModbusDct,
            ShutdownRestore,
            Modem,
            DeveloperCustom1,
            DeveloperCustom2,
            DimmerSequences,
            TemperaturePid,
            ConfigDB,
            Wireless,
            DeadlineTimers,
            Temdis,
            Layouts,
            MeasureUnits,
            ConstantLight,
            CortexMessageDuplineSbunet,
            Dali,
            DaliFunction,
            DaliSetup,
            DpoFx,
            MzcFx,
            DaliDimmerLight,
            Lora_Setup,
            Lora_Configuration,
            Lora_Runtime,
            Lora_Transactions,
            AllCategories
        }

        /// <summary>
        /// The levels have no explicit values, so they run 0 to 7 in declaration order. A numeric
        /// comparison therefore ranks them from Verbose (0) up to Disabled (7).
        /// </summary>
        public enum LoggingLevelType
        {
            Verbose,        // Modo debug
            DetailedInfo,   // Usado por defecto durante las pruebas
            Info,           // Por defecto inicial (advertencias)
            Normal,         // Normal 
            Warning,
            Error,
            Critical,
            Disabled        // Apagado: El Logger existe, pero no saca nada
        }
    }
}
