/*
 * Picks a cell template for a DevExpress grid row that shows a function. SelectTemplate unwraps
 * the cell data to its row and, if the row is a RowFunctionViewModel, switches on its FxPartNumber
 * string to one of the template properties. Several part numbers share one template, and any
 * unlisted value gets the Legacy template. Cells whose row is not a function row get null.
 */
using DevExpress.Xpf.Grid;
using FENTATIA.UI.MainViewsV2.ViewFunctions;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.SharedUIConverter
{
    public class FunctionsTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template is assigned by whoever creates the selector; if one is left unset, the
        /// part numbers mapped to it return null.
        /// </summary>
        public DataTemplate SmartLight { get; set; }
        public DataTemplate Light { get; set; }
        public DataTemplate Calendar { get; set; }
        public DataTemplate Comparator { get; set; }
        public DataTemplate AnalogMath { get; set; }
        public DataTemplate DigitalTimer { get; set; }
        public DataTemplate Siren { get; set; }
        public DataTemplate AnalogueOutput { get; set; }
        public DataTemplate AnaloguePid { get; set; }
        public DataTemplate CarHeating { get; set; }
        public DataTemplate ConstantLight { get; set; }
        public DataTemplate ControlOnOffCoolHeat { get; set; }
        public DataTemplate Counter { get; set; }
        public DataTemplate Dimmer { get; set; }
        public DataTemplate Dpo { get; set; }
        public DataTemplate DuplineDigitalThermostat { get; set; }
        public DataTemplate DuplineDimmer { get; set; }
        public DataTemplate DuplineRollerblinds { get; set; }
        public DataTemplate DuplineTemperatureRegulation { get; set; }
        public DataTemplate DuplineWindow { get; set; }
        public DataTemplate FastDisplay { get; set; }
        public DataTemplate GroupAlarm { get; set; }
        public DataTemplate GroupLightCommand { get; set; }
        public DataTemplate HourCounting { get; set; }
        public DataTemplate Multigate { get; set; }
        public DataTemplate Mzc { get; set; }
        public DataTemplate Playback { get; set; }
        public DataTemplate RollerblindWindow { get; set; }
        public DataTemplate SequenceDimmer { get; set; }
        public DataTemplate Sequence { get; set; }
        public DataTemplate SmokeWaterAlarm { get; set; }
        public DataTemplate TemperatureZone { get; set; }
        public DataTemplate TwinOutputDigitalAnalogue { get; set; }
        public DataTemplate TwinOutputGroupDigitalAnalogue { get; set; }
        public DataTemplate ZoneAlarm { get; set; }
        public DataTemplate AstronomicalClock { get; set; }
        public DataTemplate Switch { get; set; }
        public DataTemplate Program { get; set; }
        public DataTemplate System { get; set; }
        public DataTemplate Legacy { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The null-conditional chain lets a wrong item type, a missing row or a non-function
            // row all end at the single null return below, so this selector picks no template for
            // them.
            var cellData = item as EditGridCellData;
            var rowData = cellData?.RowData;

            if (!(rowData?.Row is RowFunctionViewModel rtFunction))
                return null;

            // The comparison is exact and case-sensitive. Some templates serve several part
            // numbers; for example, FN__Timer001, FN__Timer002 and FN__Timer003 all return
            // DigitalTimer.
            switch (rtFunction.FxPartNumber)
            {
                case "FN__SmartLight"         : return SmartLight;
                case "FN__LGT002"              : return Light;
                case "FN__LGT004"              : return Dimmer;
                case "FN__LGT005"              : return ConstantLight;
                case "FN__Multigate001"         : return Multigate;
                case "FN__Sequence001"          : return Sequence;
                case "FN_LightGroupCommand001"  : return GroupLightCommand;
                case "FN__LGT014"               : return DuplineDimmer;
                case "FN__Timer001"             : return DigitalTimer;
                case "FN__Timer002"             : return DigitalTimer;
                case "FN__Timer003"             : return DigitalTimer;
                case "FN__SCHEDULER002"         : return Calendar;
                case "FN__AnalogComparator001"  : return Comparator;
                case "FN__MathAnalogue001"      : return AnalogMath;
                case "FN__SIREN001"             : return Siren;   
                case "FN__AnalogueOutput001"    : return AnalogueOutput;
                case "FN__AnaloguePid001"       : return AnaloguePid;
                case "FN__CarHeating001"        : return CarHeating;
                // Two different part numbers share the ControlOnOffCoolHeat template.
                case "FN__TempSysCool001"       : return ControlOnOffCoolHeat;
                case "FN__TempSysHeat002"       : return ControlOnOffCoolHeat;
                case "FN__Counter001"           : return Counter;
                case "FN__Dpo001"               : return Dpo;
                // These ...010 part numbers each get a separate Dupline template, while the ...001
                // rollerblind and window-control numbers further down share RollerblindWindow.
                case "FN__DigitalThermostat010" : return DuplineDigitalThermostat;
                case "FN__Rollerblind010"       : return DuplineRollerblinds;
                case "FN__TemperatureRegulation010" : return DuplineTemperatureRegulation;
                case "FN__WindowControl010"     : return DuplineWindow;
                case "FN__FastDisplay001"       : return FastDisplay;
                // The two intruder part numbers split: FN__IntruderMain001 returns GroupAlarm and
                // FN__IntruderSec002 returns ZoneAlarm.
                case "FN__IntruderMain001"      : return GroupAlarm;
                case "FN__IntruderSec002"       : return ZoneAlarm;
                case "FN__HourCounting001"      : return HourCounting;
                case "FN__Mzc001"               : return Mzc;
                case "FN__Playback001"          : return Playback;
                case "FN__Rollerblind001"       : return RollerblindWindow;
                case "FN__Rollerblind002"       : return RollerblindWindow;
                case "FN__WindowControl001"     : return RollerblindWindow;
                case "FN__DimmerSequence001"    : return SequenceDimmer;
                // The smoke and water alarm part numbers both return SmokeWaterAlarm.
                case "FN__SmokeAlarm001"        : return SmokeWaterAlarm;
                case "FN__WaterAlarm001"        : return SmokeWaterAlarm;
                case "FN__TempZone001"          : return TemperatureZone;
                // The single analogue and digital twin outputs share one template, and the group
                // variants on the next lines share another.
                case "FN__TwinAnalogueOutput001": return TwinOutputDigitalAnalogue;
                case "FN__TwinDigitalOutput001" : return TwinOutputDigitalAnalogue;
                case "FN__TwinAnalogueOutputGroup001":  return TwinOutputGroupDigitalAnalogue;
                case "FN__TwinDigitalOutputGroup001"  : return TwinOutputGroupDigitalAnalogue;
                case "FN__AstronomicalClock"    : return AstronomicalClock;
                case "FN__Switch"               : return Switch;
                case "FN__Program"              : return Program;
                case "FN__SystemFunction001"    : return System;
                // Any part number not listed above, and also a null FxPartNumber, since a null
                // string matches no case label, returns the Legacy template.
                default : return Legacy;
            }
        }
    }
}
