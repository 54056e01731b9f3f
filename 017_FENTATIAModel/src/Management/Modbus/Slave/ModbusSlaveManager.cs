using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using IElement = FENTATIA.Model.Interfaces.IElement;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps;
using FENTATIA.Model.Management.Modbus.Slave.Tokens;
using FENTATIA.Model.Management.Modbus.Slave.Tokens.Requests;
using FENTATIA.Model.Management.Modbus.Slave.Tokens.Responses;
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Management.Modbus.Slave
{
    /// <summary>
    /// The controller's Modbus slave map: one <see cref="ModbusMap"/> per module and function of the
    /// installation, each given a block of addresses. A register's address is the start of its
    /// map's block plus its offset in the map; input and holding registers of one map share the
    /// start. What the user sets (publication, start address, virtual device id) stays on the map
    /// until the element changes revision or the map is reset.
    /// </summary>
    public class ModbusSlaveManager : Manager
    {
        private Dictionary<int, ModbusMap> _maps = new Dictionary<int, ModbusMap>();

        private ModbusSlaveManager()
        {
        }

        public static ModbusSlaveManager Instance { get; } = new ModbusSlaveManager();

        /// <summary>The input registers of the slave map, at their map addresses.</summary>
        public List<ModbusRegister> InputRegister { get; } = new List<ModbusRegister>();

        /// <summary>The holding registers of the slave map, at their map addresses.</summary>
        public List<ModbusRegister> HoldingRegister { get; } = new List<ModbusRegister>();

        public IEnumerable<ModbusRegister> GetInputRegister() => InputRegister.OrderBy(r => r.Address).ToList();

        public IEnumerable<ModbusRegister> GetHoldingRegister() => HoldingRegister.OrderBy(r => r.Address).ToList();

        /// <summary>The first register (input before holding) that carries the installation element.</summary>
        public ModbusRegister GetRegisterByInstalledElementId(int installationUid)
        {
            return InputRegister.Concat(HoldingRegister).FirstOrDefault(r => r.MappedContent != null && r.MappedContent.IsMapped(installationUid));
        }

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case ResetModbusSlaveRequest reset:
                    OnReset();
                    return Compile(reset, reset.RegistersInfo);
                case CompileModbusSlaveRequest compile:
                    return Compile(compile, compile.RegistersInfo);
                case ConvertModbusSlaveRequest convert:
                    return Convert(convert);
                case IsVirtualElementRequest isVirtual:
                    return new IsVirtualElementResponse(isVirtual,
                        GetRegisterByInstalledElementId(isVirtual.InstallationUid)?.OwnerMap.DeviceVirtualAddress != null);
                case ValidateModbusSlaveRequest validate:
                    Validate(validate.ListToValidate);
                    return new ModbusSlaveResponse(validate);
                case UpdateModbusRequest update:
                    Update(update);
                    return new ModbusSlaveResponse(update);
                default:
                    return null;
            }
        }

        protected override void OnReset()
        {
            foreach (var map in _maps.Values)
            {
                map.Reset();
            }
            _maps.Clear();
            InputRegister.Clear();
            HoldingRegister.Clear();
        }

        private CompileModbusSlaveResponse Compile(TokenRequest request, IList<ModbusRegisterInfo> registersInfo)
        {
            BuildMaps();
            Layout();
            UpdateContents(registersInfo);
            return new CompileModbusSlaveResponse(request, GetInputRegister().ToList(), GetHoldingRegister().ToList());
        }

        /// <summary>
        /// Keeps the map of every element whose revision is unchanged, builds a new one for the
        /// others (carrying over what the user set on the old one) and drops the maps of removed
        /// elements.
        /// </summary>
        private void BuildMaps()
        {
            var maps = new Dictionary<int, ModbusMap>();
            var elements = CurInstallation.AllModules.Cast<IElement>().Concat(CurInstallation.AllFunctions)
                .OfType<AbstractElement>().OrderBy(e => e.UId);
            foreach (var element in elements)
            {
                var qualifier = new ElementQualifier(element.UId, element.Revision.Current.ToString(CultureInfo.InvariantCulture));
                _maps.TryGetValue(element.UId, out var map);
                if (map == null || !map.InstallationMappedElement.Equals(qualifier))
                {
                    var oldMap = map;
                    map = MapTemplateFactory.GetTemplate(element);
                    if (map == null)
                    {
                        continue;
                    }
                    map.SetupMap();
                    if (oldMap != null)
                    {
                        CarryUserSettings(oldMap, map);
                    }
                }
                maps.Add(element.UId, map);
            }
            foreach (var removed in _maps.Where(m => !maps.ContainsKey(m.Key) || maps[m.Key] != m.Value).Select(m => m.Value))
            {
                removed.Reset();
            }
            _maps = maps;
        }

        private static void CarryUserSettings(ModbusMap from, ModbusMap to)
        {
            to.DeviceVirtualAddress = from.DeviceVirtualAddress;
            to.InputRegisterPreferredStartingAddress = from.InputRegisterPreferredStartingAddress;
            to.HoldingRegisterPreferredStartingAddress = from.HoldingRegisterPreferredStartingAddress;
            var published = from.GetInputRegister().Concat(from.GetHoldingRegister())
                .Where(r => r.MappedContent != null && r.MappedContent.IsPublished)
                .Select(r => r.MappedContent.GetMappedInstallationUid()).ToList();
            foreach (var register in to.GetInputRegister().Concat(to.GetHoldingRegister()).Where(r => r.MappedContent != null))
            {
                register.MappedContent.IsPublished = published.Contains(register.MappedContent.GetMappedInstallationUid());
            }
        }

        /// <summary>
        /// Maps with a start address set by the user take it; the others, in element order, take the
        /// lowest block of free addresses as long as the map (its template length, or the end of its
        /// last register where that is further).
        /// </summary>
        private void Layout()
        {
            InputRegister.Clear();
            HoldingRegister.Clear();
            var taken = new List<Segment>();
            var ordered = _maps.OrderBy(m => HasPreferredStart(m.Value) ? 0 : 1).ThenBy(m => m.Key).Select(m => m.Value);
            foreach (var map in ordered)
            {
                int words = Math.Max(map.MapTemplateWordLenght, Math.Max(map.InputRegisterLength, map.HoldingRegisterLength));
                if (words == 0)
                {
                    continue;
                }
                int start = HasPreferredStart(map) ? map.GetMaxPreferredStartingAddress() : FirstFree(taken, words);
                taken.Add(new Segment { StartAddress = start, NumOfWords = words, StopAddress = start + words - 1 });
                foreach (var register in map.GetInputRegister())
                {
                    InputRegister.Add(new ModbusRegister(start + register.Address, register.MappedContent, map, ModbusRegisters.Input));
                }
                foreach (var register in map.GetHoldingRegister())
                {
                    HoldingRegister.Add(new ModbusRegister(start + register.Address, register.MappedContent, map, ModbusRegisters.Holding));
                }
            }
        }

        private static bool HasPreferredStart(ModbusMap map)
        {
            return map.InputRegisterPreferredStartingAddress.HasValue || map.HoldingRegisterPreferredStartingAddress.HasValue;
        }

        private static int FirstFree(IEnumerable<Segment> taken, int words)
        {
            int candidate = 0;
            foreach (var segment in taken.OrderBy(s => s.StartAddress))
            {
                if (candidate + words - 1 < segment.StartAddress)
                {
                    break;
                }
                candidate = Math.Max(candidate, segment.StopAddress + 1);
            }
            return candidate;
        }

        /// <summary>Names, availability and units of the mapped contents come from the installation's register list.</summary>
        private void UpdateContents(IList<ModbusRegisterInfo> registersInfo)
        {
            if (registersInfo == null)
            {
                return;
            }
            var infoByUId = registersInfo.GroupBy(i => i.UId).ToDictionary(g => g.Key, g => g.First());
            foreach (var content in InputRegister.Concat(HoldingRegister).Select(r => r.MappedContent).OfType<ContentData>())
            {
                if (infoByUId.TryGetValue(content.MappedInstallationUid, out var info))
                {
                    content.Name = info.Name;
                    content.IsAvailable = info.IsAvailable;
                    content.MeasureUnit = info.MeasureUnit;
                    content.Multiplier = info.Multiplier ?? content.Multiplier;
                }
            }
        }

        /// <summary>
        /// Flags every entry that shares a word with another of the same kind under the same
        /// Modbus id as Error, the others as Ok.
        /// </summary>
        private static void Validate(IList<ModbusValidate> listToValidate)
        {
            foreach (var item in listToValidate)
            {
                item.ErrFlag = listToValidate.Any(other => !ReferenceEquals(other, item) && item.Overlaps(other))
                    ? ModbusValidate.FlagErr.Error
                    : ModbusValidate.FlagErr.Ok;
            }
        }

        /// <summary>
        /// Publishes or hides the register and places its map: under a virtual device id the map
        /// keeps its own offsets; otherwise the map's block starts where the register lands at the
        /// address the user gave.
        /// </summary>
        private void Update(UpdateModbusRequest request)
        {
            var map = _maps.Values.FirstOrDefault(m => m.UId == request.MapUId);
            if (map == null)
            {
                return;
            }
            var registers = request.Register == ModbusRegisters.Holding ? map.GetHoldingRegister()
                : request.Register == ModbusRegisters.Input ? map.GetInputRegister()
                : map.GetInputRegister().Concat(map.GetHoldingRegister());
            var register = registers.FirstOrDefault(r => r.MappedContent != null && r.MappedContent.UId == request.ContentUId);
            if (register == null)
            {
                return;
            }
            register.MappedContent.IsPublished = request.IsPublished;
            if (request.IsVirtual)
            {
                map.DeviceVirtualAddress = request.VirtualId;
                return;
            }
            map.DeviceVirtualAddress = null;
            int start = request.Address - register.Address;
            if (start >= 0)
            {
                map.InputRegisterPreferredStartingAddress = start;
                map.HoldingRegisterPreferredStartingAddress = start;
            }
        }

        /// <summary>
        /// Builds the maps, then places and publishes them as the older map had its signals
        /// (modules) or its blocks (functions), and lays the map out again.
        /// </summary>
        private CompileModbusSlaveResponse Convert(ConvertModbusSlaveRequest request)
        {
            BuildMaps();
            foreach (var old in request.OldModules ?? new Dictionary<int, OldModbusMapReloadTemplateModule>())
            {
                if (!_maps.TryGetValue(old.Key, out var map))
                {
                    continue;
                }
                ApplyOldSignals(map, old.Value.InputRegisterSignals, old.Value.InputRegisterSignalsPublished, map.GetMappedItemInputRegister);
                ApplyOldSignals(map, old.Value.HoldingRegisterSignals, old.Value.HoldingRegisterSignalsPublished, map.GetMappedItemHoldingRegister);
            }
            foreach (var old in request.OldFunctions ?? new Dictionary<int, OldModbusMapReloadTemplateFunction>())
            {
                if (_maps.TryGetValue(old.Key, out var map))
                {
                    map.InputRegisterPreferredStartingAddress = old.Value.InputRegisterStartValue;
                    map.HoldingRegisterPreferredStartingAddress = old.Value.HoldingRegisterStartValue;
                }
            }
            Layout();
            UpdateContents(request.RegistersInfo);
            return new CompileModbusSlaveResponse(request, GetInputRegister().ToList(), GetHoldingRegister().ToList());
        }

        private static void ApplyOldSignals(ModbusMap map, Dictionary<int, int> addresses, Dictionary<int, bool> published, Func<int, ModbusRegister> find)
        {
            foreach (var signal in addresses ?? new Dictionary<int, int>())
            {
                var register = find(signal.Key);
                if (register == null)
                {
                    continue;
                }
                if (!map.InputRegisterPreferredStartingAddress.HasValue && signal.Value >= register.Address)
                {
                    map.InputRegisterPreferredStartingAddress = signal.Value - register.Address;
                    map.HoldingRegisterPreferredStartingAddress = signal.Value - register.Address;
                }
                if (published != null && published.TryGetValue(signal.Key, out var isPublished))
                {
                    register.MappedContent.IsPublished = isPublished;
                }
            }
        }
    }
}
