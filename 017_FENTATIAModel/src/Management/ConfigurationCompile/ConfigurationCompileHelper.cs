using System;
using System.Linq;
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Management.CpyDataManager;
using FENTATIA.Model.Management.Database;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees;
using FENTATIA.Model.Management.Modbus.Slave;
using FENTATIA.Model.Management.ModulesEEprom;

namespace FENTATIA.Model.Management.ConfigurationCompile
{
    /// <summary>
    /// The steps of a configuration compile, which ConfigurationCompileManager runs one after the
    /// other. Each step hands the work to the manager that owns that part of the configuration and
    /// reports Error when the manager fails or finds the part invalid.
    /// </summary>
    internal static class ConfigurationCompileHelper
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>Set by an abort request; the running compile stops before its next step.</summary>
        internal static bool IsAbortedCompile { get; set; }

        /// <summary>The dialogs of the window that started the compile.</summary>
        internal static IDialog DialogHelper { get; set; }

        /// <summary>Lowest level every logging rule writes, for the length of the compile.</summary>
        internal static void SetLogLevel(LogLevel level)
        {
            var configuration = LogManager.Configuration;
            if (configuration == null)
            {
                return;
            }
            foreach (var rule in configuration.LoggingRules)
            {
                rule.SetLoggingLevels(level, LogLevel.Fatal);
            }
            LogManager.ReconfigExistingLoggers();
        }

        /// <summary>Address pools take their compile state; module memory images start afresh.</summary>
        internal static Status InitDictionary()
        {
            return Run(() =>
            {
                foreach (var addressManager in NetworksManager.GetManangedNetworks())
                {
                    addressManager.CompileInit();
                }
                ModuleEepromManager.Instance.ProcessToken(ModulesEEprom.TokenFactory.StartCompilingModuleDataTokenRequest());
                return true;
            });
        }

        internal static Status CompileModbusMap()
        {
            return Run(() => ModbusSlaveManager.Instance.ProcessCompile() != null);
        }

        /// <summary>Duplicate or invalid instance numbers, or too many published objects, fail the step.</summary>
        internal static Status CompileBacnetMap()
        {
            return Run(() =>
            {
                var response = BacnetManager.Instance.ProcessCompile();
                return response != null
                       && response.DuplicateObjects == null
                       && response.InvalidInstanceNumberObjects == null
                       && !response.MaxObjectNumberReached;
            });
        }

        internal static Status CompileLoRa()
        {
            return Run(() =>
            {
                LoraManager.Instance.Compile();
                return true;
            });
        }

        /// <summary>The car park data of the CPY controller are stored with the configuration.</summary>
        internal static Status CalculatingSb2Cpy24Data()
        {
            return Run(() =>
            {
                CpyDataManager.CpyDataManager.Instance.ProcessSaveCpyList();
                return true;
            });
        }

        /// <summary>Every wireless routing tree must keep its nodes within the depth allowed.</summary>
        internal static Status CompileWirelessParams()
        {
            return Run(() =>
            {
                var response = RouteManager.Instance.ProcessValidation();
                return response == null || response.DicInvalidDepthNode == null || !response.DicInvalidDepthNode.Any();
            });
        }

        /// <summary>
        /// No code of this build computes the groups of the older configuration (the groupable
        /// provider of Dupline/Groups is not called by anything), so the step has nothing to do.
        /// </summary>
        internal static Status CompileGroups()
        {
            return Run(() => true);
        }

        internal static Status CalculatingDatabaseSignal()
        {
            return Run(() =>
            {
                DatabaseManager.Instance.ProcessCompile();
                return true;
            });
        }

        /// <summary>The address pools of the networks enter their compile.</summary>
        internal static Status CalculateChannels()
        {
            return Run(() =>
            {
                foreach (var addressManager in NetworksManager.GetManangedNetworks())
                {
                    addressManager.CompileStart();
                }
                return true;
            });
        }

        /// <summary>No network may be loaded to its maximum.</summary>
        internal static Status ValidateConfiguration()
        {
            return Run(() => NetworksManager.GetManangedNetworks().All(a => a.Load != NetworkLoad.Max));
        }

        /// <summary>
        /// The DCT instruments' setup requests are kept by the installation as they are; no code of
        /// this build turns them into messages, so the step has nothing to do.
        /// </summary>
        internal static Status CalculatingDctMessages()
        {
            return Run(() => true);
        }

        internal static Status UpdatingConsumption()
        {
            return Run(() =>
            {
                foreach (var addressManager in NetworksManager.GetManangedNetworks().OfType<AddressManagerDupline>())
                {
                    addressManager.UpdateInfo();
                }
                return true;
            });
        }

        /// <summary>Module memory images that differ from the last compile are marked changed.</summary>
        internal static Status CompileEEpromTable()
        {
            return Run(() =>
            {
                ModuleEepromManager.Instance.ProcessToken(ModulesEEprom.TokenFactory.StopCompilingModuleDataTokenRequest());
                return true;
            });
        }

        /// <summary>The address pools leave their compile.</summary>
        internal static Status SavingConfigurationFile()
        {
            return Run(() =>
            {
                foreach (var addressManager in NetworksManager.GetManangedNetworks())
                {
                    addressManager.CompileStop();
                }
                return true;
            });
        }

        private static Status Run(Func<bool> step)
        {
            try
            {
                return step() ? Status.Completed : Status.Error;
            }
            catch (Exception e)
            {
                _logger.AddError(e.Message, new[] { "Model", "CompileProject" }, e);
                return Status.Error;
            }
        }
    }
}
