/*
 * Runs a whole project compilation through one shared instance as a fixed sequence of stages.
 * MakeJob first rewrites the used flags of module, group and function signals from each signal's
 * own settings, refreshes signal links and checks the logging load. It then runs the drivers, the
 * Modbus gateway, the BACnet gateway, the functions and the networks, in that order. Each stage is
 * wrapped in an InProgress and a Complete FileMonitorEvent and timed by the shared
 * _timerPerformance lap stopwatch. Finally the project's info settings are stamped with the
 * compile time and release text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NLog;
using FENTATIA.Assets;
using FENTATIA.Common;
using static FENTATIA.Common.Used;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Compile.Functions;
using FENTATIA.Model.Compile.Functions.Motor;
using FENTATIA.Model.Compile.Functions.TemperatureSystem;
using FENTATIA.Model.Compile.Functions.TemperatureZone;
using FENTATIA.Model.Compile.Modules.Smart;
using FENTATIA.Model.Compile.Modules.Widup;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.Common;
using FENTATIA.Model.Compile.Modules.Dupline;
using FENTATIA.Model.Compile.Modules.Lora;
using FENTATIA.Model.Compile.Modules.Dali2;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.Compile
{
    public class Compile : ICompile
    {
        /// <summary>
        /// Lap stopwatch shared by all stages. Each UpdateTimerPerformance call reads it and
        /// restarts it, so a reading covers only the time since the previous call.
        /// </summary>
        private Stopwatch _timerPerformance;

        /// <summary>
        /// Single instance, assigned once by the static constructor; the private constructor keeps
        /// other code from creating more.
        /// </summary>
        public static Compile Instance { get; }

        #region Cunstructor


        /// <summary>
        /// Runs once before the type is first used, so Instance is set before any caller can read
        /// it.
        /// </summary>
        static Compile()
        {
            if (Instance == null) Instance = new Compile();
        }

        private Compile()
        {
            _timerPerformance = new();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Order matters here. Used flags are reset and signal links refreshed before any compile
        /// stage runs. The lap timer is restarted first, so the first lap covers only the
        /// preparation.
        /// </summary>
        public void MakeJob()
        {
            // Recreates the stopwatch if it is missing, so the restart below cannot hit a null
            // reference.
            if (_timerPerformance == null) _timerPerformance = new Stopwatch();

            // Separate stopwatch for the total, unaffected by the lap restarts of
            // _timerPerformance.
            var stopwatchTotal = Stopwatch.StartNew();
            UpdateTimerPerformance(true);

            // ==================== PREPARAZIONE ====================
            var allModules = Project.GetAllModules();
            var allFunctions = Project.GetAllFunctions();
            var allSignals = Project.GetAllSignals();

            // The query is lazy, so it is re-run each time it is enumerated below, once per check.
            // Only modules whose meter driver comes from DriverSource.Data are included; a null
            // anywhere in the Meter chain excludes the module.
            IEnumerable<IModule> slaveBasedMeters = allModules
                .Where(o => o.Meter?.DriverInfo?.DriverItem?.Source == DriverSource.Data);
            // Check su velocità di comunicazione con gli strumenti
            foreach (var o in slaveBasedMeters)
            {
                // When the global property is not ModbusComSettings, modbusCom is null, the
                // comparison sees null and the warning is logged too. Any baud text other than
                // 115200 also warns.
                var modbusCom = o.GetGlobalProperty() as ModbusComSettings;
                if (modbusCom?.Baud.CurrentValue != "115200")
                {
                    LogHelper.LogWarning(Keys.Compile.Warnings.Dug.DugBaudRate);
                }
            }
            // Check se nell'impianto sono presenti più master seriali DUG
            if (slaveBasedMeters.Where(o => o.Provider.GetPartNumber() == "RS485COM1MASTER").Count() > 1 ||
                slaveBasedMeters.Where(o => o.Provider.GetPartNumber() == "RS485COM2MASTER").Count() > 1)
            {
                // Warns when more than one of these modules uses the same master part number. Each
                // of the two part numbers is counted separately, so one of each is accepted.
                LogHelper.LogWarning(Keys.Compile.Warnings.Dug.DugMultipleCom);
            }

            // Reset dei flag "used" su tutti i segnali prima della compilazione
            foreach (var iMod in allModules)
            {
                // segnali dentro i gruppi del modulo
                foreach (var iGr in iMod.GroupList)
                {
                    // Reads only the SignalList of each entry in the module's GroupList; any
                    // groups nested below those entries are not visited by this loop.
                    foreach (var iSig in iGr.Value.SignalList)
                    {
                        ResetSignalUsedFlags(iSig.Value);
                    }
                }
                // segnali a livello di modulo
                foreach (var iSig in iMod.SignalList)
                {
                    ResetSignalUsedFlags(iSig.Value);
                }
            }
            // segnali delle funzioni
            foreach (var iFunc in allFunctions)
            {
                // Function signals are reset the same way. The status is overwritten, so flags
                // left by a previous compile do not carry into the later stages.
                foreach (var iSig in iFunc.SignalList)
                {
                    ResetSignalUsedFlags(iSig.Value);
                }
            }

            //Aggiornamento lista aggiornamento segnali (segnali variabili)
            OptionManager.Instance.UpdateAllSignalLinks();

            // Validazioni preliminari
            ValidateMaxLogValue(allFunctions, allSignals);

            // Tempo preparazione
            LogHelper.LogInfo($"Compile: preparazione (reset used, link segnali, validazioni) = {UpdateTimerPerformance():0.000}s");

            // ==================== DRIVER DCT/Modbus + EWplant ====================
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S01_Dct, -1, "", StatusEnum.InProgress, -1));
            // Every stage follows the same pattern: publish InProgress with time -1, run, read the
            // lap, publish Complete with the lap in seconds, then log it.
            Drivers.Compile();
            double time = UpdateTimerPerformance();
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S01_Dct, -1, "", StatusEnum.Complete, time));
            LogHelper.LogInfo($"Compile: driver DCT/Modbus (EWplant) = {time:0.000}s");

            // ==================== GATEWAY MODBUS ====================
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S04_Modbus, -1, "", StatusEnum.InProgress, -1));
            // For both gateways, CreateProviders is called before Compile.
            GatewayModbus.CreateProviders();
            GatewayModbus.Compile();
            time = UpdateTimerPerformance();
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S04_Modbus, -1, "", StatusEnum.Complete, time));
            LogHelper.LogInfo($"Compile: gateway Modbus = {time:0.000}s");

            // ==================== GATEWAY BACNET ====================
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S05_Bacnet, -1, "", StatusEnum.InProgress, -1));
            GatewayBacnet.CreateProviders();
            GatewayBacnet.Compile();
            time = UpdateTimerPerformance();
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S05_Bacnet, -1, "", StatusEnum.Complete, time));
            LogHelper.LogInfo($"Compile: gateway BACnet = {time:0.000}s");

            // ==================== FUNZIONI ====================
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S02_Functions, -1, "", StatusEnum.InProgress, -1));
            // Functions compile after both gateways and before the networks.
            CompileFunctions();
            time = UpdateTimerPerformance();
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S02_Functions, -1, "", StatusEnum.Complete, time));
            LogHelper.LogInfo($"Compile: funzioni = {time:0.000}s");

            // ==================== BUS / NETWORK ====================
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S03_Networks, -1, "", StatusEnum.InProgress, -1));
            // Each network of the four families tested below gets its own bus object, built from
            // the network UId and compiled at once. Networks of other families are not handled by
            // this loop.
            foreach (var net in Project.GetAllNetworks())
            {
                if (net.NetFamily == NetworkFamilies.SmartDupline)
                {
                    var busSmart = new BusSmart(net.UId);
                    busSmart.Compile();
                }
                else if (net.NetFamily == NetworkFamilies.WiDupline)
                {
                    var busWidup = new BusWidup(net.UId);
                    busWidup.Compile();
                }
                else if (net.NetFamily == NetworkFamilies.SimpleDupline)
                {
                    var busDupline = new BusDupline(net.UId);
                    busDupline.Compile();
                }
                else if (net.NetFamily == NetworkFamilies.Dali2)
                {
                    var busDali = new BusDali2(net.UId);
                    busDali.Compile();
                }
            }
            // Only the first LoRa network found is compiled; any further LoRa networks are not.
            var net_lora = Project.GetAllNetworks().FirstOrDefault(o => o.NetFamily == NetworkFamilies.LoRa);
            if (net_lora != null)
            {
                var busLora = new BusLora(net_lora.UId);
                busLora.Compile();
            }
            // Runs once after all buses, not once per network.
            CompileDali2.Compile(); //Compilazione elementi DALI2 (Targets e Gateway Dali2 verso altri modbus)
            time = UpdateTimerPerformance();
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S03_Networks, -1, "", StatusEnum.Complete, time));
            LogHelper.LogInfo($"Compile: reti/bus = {time:0.000}s");

            // ==================== FINALIZZAZIONE ====================
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S06_Validation, -1, "", StatusEnum.InProgress, -1));
            // No work runs between these two events, so the Complete time is only the gap since
            // the networks lap was read.
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S06_Validation, -1, "", StatusEnum.Complete, UpdateTimerPerformance()));

            // If the info data is missing or of another type, the cast yields null and the
            // stamping below is skipped.
            var data = WorkSpace.GetSettingsData(1, DataEnum.DataType.Info) as DataInfo;
            if (data != null)
            {
                // Whole seconds elapsed since the Unix epoch, taken from UTC time; the cast to
                // long drops the fraction.
                data.CompileTime = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                data.CompileVersion = WorkSpace.Release.FullTxt;
                // CreationVersion is written only when it is empty, so later compiles leave the
                // earlier value in place.
                if (string.IsNullOrEmpty(data.CreationVersion))
                {
                    data.CreationVersion = WorkSpace.Release.FullTxt;
                }
            }

            LogHelper.LogInfo($"Compile: totale = {stopwatchTotal.Elapsed.TotalSeconds:0.000}s");
        }

        /// <summary>
        /// Estimates a logging load and logs an error when it exceeds 2000. Signals with any of the
        /// OnAlarm, OnChange, OnData or OnOverflow flags are grouped by their LogAvgTime value.
        /// Each group's count is divided by the divisor chosen for that value, and the results are
        /// summed. Nothing happens if either set is null; allFunctions is only null-checked.
        /// </summary>
        private void ValidateMaxLogValue(HashSet<IFunction> allFunctions, HashSet<ISignal> allSignals)
        {
            if (allFunctions != null && allSignals != null)
            {
                double value = 0;

                foreach (var v in allSignals
                         .Where(p =>
                             p.LogSettings.HasFlag(LogSignal.LogSignalSettings.OnAlarm) ||
                             p.LogSettings.HasFlag(LogSignal.LogSignalSettings.OnChange) ||
                             p.LogSettings.HasFlag(LogSignal.LogSignalSettings.OnData) ||
                             p.LogSettings.HasFlag(LogSignal.LogSignalSettings.OnOverflow))
                         .GroupBy(t => t.GetSignalProperty().LogAvgTime.Value)
                         .Select(group => new
                         {
                             AvgTime = group.Key,
                             Count = group.Count()
                         })
                         .OrderBy(x => x.AvgTime)
                         .ToList())

                {
                    // Example: 1500 signals at AvgTime 0 add 1500, and 1200 signals at AvgTime 1
                    // add 600, giving 2100, which triggers the error. AvgTime values outside 0 to
                    // 17 add nothing.
                    switch (v.AvgTime)
                    {
                        case 0:
                            value += v.Count;
                            break;
                        case 1:
                            value += (double)v.Count / 2;
                            break;
                        case 2:
                            value += (double)v.Count / 3;
                            break;
                        case 3:
                            value += (double)v.Count / 5;
                            break;
                        case 4:
                            value += (double)v.Count / 6;
                            break;
                        case 5:
                            value += (double)v.Count / 10;
                            break;
                        case 6:
                            value += (double)v.Count / 12;
                            break;
                        case 7:
                            value += (double)v.Count / 15;
                            break;
                        case 8:
                            value += (double)v.Count / 20;
                            break;
                        case 9:
                            value += (double)v.Count / 30;
                            break;
                        case 10:
                            value += (double)v.Count / 60;
                            break;
                        case 11:
                            value += (double)v.Count / 120;
                            break;
                        case 12:
                            value += (double)v.Count / 180;
                            break;
                        case 13:
                            value += (double)v.Count / 240;
                            break;
                        case 14:
                            value += (double)v.Count / 360;
                            break;
                        case 15:
                            value += (double)v.Count / 480;
                            break;
                        case 16:
                            value += (double)v.Count / 720;
                            break;
                        case 17:
                            value += (double)v.Count / 1440;
                            break;
                        default:
                            break;
                    }
                }

                // The sum is truncated before the comparison, so 2000.9 passes and 2001 is the
                // smallest value that logs the error.
                if ((int)value > 2000)
                {
                    LogHelper.LogError(Keys.Compile.Errors.MaxLogSignalsReached.Localize());
                }
            }
        }

        /// <summary>
        /// Resetta i flag DCU_USEDEN e DCU_USEDLOG di un segnale, considerando anche l'abilitazione real time
        /// </summary>
        private void ResetSignalUsedFlags(ISignal iSig)
        {
            // Null signals are ignored. The used status is overwritten, not merged: every earlier
            // flag is dropped, leaving only DcU_RealTime when real time is enabled, before the two
            // log flags are applied.
            if (iSig != null)
            {
                // set flag settings generali
                var flagSettings = UsedEnum.None;

                if (iSig.GetSignalProperty().EnableRealTime.Value)
                {
                    flagSettings |= UsedEnum.DcU_RealTime;
                }
                iSig.SetUsedStatus((int)flagSettings);

                LogSignal.LogSignalSettings logSignalSettings = iSig.GetSignalProperty().LogSetting.Value;
                // OnFrequent alone decides DcU_LogEn, independently of the four flags that decide
                // DcU_LogNorm below.
                bool isLogEnabled = logSignalSettings.HasFlag(LogSignal.LogSignalSettings.OnFrequent);
                // LogEn indica se il segnale e' da includere nella console di acquisizione del supervisore
                ElementHelper.UpdateUsedFlag(iSig, UsedEnum.DcU_LogEn, isLogEnabled);
                // verifica se almeno un flag nel set indicato e' impostato
                // algoritmo per verificare che il segnale abbia logghe o non abbia logghe
                bool hasAnyLogEnabled = logSignalSettings.HasFlag(LogSignal.LogSignalSettings.OnData) ||
                                         logSignalSettings.HasFlag(LogSignal.LogSignalSettings.OnAlarm) ||
                                         logSignalSettings.HasFlag(LogSignal.LogSignalSettings.OnOverflow) ||
                                         logSignalSettings.HasFlag(LogSignal.LogSignalSettings.OnChange);
                // Several of the four flags still give a single true; a signal with none of them
                // passes false.
                ElementHelper.UpdateUsedFlag(iSig, UsedEnum.DcU_LogNorm, hasAnyLogEnabled);

            }
        }

        /// <summary>
        /// Aggiorna i dati del timer e restituisce
        /// la quantità di secondi dall'ultima lettura
        /// </summary>
        public double UpdateTimerPerformance(bool start = false, string msg = "")
        {
            // start = true only restarts the lap and returns 0; MakeJob uses this at its
            // beginning.
            if (start)
            {
                _timerPerformance.Restart();
                return 0;
            }
            _timerPerformance.Stop();
            var t = _timerPerformance.ElapsedMilliseconds;
            _timerPerformance.Restart();
            // Resolution is whole milliseconds: 1234 ms elapsed returns 1.234.
            return t / 1000.0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolved on every access rather than cached, so each use gets whatever GetInstance
        /// returns at that moment.
        /// </summary>
        private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        private static WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;

        private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;

        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;

        private IModbusDrivers Drivers => ModbusDrivers.ModbusDrivers.Instance;
        /// <summary>
        /// The event service is fetched from the factory on every access.
        /// </summary>
        protected IEventService EventSrv => FactoryEventService.GetEventService();

        #endregion
        /// <summary>
        /// Runs each function compiler in a fixed order. It then compiles, one at a time, every
        /// function whose part number is FxSmartLight. Finally it refreshes signal links again, in
        /// addition to the refresh in MakeJob's preparation.
        /// </summary>
        public void CompileFunctions()
        {
            CompileAlarm.Compile();
            CompileAnalogOutput10V.Compile();
            CompileAstronomicalClock.Compile();
            CompileCalendar.Compile();
            CompileCarHeating.Compile();
            CompileComparator.Compile();
            CompileCounter.Compile();
            CompileCounterAlarm.Compile();
            CompileDctOutputAnalog.Compile();
            CompileDctOutputDigital.Compile();
            CompileDctOutputMultistate.Compile();
            CompileHourCounter.Compile();
            CompileIntruderMain.Compile();
            CompileIntruderZone.Compile();
            CompileMath.Compile();
            CompileMotor.Compile();
            CompileMultigate.Compile();
            CompileSequence.Compile();
            CompileSiren.Compile();
            CompileSmartCalendar.Compile();
            CompileSmsMail.Compile();
            CompileSwitch.Compile();
            CompileTemperatureZone.Compile();
            CompileTemperatureSystem.Compile();
            CompileTimerDelay.Compile();
            CompileTimerInterval.Compile();
            CompileTimerRecycle.Compile();
            //DCT 8.1.06 - Smart Light
            var all_functions = Project.GetAllFunctions();
            // The part number match is an exact, case-sensitive string comparison.
            foreach (var function in all_functions.Where(o => o.GetPartNumber() == "FxSmartLight"))
            {
                CompileSmartLight.Compile(function);
            }

            //Aggiornamento lista aggiornamento segnali (segnali variabili)
            OptionManager.Instance.UpdateAllSignalLinks();
        }

    }
}
