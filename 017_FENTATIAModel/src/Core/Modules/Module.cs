/*
 * Models a device module as a signal provider whose addressing lives in a swappable global option
 * object. The constructor first runs the module init hook. It then either restores the module from
 * the project's element info or initializes properties and rebuilds groups and signals. Short
 * address and SIN are read and written through the global property according to its runtime type,
 * BaseSin or ModbusComSettings. Subclasses customize behavior through the protected virtual On*
 * hooks, which do nothing or return zero here.
 */
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.Common;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Localization;
using FENTATIA.Remote;
using FENTATIA.ObjectModel.Element;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.Model.Common;
using static FENTATIA.ObjectModel.OptionModels.Modules.BaseSin.BaseSin;
using FENTATIA.Model.Core.Signals;

namespace FENTATIA.Model.Core.Modules;

internal class Module : Signals.SignalProvider, IModule {
    int _networkAdd;
    ModuleOptionBase _statusProperty;
    ModuleOptionBase _globalProperty;
    /// <summary>
    /// PartNumber is assigned before InitModule so the hook can read it. Restore happens only when
    /// temp is null and restoredUid is non-negative: uid 5 with temp null restores, while uid 5
    /// with temp false builds fresh properties.
    /// </summary>
    public Module(int? restoredUid, bool? temp, string pn = "") : base(restoredUid, temp) {
        PartNumber = pn;
        InitModule();
        if (!temp.HasValue && restoredUid.HasValue && restoredUid.Value >= 0) {
            var info = Element.Project.GetElementInfo(restoredUid.Value);
            ModuleHelper.RestoreModule(this, info);
        } else {
            InitProperties();
            ReBuildGroupAndSignals(temp);
        }
    }


    public NetworkFamilies NetFamily { get; internal set; }
    public string PartNumber { get; internal set; }
    public DeviceInfo Meter { get; set; }
    /// <summary>
    /// BaseSin is tested first and its Sa receives the value. A ModbusComSettings gets it in
    /// Address. Any other or null global property silently ignores the call.
    /// </summary>
    public void SetShortAddress(int val) {
        BaseSin sinSettings = _globalProperty as BaseSin;
        if (sinSettings != null) {
            sinSettings.Sa.Value = val;
            return;
        }
        ModbusComSettings modbusSetting = _globalProperty as ModbusComSettings;
        if (modbusSetting != null) {
            modbusSetting.Address.Value = val;
            return;
        }
    }
    /// <summary>
    /// Mirrors SetShortAddress and falls back to 0 when the global property is neither type or is
    /// unset.
    /// </summary>
    public int GetShortAddress() {
        BaseSin sinSettings = _globalProperty as BaseSin;
        if (sinSettings != null) {
            return sinSettings.Sa.Value;
        }
        ModbusComSettings modbusSetting = _globalProperty as ModbusComSettings;
        if (modbusSetting != null) {
            return modbusSetting.Address.Value;
        }
        return 0;
    }

    /// <summary>
    /// Stored only in this field, separate from the short address held in the global property.
    /// </summary>
    public void SetNetworkAddress(int val) {
        _networkAdd = val;
    }
    public int GetNetworkAddress() {
        return _networkAdd;
    }
    /// <summary>
    /// Modbus or unset global properties yield 0, which is also what GetSinTxt then formats.
    /// </summary>
    public int GetSinInt() {
        BaseSin sinSettings = _globalProperty as BaseSin;
        if (sinSettings == null) { return 0; }
        return sinSettings.Sin.Value;
    }
    public string GetSinTxt() {
        return SinHelper.GetString(GetSinInt());
    }

    /// <summary>
    /// Null arguments are ignored, so once set the status property cannot be cleared through this
    /// method.
    /// </summary>
    public void SetStatusProperty(ModuleOptionBase p) {
        if (p != null) {
            _statusProperty = p;
        }
    }
    public ModuleOptionBase GetStatusProperty() {
        return _statusProperty;
    }
    /// <summary>
    /// Same null rule as SetStatusProperty; replacing this object changes what the address and SIN
    /// accessors read.
    /// </summary>
    public void SetGlobalProperty(ModuleOptionBase p) {
        if (p != null) {
            _globalProperty = p;
        }
    }
    public ModuleOptionBase GetGlobalProperty() {
        return _globalProperty;
    }
    /// <summary>
    /// An empty workspace prefix gives an empty index; otherwise the prefix is concatenated with
    /// FamilyIndex, e.g. "M" and 3 give "M3".
    /// </summary>
    protected override string OnGetFamilyIndex() {
        var prefix = Element.WorkSpace.GetIdeSettings().PrefixMod;
        if (string.IsNullOrEmpty(prefix)) {
            return string.Empty;
        }
        return prefix + this.FamilyIndex.ToString();
    }


    // (DCT)
    public string DctDriverId { get; set; }
    public int? DctConfigurationId { get; set; }
    public string DctDriverVersion { get; set; }
    public string IconPath { get; set; }
    public string DctMeterName { get; set; }


    #region Initialization
    void InitModule() {
        OnInitModule();
    }
    protected virtual void OnInitModule() {
    }
    void InitProperties() {
        OnInitProperties();
    }
    protected virtual void OnInitProperties() {
    }


    #endregion



    #region Methods

    #region Set Consumption
    public void SetUsedForDiagnosticSignals() {
        OnSetUsedForDiagnosticSignals();
    }
    protected virtual void OnSetUsedForDiagnosticSignals() {
    }
    #endregion
    #region Update


    /// <summary>
    /// A null meter keeps the previous Meter and skips the update hook.
    /// </summary>
    public void UpdateMeter(DeviceInfo meter) {
        if (meter == null) { return; }
        this.Meter = meter;
        OnUpdateMeter();
    }
    protected virtual void OnUpdateMeter() {

    }
    public virtual double GetConsumption() {
        return OnGetConsumption();
    }
    protected virtual double OnGetConsumption() {
        return 0;
    }
    public virtual double GetMinBusVoltage() {
        return OnGetMinBusVoltage();
    }
    protected virtual double OnGetMinBusVoltage() {
        return 0;
    }

    #endregion

    #endregion

}
