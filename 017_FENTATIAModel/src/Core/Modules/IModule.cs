using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.ObjectModel.OptionModels.Modules;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// A module is a signal provider with addressing, a serial number and meter data.
    /// </summary>
    public interface IModule : ISignalProvider
    {
        void SetStatusProperty(ModuleOptionBase propStatus);

        ModuleOptionBase GetStatusProperty();

        //world link
        void SetGlobalProperty(ModuleOptionBase propGlobal);

        ModuleOptionBase GetGlobalProperty();

        /// <summary>
        /// Short and network addresses are set separately; AddressStatus on IElement reports their
        /// validity.
        /// </summary>
        int GetShortAddress();
        void SetShortAddress(int val);
        int GetNetworkAddress();
        void SetNetworkAddress(int val);

        /// <summary>
        /// The serial number is exposed both as text and as an integer.
        /// </summary>
        string GetSinTxt();
        int GetSinInt();

        /// <summary>
        /// Gets icon path
        /// </summary>
        string IconPath { get; }

        /// <summary>
        /// Gets name used for metering
        /// </summary>
        string DctMeterName { get; }

        NetworkFamilies NetFamily { get; }

        /// <summary>
        /// Get information about meter connected to this <see cref="IModule"/>
        /// </summary>
        DeviceInfo Meter { get; set; }

        /// <summary>
        /// Set boolean flag used for diagnostic (if true this signal should be highlighted in case of problems) 
        /// </summary>
        void SetUsedForDiagnosticSignals();

        /// <summary>
        /// Update meter connected to <see cref="IModule"/>
        /// </summary>
        /// <param name="meter"></param>
        void UpdateMeter(DeviceInfo meter);

        /// <summary>
        /// get value as double in watt of consumption
        /// </summary>
        /// <returns></returns>
        double GetConsumption();

        /// <summary>
        /// get value as double in volt as minimum level of power supply
        /// </summary>
        /// <returns></returns>
        double GetMinBusVoltage();
    }
}
