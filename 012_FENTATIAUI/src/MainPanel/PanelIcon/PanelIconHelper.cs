/*
 * Maps a model element to the view model that draws its icon in the main panel. The element's
 * runtime type picks the branch. Signals share one view model. Modules are told apart by the
 * system name of their status property, and functions by their part number. Each recognised key
 * builds a view model around the element itself, while every unmatched case yields an Empty view
 * model built with null instead. PanelIconSelector runs the same tests in the same order to pick a
 * DataTemplate, so a key added here needs a matching case and template property there.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;

namespace FENTATIA.UI.MainPanel.PanelIcon
{
   public static class PanelIconHelper
   {
      /// <summary>
      /// Never returns null. A null element, an element of none of the three kinds, a module with
      /// no status property or an unknown status name, and a function with an unknown part number
      /// all end in a new Empty view model. Each call creates a fresh instance, so callers do not
      /// share view models.
      /// </summary>
      public static PanelIconBaseViewModel GetPanelIcon(IElement iEle)
      {
         if (iEle != null)
         {
            // The type tests run in this order, so an element that implements more than one of
            // ISignal, IModule and IFunction is handled by the first test that matches.
            if (iEle is ISignal)
            {
               return new Signal.PanelIconViewModel(iEle);
            }
            if (iEle is IModule)
            {
               var module = iEle as IModule;
               var statusProperty = module.GetStatusProperty();
               // A module with no status property cannot be told apart from others and falls
               // through to the Empty view model below.
               if (statusProperty != null)
               {
                  // The string switch compares ordinally and is case-sensitive. "StatusDali2Gear"
                  // selects the MxDali2Gear view model, while "statusdali2gear" matches no case
                  // and leaves the switch.
                  switch (statusProperty.Identifier.SystemName)
                  {
                     case "StatusSmartDevice":
                        return new MxSmartDevice.PanelIconViewModel(iEle);
                     case "StatusSmartSubmaster":
                        return new MxSmartSubmaster.PanelIconViewModel(iEle);
                     case "StatusWidupDevice":
                        return new MxWidupDevice.PanelIconUcViewModel(iEle);
                     case "StatusWidupSubmaster":
                        return new MxWidupSubmaster.PanelIconUcViewModel(iEle);
                     case "StatusDctBus":
                        return new MxDctBus.PanelIconUcViewModel(iEle);
                     case "StatusDctDevice":
                        return new MxDctDevice.PanelIconUcViewModel(iEle);
                     case "StatusLoraSubmaster":
                        return new MxLoraUwpm.PanelIconUcViewModel(iEle);
                     case "StatusLoraDevice":
                        return new MxLoraUwpa.PanelIconUcViewModel(iEle);
                     case "StatusDali2Gw":
                        return new MxDali2Gw.PanelIconViewModel(iEle);
                     case "StatusDali2Gear":
                        return new MxDali2Gear.PanelIconViewModel(iEle);
                     case "StatusDali2Device":
                        return new MxDali2Device.PanelIconViewModel(iEle);
                  }
               }
               // Reached both for a missing status property and for a system name not listed
               // above; the Empty view model receives null, not the module.
               return new Empty.PanelIconUcViewModel(null);
            }
            if (iEle is IFunction)
            {
               // Only the part number decides the view model here; a null part number matches no
               // case and goes to default.
               var partNumber = iEle.GetPartNumber();
               switch (partNumber)
               {
                  case "FxAlarm":
                     return new FxAlarm.PanelIconUcViewModel(iEle);
                  case "FxAnalogOutput10V":
                     return new FxAnalogOutput10V.PanelIconUcViewModel(iEle);
                  case "FxAstronomicalClock":
                     return new FxAstronomicalClock.PanelIconUcViewModel(iEle);
                  case "FxCalendar":
                     return new FxCalendar.PanelIconUcViewModel(iEle);
                  case "FxCarHeating":
                     return new FxCarHeating.PanelIconUcViewModel(iEle);
                  case "FxComparator":
                     return new FxComparator.PanelIconUcViewModel(iEle);
                  case "FxCounter":
                     return new FxCounter.PanelIconUcViewModel(iEle);
                  case "FxCounterAlarm":
                     return new FxCounterAlarm.PanelIconUcViewModel(iEle);
                  case "FxDctOutputAnalog":
                     return new FxDctOutputAnalog.PanelIconUcViewModel(iEle);
                  case "FxDctOutputDigital":
                     return new FxDctOutputDigital.PanelIconUcViewModel(iEle);
                  case "FxDctOutputMultistate":
                     return new FxDctOutputMultistate.PanelIconUcViewModel(iEle);
                  case "FxHourCounter":
                     return new FxHourCounter.PanelIconUcViewModel(iEle);
                  case "FxIntruderMain":
                     return new FxIntruderMain.PanelIconUcViewModel(iEle);
                  case "FxIntruderZone":
                     return new FxIntruderZone.PanelIconUcViewModel(iEle);
                  case "FxMath":
                     return new FxMath.PanelIconUcViewModel(iEle);
                  case "FxMotor":
                     return new FxMotor.PanelIconUcViewModel(iEle);
                  case "FxMultigate":
                     return new FxMultigate.PanelIconUcViewModel(iEle);
                  case "FxSequence":
                     return new FxSequence.PanelIconUcViewModel(iEle);
                  case "FxSiren":
                     return new FxSiren.PanelIconUcViewModel(iEle);
                  case "FxSmartCalendar":
                     return new FxSmartCalendar.PanelIconUcViewModel(iEle);
                  case "FxSmsMail":
                     return new FxSmsMail.PanelIconUcViewModel(iEle);
                  case "FxSwitch":
                     return new FxSwitch.PanelIconUcViewModel(iEle);
                  case "FxSystem":
                     return new FxSystem.PanelIconUcViewModel(iEle);
                  case "FxSmartLight":
                     return new FxSmartLight.PanelIconUcViewModel(iEle);
                  case "FxTemperatureZone":
                     return new FxTemperatureZone.PanelIconUcViewModel(iEle);
                  case "FxTemperatureSystem":
                     return new FxTemperatureSystem.PanelIconUcViewModel(iEle);
                  case "FxTimerDelay":
                     return new FxTimerDelay.PanelIconUcViewModel(iEle);
                  case "FxTimerInterval":
                     return new FxTimerInterval.PanelIconUcViewModel(iEle);
                  case "FxTimerRecycle":
                     return new FxTimerRecycle.PanelIconUcViewModel(iEle);
                  // An unknown part number gets the Empty view model rather than an exception, so
                  // a new function kind shows no icon until a case is added here and in
                  // PanelIconSelector.
                  default:
                     return new Empty.PanelIconUcViewModel(null);
               }
            }
         }
         // Reached for a null element and for an element that is not a signal, a module or a
         // function.
         return new Empty.PanelIconUcViewModel(null);
      }
   }
}
