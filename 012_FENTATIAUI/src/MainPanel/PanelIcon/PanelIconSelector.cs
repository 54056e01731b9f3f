/*
 * Picks the WPF DataTemplate that draws the icon cell of a DevExpress grid row, from the cell data
 * the grid passes in. The row must wrap an ItemRow, and its BoundElement is classified exactly as
 * PanelIconHelper does it. Signals get one shared template, modules are chosen by the system name
 * of their status property, functions by their part number, and anything unmatched gets IconEmpty.
 * The templates are plain properties set by whoever creates the selector. Nothing here checks that
 * they are set, so a property left unassigned makes its case return null.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;

namespace FENTATIA.UI.MainPanel.PanelIcon
{
    public class PanelIconSelector : DataTemplateSelector
   {
      /// <summary>
      /// Each template property is returned as-is by SelectTemplate, so one template instance
      /// serves every row of that kind.
      /// </summary>
      public DataTemplate IconSignal { get; set; }
      public DataTemplate IconFxAlarm { get; set; }
      public DataTemplate IconFxAnalogOutput10V { get; set; }
      public DataTemplate IconFxAstronomicalClock { get; set; }
      public DataTemplate IconFxCalendar { get; set; }
      public DataTemplate IconFxCarHeating { get; set; }
      public DataTemplate IconFxComparator { get; set; }
      public DataTemplate IconFxCounter { get; set; }
      public DataTemplate IconFxCounterAlarm { get; set; }
      public DataTemplate IconFxDctOutputAnalog { get; set; }
      public DataTemplate IconFxDctOutputDigital { get; set; }
      public DataTemplate IconFxDctOutputMultistate { get; set; }
      public DataTemplate IconFxHourCounter { get; set; }
      public DataTemplate IconFxIntruderMain { get; set; }
      public DataTemplate IconFxIntruderZone { get; set; }
      public DataTemplate IconFxMath { get; set; }
      public DataTemplate IconFxMultigate { get; set; }
      public DataTemplate IconFxSequence { get; set; }
      public DataTemplate IconFxSiren { get; set; }
      public DataTemplate IconFxSmartCalendar { get; set; }
      public DataTemplate IconFxSmartLight { get; set; }
      public DataTemplate IconFxSmsMail { get; set; }
      public DataTemplate IconFxSwitch { get; set; }
      public DataTemplate IconFxSystem { get; set; }
      public DataTemplate IconFxTemperatureSystem { get; set; }
      public DataTemplate IconFxTemperatureZone { get; set; }
      public DataTemplate IconFxTimerDelay { get; set; }
      public DataTemplate IconFxTimerInterval { get; set; }
      public DataTemplate IconFxTimerRecycle { get; set; }
      public DataTemplate IconFxMotor { get; set; }
      public DataTemplate IconMxSmartDevice { get; set; }
      public DataTemplate IconMxSmartSubmaster { get; set; }
      public DataTemplate IconMxWidupDevice { get; set; }
      public DataTemplate IconMxWidupSubmaster { get; set; }
      public DataTemplate IconMxDctBus { get; set; }
      public DataTemplate IconMxDctDevice { get; set; }
      public DataTemplate IconMxLoraUwpm { get; set; }
      public DataTemplate IconMxLoraUwpa { get; set; }
      public DataTemplate IconMxDali2Gw { get; set; }
      public DataTemplate IconMxDali2Gear { get; set; }
      public DataTemplate IconMxDali2Device { get; set; }

      /// <summary>
      /// Fallback for elements the switches below do not recognise, including ItemRows whose
      /// BoundElement is null.
      /// </summary>
      public DataTemplate IconEmpty { get; set; }

      /// <summary>
      /// Returns null, not IconEmpty, when the item is not an EditGridCellData or its row is not an
      /// ItemRow; every other path returns one of the template properties.
      /// </summary>
      public override DataTemplate SelectTemplate(object item, DependencyObject container)
      {
         // The as cast and the null-conditional access turn an unexpected item or a missing
         // RowData into a null rowData instead of an exception.
         var rowData = (item as EditGridCellData)?.RowData;
         if (rowData?.Row as ItemRow == null) return null;
         // BoundElement is not checked for null; a null element fails every is test below and ends
         // at IconEmpty.
         var iEle = (rowData.Row as ItemRow)?.BoundElement;
         // Same test order as PanelIconHelper.GetPanelIcon, so an element implementing several of
         // these interfaces gets the template for the first match.
         if (iEle is ISignal)
         {
            return IconSignal;
         }
         if (iEle is IModule)
         {
            var module = iEle as IModule;
            var statusProperty = module.GetStatusProperty();
            // A module without a status property gets IconEmpty.
            if (statusProperty != null)
            {
               // Ordinal, case-sensitive match on the system name. For example, "StatusLoraDevice"
               // yields IconMxLoraUwpa, and a name absent from this list leaves the switch and
               // returns IconEmpty.
               switch (statusProperty.Identifier.SystemName)
               {
                  case "StatusSmartDevice":
                     return IconMxSmartDevice;
                  case "StatusSmartSubmaster":
                     return IconMxSmartSubmaster;
                  case "StatusWidupDevice":
                     return IconMxWidupDevice;
                  case "StatusWidupSubmaster":
                     return IconMxWidupSubmaster;
                  case "StatusDctBus":
                     return IconMxDctBus;
                  case "StatusDctDevice":
                     return IconMxDctDevice;
                  case "StatusLoraSubmaster":
                     return IconMxLoraUwpm;
                  case "StatusLoraDevice":
                     return IconMxLoraUwpa;
                  case "StatusDali2Gw":
                     return IconMxDali2Gw;
                  case "StatusDali2Gear":
                     return IconMxDali2Gear;
                  case "StatusDali2Device":
                     return IconMxDali2Device;
               }
            }
            return IconEmpty;
         }
         if (iEle is IFunction)
         {
            var partNumber = iEle.GetPartNumber();
            // The case order differs from the property order above without effect, because each
            // case compares against a distinct constant; a null part number goes to default.
            switch (partNumber)
            {
               case "FxAlarm":
                  return IconFxAlarm;
               case "FxAnalogOutput10V":
                  return IconFxAnalogOutput10V;
               case "FxAstronomicalClock":
                  return IconFxAstronomicalClock;
               case "FxCalendar":
                  return IconFxCalendar;
               case "FxCarHeating":
                  return IconFxCarHeating;
               case "FxComparator":
                  return IconFxComparator;
               case "FxCounter":
                  return IconFxCounter;
               case "FxCounterAlarm":
                  return IconFxCounterAlarm;
               case "FxDctOutputAnalog":
                  return IconFxDctOutputAnalog;
               case "FxDctOutputDigital":
                  return IconFxDctOutputDigital;
               case "FxDctOutputMultistate":
                  return IconFxDctOutputMultistate;
               case "FxHourCounter":
                  return IconFxHourCounter;
               case "FxIntruderMain":
                  return IconFxIntruderMain;
               case "FxIntruderZone":
                  return IconFxIntruderZone;
               case "FxMath":
                  return IconFxMath;
               case "FxMotor":
                  return IconFxMotor;
               case "FxMultigate":
                  return IconFxMultigate;
               case "FxSequence":
                  return IconFxSequence;
               case "FxSiren":
                  return IconFxSiren;
               case "FxSmartCalendar":
                  return IconFxSmartCalendar;
               case "FxSmartLight":
                  return IconFxSmartLight;
               case "FxSmsMail":
                  return IconFxSmsMail;
               case "FxSwitch":
                  return IconFxSwitch;
               case "FxSystem":
                  return IconFxSystem;
               case "FxTemperatureZone":
                  return IconFxTemperatureZone;
               case "FxTemperatureSystem":
                  return IconFxTemperatureSystem;
               case "FxTimerDelay":
                  return IconFxTimerDelay;
               case "FxTimerInterval":
                  return IconFxTimerInterval;
               case "FxTimerRecycle":
                  return IconFxTimerRecycle;
               // A new function kind shows the empty icon until a case and a matching DataTemplate
               // property are added here, alongside the case in PanelIconHelper.
               default:
                  return IconEmpty;
            }
         }
         // Reached when the bound element is null or is not a signal, a module or a function.
         return IconEmpty;
      }
   }
}
