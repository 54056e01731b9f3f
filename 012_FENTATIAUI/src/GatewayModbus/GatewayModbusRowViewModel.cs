using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.GatewayModbus.Components.Address.AddressProvider;
using FENTATIA.UI.GatewayModbus.Components.Address.AddressRegister;
using FENTATIA.UI.GatewayModbus.Components.DataTypeEditor;
using FENTATIA.UI.GatewayModbus.Components.Details;
using static FENTATIA.Model.GatewayModbus.RegEnum;

namespace FENTATIA.UI.GatewayModbus;

/// <summary>
/// One row of the Modbus gateway tree: a provider (module, or function as driver), a group, or a
/// register. Provider rows edit their map through AddressProvider, register rows their address,
/// data type and publishing; SaveRegisters writes the rows back to the model's objects.
/// </summary>
public class GatewayModbusRowViewModel : BaseViewModel
{
    private readonly GatewayModbusViewModel _vm;

    /// <summary>
    /// Row for a provider; its address editor is loaded from the provider's stored map.
    /// </summary>
    public GatewayModbusRowViewModel(ModbusInfoProvider prov, GatewayModbusViewModel vm)
    {
        _vm = vm;
        ModbusInfoProvider = prov;
        NodeType = prov.NodeType == RegEnum.NodeType.Module ? RegEnum.NodeType.Provider : RegEnum.NodeType.Fik;
        Element = prov.Element;
        IsRegFunction = prov.Element is IFunction;
        ModuleNetworkOrder = prov.Element?.ToolElement?.ModuleNetworkOrder ?? 0;
        RowId = prov.Id.ToString();
        RowParId = prov.ParId.ToString();
        Name = prov.Name;
        Path = prov.Path;
        Index = prov.Index;
        IsChecked = false;
        AddressProvider = new AddressProviderViewModel();
        LoadAddressProvider();
        AddressProvider.SetViewModels(vm, this);
    }

    /// <summary>
    /// Row for a group; it nests under its parent (provider or group) by ParId.
    /// </summary>
    public GatewayModbusRowViewModel(ModbusInfoGroup grp, ModbusInfoProvider prov, GatewayModbusViewModel vm)
    {
        _vm = vm;
        ModbusInfoProvider = prov;
        NodeType = RegEnum.NodeType.Node;
        Element = grp.Element;
        IsRegFunction = prov.Element is IFunction;
        ModuleNetworkOrder = prov.Element?.ToolElement?.ModuleNetworkOrder ?? 0;
        RowId = grp.Id.ToString();
        RowParId = grp.ParId.ToString();
        Name = grp.Name;
        Path = grp.Path;
        Index = grp.Index;
        IsNotVisible = grp.IsNotVisible;
        IsChecked = false;
    }

    /// <summary>
    /// Row for a register directly under its provider.
    /// </summary>
    public GatewayModbusRowViewModel(ModbusInfoObject reg, ModbusInfoProvider prov, GatewayModbusViewModel vm)
        : this(reg, prov, prov.Id.ToString(), prov.Element is IFunction, vm)
    {
    }

    /// <summary>
    /// Row for a register inside a group; isFunction comes from the provider.
    /// </summary>
    public GatewayModbusRowViewModel(ModbusInfoObject reg, ModbusInfoGroup grp, ModbusInfoProvider prov, bool isFunction, GatewayModbusViewModel vm)
        : this(reg, prov, grp.Id.ToString(), isFunction, vm)
    {
    }

    /// <summary>
    /// Registers are keyed by their SysName, as the map keys them. The offset is set before the
    /// address, since the register editor keeps address = base + offset.
    /// </summary>
    private GatewayModbusRowViewModel(ModbusInfoObject reg, ModbusInfoProvider prov, string parId, bool isFunction, GatewayModbusViewModel vm)
    {
        _vm = vm;
        ModbusInfoObject = reg;
        ModbusInfoProvider = prov;
        NodeType = RegEnum.NodeType.Obj;
        Element = reg.Element;
        IsRegFunction = isFunction;
        ModuleNetworkOrder = prov.Element?.ToolElement?.ModuleNetworkOrder ?? 0;
        RowId = reg.SysName;
        RowParId = parId;
        Name = reg.Label;
        Path = prov.Path + " " + prov.Name;
        Index = reg.Index;
        IsNotVisible = reg.IsNotVisible;
        IsChecked = false;
        VarName1 = reg.VarName1;
        VarName2 = reg.VarName2;
        VarName3 = reg.VarName3;
        Published = reg.Published;
        AddressRegister = new AddressRegisterViewModel { MapMode = prov.MapMode };
        AddressRegister.RegAddressOffset = reg.AddressOffset;
        AddressRegister.RegAddress = reg.Address;
        RegDataType = new DataTypeEditorViewModel(reg, vm, this);
        PanelDetailsViewModel = new DetailsViewModel(vm, this);
    }

    public RegEnum.NodeType NodeType { get; }
    public string RowId { get; }
    public string RowParId { get; }
    public IElement Element { get; }
    public ModbusInfoProvider ModbusInfoProvider { get; }
    public ModbusInfoObject ModbusInfoObject { get; }
    public bool IsRegFunction { get; }
    public int ModuleNetworkOrder { get; }
    public string Name { get; }
    public string Path { get; }
    public int Index { get; }
    public bool IsNotVisible { get; }

    /// <summary>Address editor of a provider row; null on other rows.</summary>
    public AddressProviderViewModel AddressProvider { get; }

    /// <summary>Address editor of a register row; null on other rows.</summary>
    public AddressRegisterViewModel AddressRegister { get; }

    /// <summary>Data type editor of a register row; null on other rows.</summary>
    public DataTypeEditorViewModel RegDataType { get; }

    /// <summary>Scaling and limits of a register row; null on other rows.</summary>
    public DetailsViewModel PanelDetailsViewModel { get; }

    /// <summary>
    /// Copies the provider's stored map into its address editor: the mode, the address that mode
    /// uses, and the slave address.
    /// </summary>
    public void LoadAddressProvider()
    {
        if (AddressProvider == null || ModbusInfoProvider == null) return;

        var prov = ModbusInfoProvider;
        AddressProvider.MapMode = prov.MapMode;
        switch ((AddressMode)prov.MapMode)
        {
            case AddressMode.Auto: AddressProvider.RegAddress = prov.AddressAuto; break;
            case AddressMode.Man: AddressProvider.RegAddress = prov.AddressManual; break;
            case AddressMode.Fixed: AddressProvider.RegAddress = prov.AddressFullManual; break;
        }
        if (prov.SlaveAdddress > 0)
        {
            AddressProvider.SlaveAddress = prov.SlaveAdddress;
        }
    }

    /// <summary>
    /// The provider's map mode on a provider row, the register's on a register row, 0 elsewhere.
    /// </summary>
    public int MapMode
    {
        get => AddressProvider?.MapMode ?? AddressRegister?.MapMode ?? 0;
        set
        {
            if (MapMode == value) return;
            if (AddressProvider != null) AddressProvider.MapMode = value;
            if (AddressRegister != null) AddressRegister.MapMode = value;
            OnPropertyChanged(nameof(MapMode));
        }
    }

    /// <summary>
    /// Where the register is published: on the gateway and in the generated drivers A, B and C.
    /// </summary>
    public PublishMode Published
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Published));
            OnPropertyChanged(nameof(IsPublished));
            OnPropertyChanged(nameof(DriverA));
            OnPropertyChanged(nameof(DriverB));
            OnPropertyChanged(nameof(DriverC));
        }
    }

    public bool IsPublished
    {
        get => Published.HasFlag(PublishMode.GwModbus);
        set => SetPublish(PublishMode.GwModbus, value);
    }

    public bool DriverA
    {
        get => Published.HasFlag(PublishMode.DriverA);
        set => SetPublish(PublishMode.DriverA, value);
    }

    public bool DriverB
    {
        get => Published.HasFlag(PublishMode.DriverB);
        set => SetPublish(PublishMode.DriverB, value);
    }

    public bool DriverC
    {
        get => Published.HasFlag(PublishMode.DriverC);
        set => SetPublish(PublishMode.DriverC, value);
    }

    private void SetPublish(PublishMode flag, bool on)
    {
        Published = on ? Published | flag : Published & ~flag;
    }

    /// <summary>
    /// A register that a generated driver reads must be published on the gateway.
    /// </summary>
    public void UpdateForcePublish()
    {
        if (DriverA || DriverB || DriverC)
        {
            IsPublished = true;
        }
    }

    /// <summary>
    /// The Modbus function a driver reads the register with: holding registers for writable
    /// registers, input registers for read-only ones.
    /// </summary>
    public MODBUS_READ_FN GetVariableModbusFunction()
    {
        if (ModbusInfoObject == null) return MODBUS_READ_FN.NONE;
        return ModbusInfoObject.Function == (int)Fun.REG_WRITE ? MODBUS_READ_FN.READ_HOLDING_REGISTERS : MODBUS_READ_FN.READ_INPUT_REGISTERS;
    }

    public bool? IsChecked
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(IsChecked));
        }
    }

    /// <summary>
    /// Collapsed while the provider is not mapped; the register and data type editors follow it.
    /// </summary>
    public Visibility PublishVisibility
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            if (AddressRegister != null) AddressRegister.PublishVisibility = value;
            OnPropertyChanged(nameof(PublishVisibility));
            RegDataType?.UpdateVisibility();
        }
    } = Visibility.Visible;

    public string VarName1 { get; set; }
    public string VarName2 { get; set; }
    public string VarName3 { get; set; }

    /// <summary>Driver variable names chosen while a driver is being generated, kept until it is saved.</summary>
    public string TempVarName1 { get; set; }
    public string TempVarName2 { get; set; }
    public string TempVarName3 { get; set; }

    public MapStatus MapStatus
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(MapStatus));
        }
    }

    public VirtualStatus StatusVirtual
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(StatusVirtual));
        }
    }

    public Brush StatusColor
    {
        get;
        set
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged(nameof(StatusColor));
        }
    } = Brushes.Black;
}
