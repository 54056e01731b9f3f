/*
 * Each public method wraps one or more RemoteCommand objects in a new StartParameters: Single for
 * one request, Many for one request per module in list order. Module requests go through
 * ForModule, which attaches the module, its network address and the frame list. The frames come
 * from SmartDuplineCommandHelper, given the module's address as a byte. Numbers bound for one-byte
 * fields pass through ToByte. Nothing is sent here; the returned parameters only describe the
 * work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// Builds the start parameters of the car-park task (TasksHolder.RemoteSmart): one request per
    /// module, with the Smart-Dupline frames that SmartDuplineCommandHelper generates for it. The
    /// requests of the V8 sensors and the calibration, local-button and colour commands carry no
    /// frame (their commands are not in the model): the task answers them
    /// at once.
    /// </summary>
    public static class TaskParameterFactory
    {
        public static BaseTaskParameters ClearAllRequests()
        {
            // Requests with only a Kind carry no module, network or frames.
            return Single(new RemoteCommand { Kind = RemoteCommandKind.ClearAllRequests });
        }

        public static BaseTaskParameters ResetSmartDuplineErrorsCounter()
        {
            return Single(new RemoteCommand { Kind = RemoteCommandKind.ResetSmartDuplineErrorsCounter });
        }

        /// <summary>
        /// A frame typed by hand, sent as it is on the given network.
        /// </summary>
        public static BaseTaskParameters SendSmartDuplineCommand(int network, int data1, int data2, int data3, int data4, int data5)
        {
            // The five values go into RawData in the given order, not into Frames, and no module
            // is attached.
            return Single(new RemoteCommand { Kind = RemoteCommandKind.SmartDupline, ModuleNetwork = network, RawData = new[] { data1, data2, data3, data4, data5 } });
        }

        public static BaseTaskParameters GetStartParametersV8SendSmartDuplineCommand(int network, int data1, int data2, int data3, int data4, int data5)
        {
            // Same as SendSmartDuplineCommand, but under the V8SmartDupline kind.
            return Single(new RemoteCommand { Kind = RemoteCommandKind.V8SmartDupline, ModuleNetwork = network, RawData = new[] { data1, data2, data3, data4, data5 } });
        }

        /// <summary>
        /// The echo array is read while it is enabled; switching it off sends nothing.
        /// </summary>
        public static BaseTaskParameters GetStartParametersForEchoArray(IModule module, bool isEnabled)
        {
            return Single(ForModule(RemoteCommandKind.EchoArray, module, isEnabled ? SmartDuplineCommandHelper.GenerateEchoArrayCommandByte(module.AddressAsByte()) : new List<int[]>()));
        }

        public static BaseTaskParameters GetStartParametersForEchoImage(IModule module)
        {
            // Unlike the echo array, the image is always requested with frames.
            return Single(ForModule(RemoteCommandKind.EchoImage, module, SmartDuplineCommandHelper.GenerateEchoImageCommandByte(module.AddressAsByte())));
        }

        public static BaseTaskParameters GetStartParametersForEchoMask(IModule module)
        {
            return Single(ForModule(RemoteCommandKind.EchoMask, module, SmartDuplineCommandHelper.GenerateEchoMaskCommandByte(module.AddressAsByte())));
        }

        public static BaseTaskParameters GetStartParametersForGetCustomEchoMask(IModule module)
        {
            // Reading the custom mask builds exactly the same request as reading the echo mask.
            return GetStartParametersForEchoMask(module);
        }

        /// <summary>
        /// Reads the echo image, array and mask of the module in one request; for the charts file
        /// the task publishes them together.
        /// </summary>
        public static BaseTaskParameters GetStartParametersForAllGraphs(IModule module, bool isForFile)
        {
            // The address is converted once and reused for all three frame sets. They are joined
            // into one list under the AllGraphs kind: image first, then array, then mask.
            byte address = module.AddressAsByte();
            var frames = SmartDuplineCommandHelper.GenerateEchoImageCommandByte(address)
                .Concat(SmartDuplineCommandHelper.GenerateEchoArrayCommandByte(address))
                .Concat(SmartDuplineCommandHelper.GenerateEchoMaskCommandByte(address)).ToList();
            var cmd = ForModule(RemoteCommandKind.AllGraphs, module, frames);
            // IsForFile is set only on this request; the others leave it at its default.
            cmd.IsForFile = isForFile;
            return Single(cmd);
        }

        public static BaseTaskParameters GetLaneSensorAboveModeInfo(IModule module)
        {
            // ToList turns the helper's frames into the list type ForModule takes.
            return Single(ForModule(RemoteCommandKind.LaneSensorAboveMode, module, SmartDuplineCommandHelper.GetLaneSensorAboveModeInfo(module.AddressAsByte()).ToList()));
        }

        /// <summary>
        /// Writes the seven mask words and the height. The values are rounded to bytes; with
        /// isPacked the callers have already split them into bytes.
        /// </summary>
        public static BaseTaskParameters GetStartParametersForSetCustomEchoMask(IModule module, double a0, double a1, double b0, double b1, double c0, double c1, double d0, double d1, double e0, double e1, double f0, double f1, double g0, double g1, double height, bool isPacked)
        {
            // The fifteen values map by position: v[0] to v[13] are a0 to g1 in pairs and v[14] is
            // the height. Each is rounded and clamped by ToByte before the helper sees it.
            byte[] v = new[] { a0, a1, b0, b1, c0, c1, d0, d1, e0, e1, f0, f1, g0, g1, height }.Select(ToByte).ToArray();
            return Single(ForModule(RemoteCommandKind.SetEchoMask, module, SmartDuplineCommandHelper.GenerateSetEchoMaskCommandByte(module.AddressAsByte(), v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8], v[9], v[10], v[11], v[12], v[13], v[14])));
        }

        public static BaseTaskParameters GetStartParametersForModuleDiagnosticCheck(IList<IModule> modules)
        {
            // One ModuleDiagnostic request per module in list order; an empty list yields
            // parameters with no commands. The lazy Select runs once, inside Many.
            return Many(modules.Select(m => ForModule(RemoteCommandKind.ModuleDiagnostic, m, SmartDuplineCommandHelper.GenerateModuleDiagnosticByte(m.AddressAsByte()).ToList())));
        }

        public static BaseTaskParameters GetStartParametersForRefreshData(IModule module)
        {
            // A single module goes through the list version with withStatus true, so both paths
            // build the same RefreshData request.
            return GetStartParametersForRefreshDataAsList(new List<IModule> { module }, true);
        }

        public static BaseTaskParameters GetStartParametersForRefreshDataAsList(IList<IModule> modules, bool withStatus)
        {
            return Many(modules.Select(m => ForModule(RemoteCommandKind.RefreshData, m, SmartDuplineCommandHelper.GenerateModuleCarparkStatusByte(m.AddressAsByte()).ToList())));
        }

        /// <summary>
        /// The vacant distance (metres) is sent as one byte in steps of 4 cm, as the mask distances are.
        /// </summary>
        public static BaseTaskParameters GetStartParametersForOverrideVacantDistance(IModule module, double vacantDistance, bool isGlobal)
        {
            return GetStartParametersForOverrideVacantDistanceAsList(new List<IModule> { module }, vacantDistance, isGlobal);
        }

        public static BaseTaskParameters GetStartParametersForOverrideVacantDistanceAsList(IList<IModule> modules, double vacantDistance, bool isGlobal)
        {
            // Converts metres to 4 cm steps: 1.5 m gives 150 / 4 = 37.5, rounded to 38. Anything
            // from 10.2 m up gives 255. The byte is computed once and shared by every module's
            // request.
            byte distance = ToByte(vacantDistance * 100 / 4);
            return Many(modules.Select(m => ForModule(RemoteCommandKind.WriteData, m, SmartDuplineCommandHelper.GenerateBroadcastVacantDistanceByte(m.AddressAsByte(), distance))));
        }

        public static BaseTaskParameters GetStartParametersForEnableLocalButtonAsList(IList<IModule> modules, bool isEnabled, bool enableLocalCalibration)
        {
            return Many(modules.Select(m => ForModule(RemoteCommandKind.WriteData, m, new List<int[]>())));
        }

        public static BaseTaskParameters GetStartParametersForStartAutoCalibration(IList<IModule> modules, bool isStart, bool enableLocalCalibration)
        {
            return Many(modules.Select(m => ForModule(RemoteCommandKind.WriteData, m, new List<int[]>())));
        }

        public static BaseTaskParameters WriteSensorData(IList<IModule> modules)
        {
            return Many(modules.Select(m => ForModule(RemoteCommandKind.WriteData, m, new List<int[]>())));
        }

        public static BaseTaskParameters SetSensorColor(IDictionary<IModule, bool> colorTables)
        {
            // One request per key of the table, in the dictionary's enumeration order.
            return Many(colorTables.Keys.Select(m => ForModule(RemoteCommandKind.WriteData, m, new List<int[]>())));
        }

        public static BaseTaskParameters GetStartParametersV8ReadSensorData(IList<IModule> modules)
        {
            return Many(modules.Select(m => ForModule(RemoteCommandKind.V8ReadSensorData, m, new List<int[]>())));
        }

        public static BaseTaskParameters GetStartParametersV8WriteSensorData(IList<IModule> modules)
        {
            return Many(modules.Select(m => ForModule(RemoteCommandKind.V8WriteSensorData, m, new List<int[]>())));
        }

        public static BaseTaskParameters GetStartParametersV8ReadSensorDiagnostic(IList<IModule> modules)
        {
            return Many(modules.Select(m => ForModule(RemoteCommandKind.V8ReadSensorDiagnostic, m, new List<int[]>())));
        }

        public static BaseTaskParameters GetStartParametersV8CalibrateSensor(IList<IModule> modules)
        {
            return Many(modules.Select(m => ForModule(RemoteCommandKind.V8CalibrateSensor, m, new List<int[]>())));
        }

        public static BaseTaskParameters GetStartParametersV8ReadPeakData(IModule module)
        {
            // The peak, chart and reference reads address a single module only.
            return Single(ForModule(RemoteCommandKind.V8ReadPeakData, module, new List<int[]>()));
        }

        public static BaseTaskParameters GetStartParametersV8ReadChartData(IModule module)
        {
            return Single(ForModule(RemoteCommandKind.V8ReadChartData, module, new List<int[]>()));
        }

        public static BaseTaskParameters GetStartParametersV8SendReference(IModule module)
        {
            return Single(ForModule(RemoteCommandKind.V8SendReference, module, new List<int[]>()));
        }

        private static RemoteCommand ForModule(RemoteCommandKind kind, IModule module, List<int[]> frames)
        {
            // A module without a network gets network address 0; the frame list is stored as
            // given, not copied.
            return new RemoteCommand { Kind = kind, Module = module, ModuleNetwork = module.GetNetwork()?.NetworkAddress ?? 0, Frames = frames };
        }

        private static byte ToByte(double value)
        {
            // Rounds, then clamps to 0..255 before the cast, so the cast never wraps: 300.7 gives
            // 255 and -3 gives 0. Math.Round rounds halves to even, so 12.5 gives 12 and 13.5
            // gives 14.
            return (byte)Math.Max(0, Math.Min(255, Math.Round(value)));
        }

        private static BaseTaskParameters Single(RemoteCommand cmd)
        {
            // Each call builds a fresh StartParameters, so a result is never shared between
            // callers.
            var parameters = new StartParameters();
            parameters.AddCommand(cmd);
            return parameters;
        }

        private static BaseTaskParameters Many(IEnumerable<RemoteCommand> cmds)
        {
            var parameters = new StartParameters();
            // Commands are added in the sequence's order, and the sequence is enumerated once
            // here.
            foreach (var cmd in cmds)
            {
                parameters.AddCommand(cmd);
            }
            return parameters;
        }
    }
}
