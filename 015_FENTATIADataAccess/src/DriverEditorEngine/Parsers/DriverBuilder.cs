using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.DataAccess.DriverEditorEngine.Engine;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.DataAccess.DriverEditorEngine.Parsers
{
    /// <summary>
    /// Turns a driver's groups and variables into the frames the controller reads and writes.
    /// Variables of a group that share read and write functions, priority, timer and phase go into
    /// one frame while their addresses are contiguous and the frame stays within the driver's
    /// maximum frame length (in words); a single-register or single-coil write carries one variable.
    /// With frame optimization, frames of different groups of a configuration that have the same
    /// type and priority and follow each other are read together through a super-frame.
    /// Problems are queued on DriverNotificator: an empty driver, configuration or group, or
    /// missing serial port parameters fail the build; a calculated variable whose operand lands in
    /// another frame is a warning.
    /// </summary>
    public class DriverBuilder
    {
        private static readonly MODBUS_WRITE_FN[] SingleWrites =
        {
            MODBUS_WRITE_FN.FORCE_SINGLE_COIL, MODBUS_WRITE_FN.PRESET_SINGLE_REGISTER,
            MODBUS_WRITE_FN.WRITE_SINGLE_COIL, MODBUS_WRITE_FN.WRITE_SINGLE_HOLDING_REGISTER
        };

        public bool Build(DriverItem driver, Action progFnc = null)
        {
            if (driver?.ConfigurationList == null || !driver.ConfigurationList.Any())
            {
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.BuildErrorVoidDriver, driver?.Name);
                return false;
            }
            if (driver.PortType == PORT_TYPE.RS485 && new[] { driver.BaudRate, driver.DataBits, driver.Parity, driver.StopBit }.Any(string.IsNullOrEmpty))
            {
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.BuildErrorMissingPortParameters, driver.Name);
                return false;
            }

            int maxLen = driver.DriverOpt?.MaxFrameLen ?? new DriverOptions().MaxFrameLen;
            bool ok = true;
            foreach (var config in driver.ConfigurationList)
            {
                var groups = config.GroupListFull.ToList();
                if (!groups.Any())
                {
                    DriverNotificator.Instance.AddNotification(DriverNotifyEnum.BuildErrorVoidConfiguration, config.Name);
                    ok = false;
                    continue;
                }
                foreach (var group in groups)
                {
                    if (group.VarList == null || !group.VarList.Any())
                    {
                        DriverNotificator.Instance.AddNotification(DriverNotifyEnum.BuildErrorVoidGroup, group.Name);
                        ok = false;
                        continue;
                    }
                    group.FrameList = BuildGroupFrames(driver, config, group, maxLen);
                    progFnc?.Invoke();
                }
                config.SuperFrameLst = driver.UseFrameOptimization
                    ? BuildSuperFrames(driver, config, groups, maxLen)
                    : new List<CalculationFrame>();
            }

            if (ok)
            {
                CheckDependencies(driver);
            }
            return ok;
        }

        private static List<CalculationFrame> BuildGroupFrames(DriverItem driver, DriverConfiguration config, DriverGroup group, int maxLen)
        {
            var frames = new List<CalculationFrame>();
            // Variables with no function are not on the device.
            var sets = group.VarList
                .Where(v => !v.NotReal && (v.FuncR != MODBUS_READ_FN.NONE || v.FuncW != MODBUS_WRITE_FN.NONE))
                .GroupBy(v => (v.FuncR, v.FuncW, v.Priority, Timer: v.Priority == VariablePriorityLevelEnum.USE_TIMER ? v.Timer : 0, v.PhaseId));

            foreach (var set in sets)
            {
                bool single = set.Key.FuncR == MODBUS_READ_FN.NONE && SingleWrites.Contains(set.Key.FuncW);
                CalculationFrame frame = null;
                int end = 0;
                // The base variable comes before its clones at the same address.
                foreach (var v in set.OrderBy(v => v.Address).ThenBy(v => v.ClonedFromName ?? string.Empty, new ClonedVariableComparer()))
                {
                    int varEnd = v.Address + Math.Max(1, v.GetLengthInWord());
                    if (frame == null || single || v.Address > end || Math.Max(end, varEnd) - frame.StartAddress > maxLen)
                    {
                        frame = new CalculationFrame
                        {
                            Parent = group,
                            IdDriver = driver.IdDriver,
                            IdDrvConfig = config.IdDrvConfig,
                            IdDrvGroup = group.IdDriverGroup,
                            PhaseId = v.PhaseId,
                            Priority = (int)v.Priority,
                            Name = $"G{group.IdDriverGroup}F{frames.Count + 1}",
                            StartAddress = v.Address
                        };
                        frames.Add(frame);
                        end = v.Address;
                    }
                    frame.Variables.Add(new CalculatedFrameVariable
                    {
                        Name = v.Name,
                        ClonedFromName = v.ClonedFromName,
                        Address = v.Address,
                        LengthInWord = Math.Max(1, v.GetLengthInWord()),
                        Weight = v.Weight,
                        System = v.System,
                        PhaseId = v.PhaseId,
                        IdDriverGroup = group.IdDriverGroup
                    });
                    end = Math.Max(end, varEnd);
                    frame.EndAddress = end;
                    frame.LastAddress = Math.Max(frame.LastAddress, v.Address);
                    frame.FrameLengthCalc();
                }
            }

            foreach (var frame in frames)
            {
                var first = group.VarList.First(v => v.Name == frame.Variables[0].Name);
                frame.FrameTypeCalc(first.FuncRForView, first.FuncW);
                frame.VarsStr = string.Join(",", frame.Variables.Select(v => v.Name));
            }
            return frames;
        }

        /// <summary>
        /// Read frames of a configuration with the same type and priority whose addresses follow
        /// each other (no gap) and that together fit in the maximum length share one super-frame.
        /// A super-frame joins at least two frames; the frames joined get its id.
        /// </summary>
        private static List<CalculationFrame> BuildSuperFrames(DriverItem driver, DriverConfiguration config, List<DriverGroup> groups, int maxLen)
        {
            var superFrames = new List<CalculationFrame>();
            var readFrames = groups.SelectMany(g => g.FrameList).Where(f => f.FrameTypeIsRead() && !f.FrameTypeIsWrite());
            foreach (var set in readFrames.GroupBy(f => (f.FrameType, f.Priority)))
            {
                var run = new List<CalculationFrame>();
                foreach (var frame in set.OrderBy(f => f.StartAddress))
                {
                    int runEnd = run.Count > 0 ? run.Max(f => f.EndAddress) : 0;
                    if (run.Count > 0 && (frame.StartAddress > runEnd || Math.Max(runEnd, frame.EndAddress) - run[0].StartAddress > maxLen))
                    {
                        AddSuperFrame(driver, config, run, superFrames);
                        run = new List<CalculationFrame>();
                    }
                    run.Add(frame);
                }
                AddSuperFrame(driver, config, run, superFrames);
            }
            return superFrames;
        }

        private static void AddSuperFrame(DriverItem driver, DriverConfiguration config, List<CalculationFrame> run, List<CalculationFrame> superFrames)
        {
            if (run.Select(f => f.IdDrvGroup).Distinct().Count() < 2)
            {
                return;
            }
            var superFrame = new CalculationFrame
            {
                Parent = config,
                IdDriver = driver.IdDriver,
                IdDrvConfig = config.IdDrvConfig,
                IdDrvSuperFrame = superFrames.Count + 1,
                Name = $"SF{superFrames.Count + 1}",
                FrameType = run[0].FrameType,
                Priority = run[0].Priority,
                StartAddress = run[0].StartAddress,
                EndAddress = run.Max(f => f.EndAddress)
            };
            superFrame.FrameLengthCalc();
            foreach (var frame in run)
            {
                frame.IdDrvSuperFrame = superFrame.IdDrvSuperFrame;
            }
            superFrames.Add(superFrame);
        }

        /// <summary>
        /// A calculated variable whose operand is read in another frame of its group cannot be
        /// worked out from one reading: the dependency is marked broken and reported.
        /// </summary>
        private static void CheckDependencies(DriverItem driver)
        {
            var table = new DependencyTable(driver);
            foreach (var dependency in table.Dependencies)
            {
                var group = driver.ConfigurationList.SelectMany(c => c.GroupListFull)
                    .FirstOrDefault(g => g.VarList.Contains(dependency.DrvVarData));
                var frames = group?.FrameList;
                var own = frames?.FirstOrDefault(f => f.Variables.Any(v => v.Name == dependency.Variable));
                var other = frames?.FirstOrDefault(f => f.Variables.Any(v => v.Name == dependency.DependencyVariable));
                if (own != null && other != null && own != other)
                {
                    table.SetBrokenDependency(dependency.IdDriver, dependency.IdDrvGroup, dependency.Variable, dependency.DependencyVariable);
                }
            }
            foreach (var broken in table.GetBrokenDependencyList(driver.IdDriver))
            {
                DriverNotificator.Instance.AddNotification(DriverNotifyEnum.BuildWarningSplitVariables, $"{broken.Variable} - {broken.DependencyVariable}");
            }
        }
    }
}
