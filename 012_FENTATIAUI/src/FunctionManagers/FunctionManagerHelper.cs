/*
 * Maps a panel key string, such as "FxAlarm", to the view and view model that edit one control
 * function. IsFunctionManaged tells whether a key is one of the handled function kinds.
 * GetPanelData empties the given PanelData and then fills its Uc and Vm with a new view and a new
 * view model, both built from the main view model and the function. The two methods accept the
 * same 29 keys, so a key that passes IsFunctionManaged always yields a filled panel. A new
 * function kind must be added to both methods to keep them in step.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.FxAlarm;
using FENTATIA.UI.FunctionManagers.FxAnalogOutput10V;
using FENTATIA.UI.FunctionManagers.FxAstronomicalClock;
using FENTATIA.UI.FunctionManagers.FxCalendar;
using FENTATIA.UI.FunctionManagers.FxCarHeating;
using FENTATIA.UI.FunctionManagers.FxComparator;
using FENTATIA.UI.FunctionManagers.FxCounter;
using FENTATIA.UI.FunctionManagers.FxCounterAlarm;
using FENTATIA.UI.FunctionManagers.FxDctOutputAnalog;
using FENTATIA.UI.FunctionManagers.FxDctOutputDigital;
using FENTATIA.UI.FunctionManagers.FxDctOutputMultistate;
using FENTATIA.UI.FunctionManagers.FxHourCounter;
using FENTATIA.UI.FunctionManagers.FxIntruderMain;
using FENTATIA.UI.FunctionManagers.FxIntruderZone;
using FENTATIA.UI.FunctionManagers.FxMath;
using FENTATIA.UI.FunctionManagers.FxMotor;
using FENTATIA.UI.FunctionManagers.FxMultigate;
using FENTATIA.UI.FunctionManagers.FxSequence;
using FENTATIA.UI.FunctionManagers.FxSiren;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar;
using FENTATIA.UI.FunctionManagers.FxSmartLight;
using FENTATIA.UI.FunctionManagers.FxSmsMail;
using FENTATIA.UI.FunctionManagers.FxSwitch;
using FENTATIA.UI.FunctionManagers.FxSystem;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone;
using FENTATIA.UI.FunctionManagers.FxTimerDelay;
using FENTATIA.UI.FunctionManagers.FxTimerInterval;
using FENTATIA.UI.FunctionManagers.FxTimerRecycle;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers;

/// <summary>
/// Holds no state, so the two methods can be called in any order. GetPanelData needs a non-null
/// panel because its first step calls panel.Delete.
/// </summary>
public static class FunctionManagerHelper {

    /// <summary>
    /// Funzione per stabilire se la gestione richiesta fa parte delle funzioni di controllo gestite.
    /// </summary>
    /// <param name="pn">Panel ID.</param>
    /// <returns></returns>
    public static bool IsFunctionManaged( string pn ) {
        // String constant patterns compare ordinally and case-sensitively, so "fxalarm", or
        // "FxAlarm " with a trailing space, returns false. A null key matches no constant, reaches
        // the discard arm and also returns false.
        return pn switch {
            "FxAlarm" or
            "FxSiren" or
            "FxMotor" or
            "FxComparator" or
            "FxTimerDelay" or
            "FxCarHeating" or
            "FxSmartLight" or
            "FxMath" or
            "FxMultigate" or
            "FxTimerInterval" or
            "FxSmartCalendar" or
            "FxTimerRecycle" or
            "FxIntruderMain" or
            "FxIntruderZone" or
            "FxCounterAlarm" or
            "FxCounter" or
            "FxSmsMail" or
            "FxHourCounter" or
            "FxAstronomicalClock" or
            "FxTemperatureSystem" or
            "FxSwitch" or
            "FxSystem" or
            "FxSequence" or
            "FxCalendar" or
            "FxAnalogOutput10V" or
            "FxDctOutputAnalog" or
            "FxTemperatureZone" or
            "FxDctOutputDigital" or
            "FxDctOutputMultistate" => true,
            _ => false
        };
    }

    /// <summary>
    /// Funzione per caricare le views dele pagine.
    /// </summary>
    /// <param name="mvvm">MainViewModel.</param> 
    /// <param name="pn">Panel ID.</param>
    /// <param name="iFx">Elemento di riferimento.</param>
    /// <param name="typ">Tipo di control obj.</param>
    /// <param name="panel">PanelData con le informazioni del panel.</param>
    public static void GetPanelData( MainViewViewModel mvvm, string pn, IFunction iFx, int? typ, PanelData panel ) {
        // Clearing first means a key with no case leaves Uc and Vm null rather than holding the
        // previous function's pair. PanelData.Valid then returns false and sets no DataContext.
        // FunctionManagerTitle is not touched here.
        panel.Delete();
        switch ( pn ) {
            case "FxAlarm":
                panel.Uc = new AlarmUc();
                // Only the alarm view model receives typ. Every other case ignores it, so its
                // value matters for "FxAlarm" alone.
                panel.Vm = new AlarmViewModel( mvvm, iFx, typ );
                break;

            // Each case creates a fresh view and a fresh view model, and the assignment type
            // requires every view model to derive from FunctionManagerBaseViewModel. The view is
            // not bound here; PanelData.Valid later sets the view model as its DataContext.
            case "FxComparator":
                panel.Uc = new ComparatorUc();
                panel.Vm = new ComparatorViewModel( mvvm, iFx );
                break;

            case "FxMath":
                panel.Uc = new MathUc();
                panel.Vm = new MathViewModel( mvvm, iFx );
                break;

            case "FxMultigate":
                panel.Uc = new MultigateUc();
                panel.Vm = new MultigateViewModel( mvvm, iFx );
                break;

            case "FxTimerDelay":
                panel.Uc = new TimerDelayUc();
                panel.Vm = new TimerDelayViewModel( mvvm, iFx );
                break;

            case "FxTimerInterval":
                panel.Uc = new TimerIntervalUc();
                panel.Vm = new TimerIntervalViewModel( mvvm, iFx );
                break;

            case "FxTimerRecycle":
                panel.Uc = new TimerRecycleUc();
                panel.Vm = new TimerRecycleViewModel( mvvm, iFx );
                break;

            case "FxCounter":
                panel.Uc = new CounterUc();
                panel.Vm = new CounterViewModel( mvvm, iFx );
                break;

            case "FxIntruderMain":
                panel.Uc = new IntruderMainUc();
                panel.Vm = new IntruderMainViewModel( mvvm, iFx );
                break;

            case "FxIntruderZone":
                panel.Uc = new IntruderZoneUc();
                panel.Vm = new IntruderZoneViewModel( mvvm, iFx );
                break;

            case "FxSiren":
                panel.Uc = new SirenUc();
                panel.Vm = new SirenViewModel( mvvm, iFx );
                break;

            case "FxCounterAlarm":
                panel.Uc = new CounterAlarmUc();
                panel.Vm = new CounterAlarmViewModel( mvvm, iFx );
                break;

            case "FxHourCounter":
                panel.Uc = new HourCounterUc();
                panel.Vm = new HourCounterViewModel( mvvm, iFx );
                break;

            case "FxAstronomicalClock":
                panel.Uc = new AstronomicalClockUc();
                panel.Vm = new AstronomicalClockViewModel( mvvm, iFx );
                break;

            case "FxCarHeating":
                panel.Uc = new CarHeatingUc();
                panel.Vm = new CarHeatingViewModel( mvvm, iFx );
                break;

            case "FxSwitch":
                panel.Uc = new SwitchUc();
                panel.Vm = new SwitchViewModel( mvvm, iFx );
                break;

            case "FxSystem":
                panel.Uc = new SystemUc();
                panel.Vm = new SystemViewModel( mvvm, iFx );
                break;

            case "FxSmartLight":
                panel.Uc = new SmartLightUc();
                panel.Vm = new SmartLightViewModel( mvvm, iFx );
                break;

            case "FxSequence":
                panel.Uc = new SequenceUc();
                panel.Vm = new SequenceViewModel( mvvm, iFx );
                break;

            case "FxCalendar":
                panel.Uc = new CalendarUc();
                panel.Vm = new CalendarViewModel( mvvm, iFx );
                break;

            case "FxSmartCalendar":
                panel.Uc = new SmartCalendarUc();
                panel.Vm = new SmartCalendarViewModel( mvvm, iFx );
                break;

            case "FxAnalogOutput10V":
                panel.Uc = new AnalogOutput10VUc();
                panel.Vm = new AnalogOutput10VViewModel( mvvm, iFx );
                break;

            case "FxDctOutputAnalog":
                panel.Uc = new DctOutputAnalogUc();
                panel.Vm = new DctOutputAnalogViewModel( mvvm, iFx );
                break;

            case "FxDctOutputDigital":
                panel.Uc = new DctOutputDigitalUc();
                panel.Vm = new DctOutputDigitalViewModel( mvvm, iFx );
                break;

            case "FxDctOutputMultistate":
                panel.Uc = new DctOutputMultistateUc();
                panel.Vm = new DctOutputMultistateViewModel( mvvm, iFx );
                break;

            case "FxTemperatureZone":
                panel.Uc = new TemperatureZoneUc();
                panel.Vm = new TemperatureZoneViewModel( mvvm, iFx );
                break;

            case "FxTemperatureSystem":
                panel.Uc = new TemperatureSystemUc();
                panel.Vm = new TemperatureSystemViewModel( mvvm, iFx );
                break;

            case "FxMotor":
                panel.Uc = new MotorUc();
                panel.Vm = new MotorViewModel( mvvm, iFx );
                break;

            // There is no default branch. A null or unknown key falls through all cases, and the
            // panel keeps the empty state left by Delete.
            case "FxSmsMail":
                panel.Uc = new SmsMailUc();
                panel.Vm = new SmsMailViewModel( mvvm, iFx );
                break;

        }
    }

}
