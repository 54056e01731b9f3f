using System.Windows;
using ResourceLoader.Images;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;

namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    /// <summary>
    /// Fills a module manager row from its element: address and bus settings of a module, the
    /// options of a group, the property, phase and unit of a signal, and the icons that follow
    /// the row's state.
    /// </summary>
    public static class RowHelper
    {
        /// <summary>
        /// SIN modules show their SIN; Modbus modules their bus address, IP and serial settings.
        /// </summary>
        public static void LoadModuleProperties(ProjectItem row)
        {
            var global = row?.Module?.GetGlobalProperty();
            if (global is BaseSin sin)
            {
                row.SinAsString = SinHelper.GetString(sin.Sin.Value);
            }
            else if (global is ModbusComSettings modbus)
            {
                row.ModbusSettingsProperty = modbus;
                var serial = modbus.Type.Value == ModbusComSettings.ModbusComTypeEnum.Serial;
                row.VisibilityModbusRtu = serial ? Visibility.Visible : Visibility.Collapsed;
                row.VisibilityModbusTcpIp = serial ? Visibility.Collapsed : Visibility.Visible;
                row.SelectedBaudRate = modbus.Baud.Value;
                row.SelectedDataLength = modbus.DataLenght.Value;
                row.SelectedParity = modbus.Parity.Value;
                row.SelectedStopBit = modbus.StopBit.Value;
                row.TcpIpAddress = modbus.AddressTcpIpPort.Value;
                row.ModbusId = modbus.Address.Value;
            }
        }

        /// <summary>
        /// A group row shows its enable flag, phase and timing options.
        /// </summary>
        public static void LoadGroupProperties(ProjectItem row)
        {
            var prop = row?.Group?.GetGroupProperty();
            if (prop == null) return;
            row.GroupTmpId = prop.TmpId.Value;
            row.GroupTmpMode = (GroupProperty.TmpModeEnum)prop.TmpMode.Value;
            row.GroupTmpIndex = prop.TmpIndex.Value;
            row.VisibilityGroupEnable = Visibility.Visible;
            row.SelectedPhase = prop.Phase.Value;
            row.GroupEnable = prop.Enable.Value;
        }

        /// <summary>
        /// A signal row shows its variable, unit and phase; the phase can be chosen where the
        /// signal's object type has three modes.
        /// </summary>
        public static void LoadSignalProperties(ProjectItem row, ProjectItemsViewModel vm)
        {
            var prop = row?.Signal?.GetSignalProperty();
            if (prop == null) return;
            row.SignalProperty = prop;
            row.AdvanceProperty = row.Signal.GetSignalAdvanceProperty();
            row.VarName = prop.VarName.Value;
            row.VarType = prop.VarType.Value;
            row.VarIndex = prop.VarIndex.Value;
            row.UnitLabel = prop.LabelUnit.Value;
            var info = ObjectTypeManager.Instance.GetObjectTypeInfo((int)row.Signal.ObjectType);
            row.VisibilitySelectablePhase = info?.ObjecModes?.Count == 3 ? Visibility.Visible : Visibility.Collapsed;
            row.SelectedPhase = prop.PhaseId.Value;
        }

        public static void LoadIcon(ProjectItem row, bool firstLoad)
        {
            if (row?.Element == null) return;
            row.Icon = ObjectTypeManager.Instance.GetIconPath(row.Element);
        }

        /// <summary>
        /// An emptied name falls back to the element's default name.
        /// </summary>
        public static void LoadDefaultName(ProjectItem row)
        {
            if (row?.Element == null) return;
            row.Name = row.Element.DefName;
        }

        /// <summary>
        /// A wrong or duplicated address shows a warning icon with its reason.
        /// </summary>
        public static void LoadAddressStatus(ProjectItem row)
        {
            if (row == null) return;
            var ok = row.AddressStatus == AddressStatusEnum.Ok;
            row.AddressStatusVisibility = ok ? Visibility.Collapsed : Visibility.Visible;
            row.AddressStatusIcon = ok ? null : ImageCache.SvgToImage("Generic/WarningCircle.svg", 16, 16);
            row.AddressStatusTooltip = ok ? string.Empty : row.AddressStatus.ToString();
        }

        /// <summary>
        /// Rows with a command (add or remove a group, find a SIN, replace a LoRa DevEUI) show its
        /// icon; CmdNone shows none.
        /// </summary>
        public static void LoadCommandType(ProjectItem row)
        {
            if (row == null) return;
            var none = row.CmdType == CmdEnum.CmdNone || row.CmdType == 0;
            row.CmdIconVisibility = none ? Visibility.Collapsed : Visibility.Visible;
            row.CmdIcon = none ? null : ImageCache.SvgToImage($"Command/{row.CmdType}.svg", 16, 16);
            row.CmdIconTooltip = none ? string.Empty : row.CmdType.ToString();
        }

        /// <summary>
        /// The row reads its element again.
        /// </summary>
        public static void Refresh(ProjectItem row, ProjectItemsViewModel vm)
        {
            if (row?.Element == null) return;
            row.Name = row.Element.Name;
            row.Note = row.Element.Note;
            if (row.IsModule) LoadModuleProperties(row);
            if (row.IsGroup) LoadGroupProperties(row);
            if (row.IsSignal)
            {
                LoadSignalProperties(row, vm);
                LoadIcon(row, false);
            }
            row.Editor?.GetViewModel().Reload();
        }
    }
}
