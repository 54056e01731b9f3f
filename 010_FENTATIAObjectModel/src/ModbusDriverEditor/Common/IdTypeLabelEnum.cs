/*
 * Device kinds whose Description holds the display label, each ending in an asterisk. Members run
 * from EnergyMeter at 0 to Digital at 11. The four aliases reuse existing values, so Inverter and
 * PvInverter are both 10. Because names share values, turning a value back into a name may give
 * either name; compare values, not strings.
 */
using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum IdTypeLabelEnum
{
    [Description("Energy Meter*")] EnergyMeter,
    [Description("Energy Analyser*")] EnergyAnalyser,
    [Description("Power Quality Analyser*")] PowerQualityAnalyser,
    [Description("Multifunction Meter*")] MultifunctionMeter,
    [Description("Quick-fit Energy Meter*")] QuickFitEnergyMeter,
    [Description("Retro-fit Energy Meter*")] RetroFitEnergyMeter,
    [Description("Power Transducer*")] PowerTransducer,
    [Description("Dc Energy Meter*")] DcEnergyMeter,
    [Description("Branch Circuit Meter*")] BranchCircuitMeter,
    [Description("Generic*")] Generic,
    [Description("Inverter*")] PvInverter,
    [Description("Digital*")] Digital,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    DCEnergyMeter = DcEnergyMeter, EnergyAnalizer = EnergyAnalyser, PowerQualityAnalizer = PowerQualityAnalyser, Inverter = PvInverter
}
