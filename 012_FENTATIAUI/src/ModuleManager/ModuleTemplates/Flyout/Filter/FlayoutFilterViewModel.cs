/*
 * Keeps independent yes/no filter choices for module templates, grouped under bus, family,
 * function, sensor, IO and housing headings, and hands them to the ModuleTemplatesViewModel
 * supplied at construction. Each choice is a private bool field behind a property. The setter
 * ignores an assignment of the current value; otherwise it stores the value and raises
 * OnPropertyChanged with the property's own name. While the flyout is open the choices live only
 * here and no setter writes to the parent. OnClosePanel, an override of a FlyOutBaseViewModel
 * member, then copies every flag onto the parent property of the same name, so the expected
 * sequence is construct, toggle, close.
 */
using NLog;
using System;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;

namespace FENTATIA.UI.ModuleManager.ModuleTemplates.Flyout.Filter;

/// <summary>
/// Type, Name, OnPropertyChanged and the OnClosePanel hook all come from FlyOutBaseViewModel; this
/// class adds only the flag state and the copy step. Every flag field starts at false. The
/// constructor reads nothing from the parent, so a new instance begins with all filters off
/// whatever the parent currently holds.
/// </summary>
public class FlayoutFilterViewModel : FlyOutBaseViewModel
{
    /// <summary>
    /// The parent that receives the choices. It is read only in OnClosePanel and, being readonly,
    /// is never replaced after construction. No null check is made, so a null parent would show up
    /// only at close, as a NullReferenceException on the first copy assignment.
    /// </summary>
    private readonly ModuleTemplatesViewModel _vm;

    /// <summary>
    /// Stores the parent and fills in the two inherited identifying properties; it does no other
    /// setup. In particular it copies no flag from vm, so any freshly built instance of this flyout
    /// starts from all-false rather than from the values the parent last received.
    /// </summary>
    public FlayoutFilterViewModel(ModuleTemplatesViewModel vm)
    {
        _vm = vm;
        // A fixed string written to the inherited Type property; any code outside this class that
        // compares against it depends on this exact text.
        Type = "ModuleTemplateFilterSettings";
        // A fixed label written to the inherited Name property; it is not derived from any flag.
        Name = "Filter options";
    }

    // bus
    private bool _filterBusModbusRtu;
    /// <summary>
    /// The first bus flag sets the pattern for every property in this class: a backing field
    /// defaulting to false, a getter returning it, and a setter with an equality guard and a
    /// notification. OnClosePanel later copies the value to the parent's FilterBusModbusRtu. Adding
    /// a flag needs both a property here and a matching copy line there; otherwise the choice is
    /// stored locally but never applied.
    /// </summary>
    public bool FilterBusModbusRtu
    {
        get
        {
            return _filterBusModbusRtu;
        }
        set
        {
            // The guard makes repeated assignments silent. If the field is false and a binding
            // writes false, the setter returns before touching the field or raising anything; only
            // a real change, false to true or back, reaches the next two lines.
            if (_filterBusModbusRtu == value) return;
            _filterBusModbusRtu = value;
            // The notification is raised after the field is updated, so a listener that reads the
            // property during the event sees the new value. nameof ties the reported name to the
            // property, so a rename cannot leave a stale string behind.
            OnPropertyChanged(nameof(FilterBusModbusRtu));
        }
    }
    private bool _filterBusModbusTcp;
    /// <summary>
    /// Same shape as FilterBusModbusRtu. The five bus flags do not depend on one another, so any
    /// combination, including none or all, can be held at once; this class applies no rule about
    /// how they combine.
    /// </summary>
    public bool FilterBusModbusTcp
    {
        get
        {
            return _filterBusModbusTcp;
        }
        set
        {
            if (_filterBusModbusTcp == value) return;
            _filterBusModbusTcp = value;
            OnPropertyChanged(nameof(FilterBusModbusTcp));
        }
    }
    private bool _filterBusDupline;
    public bool FilterBusDupline
    {
        get
        {
            return _filterBusDupline;
        }
        set
        {
            if (_filterBusDupline == value) return;
            _filterBusDupline = value;
            OnPropertyChanged(nameof(FilterBusDupline));
        }
    }
    private bool _filterBusSmart;
    /// <summary>
    /// Like the other bus flags, this one is only stored and later forwarded; no bus flag is read
    /// anywhere in this class except by its own getter and by OnClosePanel.
    /// </summary>
    public bool FilterBusSmart
    {
        get
        {
            return _filterBusSmart;
        }
        set
        {
            if (_filterBusSmart == value) return;
            _filterBusSmart = value;
            OnPropertyChanged(nameof(FilterBusSmart));
        }
    }
    private bool _filterBusWidup;
    public bool FilterBusWidup
    {
        get
        {
            return _filterBusWidup;
        }
        set
        {
            if (_filterBusWidup == value) return;
            _filterBusWidup = value;
            OnPropertyChanged(nameof(FilterBusWidup));
        }
    }
    // family
    private bool _filterFamilyMeter;
    /// <summary>
    /// The family flags follow the bus pattern exactly. OnClosePanel copies them straight after the
    /// bus flags, in the order they are declared here.
    /// </summary>
    public bool FilterFamilyMeter
    {
        get
        {
            return _filterFamilyMeter;
        }
        set
        {
            // Because of the early return, toggling this flag off and back on before closing
            // raises two notifications here but leaves the parent untouched, and OnClosePanel
            // sends only the final value.
            if (_filterFamilyMeter == value) return;
            _filterFamilyMeter = value;
            OnPropertyChanged(nameof(FilterFamilyMeter));
        }
    }
    private bool _filterFamilyLightSwitch;
    public bool FilterFamilyLightSwitch
    {
        get
        {
            return _filterFamilyLightSwitch;
        }
        set
        {
            if (_filterFamilyLightSwitch == value) return;
            _filterFamilyLightSwitch = value;
            OnPropertyChanged(nameof(FilterFamilyLightSwitch));
        }
    }
    private bool _filterFamilyMotionDetector;
    public bool FilterFamilyMotionDetector
    {
        get
        {
            return _filterFamilyMotionDetector;
        }
        set
        {
            if (_filterFamilyMotionDetector == value) return;
            _filterFamilyMotionDetector = value;
            OnPropertyChanged(nameof(FilterFamilyMotionDetector));
        }
    }
    private bool _filterFamilyAlarm;
    public bool FilterFamilyAlarm
    {
        get
        {
            return _filterFamilyAlarm;
        }
        set
        {
            if (_filterFamilyAlarm == value) return;
            _filterFamilyAlarm = value;
            OnPropertyChanged(nameof(FilterFamilyAlarm));
        }
    }
    private bool _filterFamilyTemperature;
    /// <summary>
    /// This family flag and FilterSensorTemperature further down are separate fields copied to
    /// separate parent properties; setting one never changes the other.
    /// </summary>
    public bool FilterFamilyTemperature
    {
        get
        {
            return _filterFamilyTemperature;
        }
        set
        {
            if (_filterFamilyTemperature == value) return;
            _filterFamilyTemperature = value;
            OnPropertyChanged(nameof(FilterFamilyTemperature));
        }
    }
    private bool _filterFamilyDecentralDigital;
    /// <summary>
    /// FilterFamilyDecentralDigital and FilterFamilyDecentralAnalog are separate flags. Both may be
    /// true at once, and both are forwarded as they stand.
    /// </summary>
    public bool FilterFamilyDecentralDigital
    {
        get
        {
            return _filterFamilyDecentralDigital;
        }
        set
        {
            if (_filterFamilyDecentralDigital == value) return;
            _filterFamilyDecentralDigital = value;
            OnPropertyChanged(nameof(FilterFamilyDecentralDigital));
        }
    }
    private bool _filterFamilyDecentralAnalog;
    public bool FilterFamilyDecentralAnalog
    {
        get
        {
            return _filterFamilyDecentralAnalog;
        }
        set
        {
            if (_filterFamilyDecentralAnalog == value) return;
            _filterFamilyDecentralAnalog = value;
            OnPropertyChanged(nameof(FilterFamilyDecentralAnalog));
        }
    }
    private bool _filterFamilyCabinet;
    public bool FilterFamilyCabinet
    {
        get
        {
            return _filterFamilyCabinet;
        }
        set
        {
            if (_filterFamilyCabinet == value) return;
            _filterFamilyCabinet = value;
            OnPropertyChanged(nameof(FilterFamilyCabinet));
        }
    }
    private bool _filterFamilyEnvironmental;
    public bool FilterFamilyEnvironmental
    {
        get
        {
            return _filterFamilyEnvironmental;
        }
        set
        {
            if (_filterFamilyEnvironmental == value) return;
            _filterFamilyEnvironmental = value;
            OnPropertyChanged(nameof(FilterFamilyEnvironmental));
        }
    }
    private bool _filterFamilyGlassKeypad;
    public bool FilterFamilyGlassKeypad
    {
        get
        {
            return _filterFamilyGlassKeypad;
        }
        set
        {
            if (_filterFamilyGlassKeypad == value) return;
            _filterFamilyGlassKeypad = value;
            OnPropertyChanged(nameof(FilterFamilyGlassKeypad));
        }
    }
    private bool _filterFamilyOthers;
    public bool FilterFamilyOthers
    {
        get
        {
            return _filterFamilyOthers;
        }
        set
        {
            if (_filterFamilyOthers == value) return;
            _filterFamilyOthers = value;
            OnPropertyChanged(nameof(FilterFamilyOthers));
        }
    }
    private bool _filterFamilyUserspace;
    /// <summary>
    /// The last family flag. Like the others it holds only the user's choice; the setter checks it
    /// against nothing beyond its own current value.
    /// </summary>
    public bool FilterFamilyUserspace
    {
        get
        {
            return _filterFamilyUserspace;
        }
        set
        {
            if (_filterFamilyUserspace == value) return;
            _filterFamilyUserspace = value;
            OnPropertyChanged(nameof(FilterFamilyUserspace));
        }
    }
    // function type
    private bool _filterFunctionAnalyserEnergy;
    /// <summary>
    /// The function flags start here. The name passed to OnPropertyChanged and the parent property
    /// assigned in OnClosePanel are both spelled exactly as each property is declared, so renaming
    /// one means changing the property, its nameof and the parent assignment together.
    /// </summary>
    public bool FilterFunctionAnalyserEnergy
    {
        get
        {
            return _filterFunctionAnalyserEnergy;
        }
        set
        {
            if (_filterFunctionAnalyserEnergy == value) return;
            _filterFunctionAnalyserEnergy = value;
            OnPropertyChanged(nameof(FilterFunctionAnalyserEnergy));
        }
    }
    private bool _filterFunctionTransducerEnergy;
    public bool FilterFunctionTransducerEnergy
    {
        get
        {
            return _filterFunctionTransducerEnergy;
        }
        set
        {
            if (_filterFunctionTransducerEnergy == value) return;
            _filterFunctionTransducerEnergy = value;
            OnPropertyChanged(nameof(FilterFunctionTransducerEnergy));
        }
    }
    private bool _filterFunctionAnalyserPower;
    /// <summary>
    /// Analyser and transducer flags come in separate pairs. Turning on FilterFunctionAnalyserPower
    /// does not set FilterFunctionTransducerPower, nor the other way round.
    /// </summary>
    public bool FilterFunctionAnalyserPower
    {
        get
        {
            return _filterFunctionAnalyserPower;
        }
        set
        {
            if (_filterFunctionAnalyserPower == value) return;
            _filterFunctionAnalyserPower = value;
            OnPropertyChanged(nameof(FilterFunctionAnalyserPower));
        }
    }
    private bool _filterFunctionTransducerPower;
    public bool FilterFunctionTransducerPower
    {
        get
        {
            return _filterFunctionTransducerPower;
        }
        set
        {
            if (_filterFunctionTransducerPower == value) return;
            _filterFunctionTransducerPower = value;
            OnPropertyChanged(nameof(FilterFunctionTransducerPower));
        }
    }
    private bool _filterFunctionAnalyserACDC;
    public bool FilterFunctionAnalyserACDC
    {
        get
        {
            return _filterFunctionAnalyserACDC;
        }
        set
        {
            if (_filterFunctionAnalyserACDC == value) return;
            _filterFunctionAnalyserACDC = value;
            OnPropertyChanged(nameof(FilterFunctionAnalyserACDC));
        }
    }
    private bool _filterFunctionTrasducerCurrentACDC;
    /// <summary>
    /// The parent property assigned in OnClosePanel carries exactly this name. The two names must
    /// change together, or the copy line no longer compiles.
    /// </summary>
    public bool FilterFunctionTrasducerCurrentACDC
    {
        get
        {
            return _filterFunctionTrasducerCurrentACDC;
        }
        set
        {
            if (_filterFunctionTrasducerCurrentACDC == value) return;
            _filterFunctionTrasducerCurrentACDC = value;
            OnPropertyChanged(nameof(FilterFunctionTrasducerCurrentACDC));
        }
    }
    private bool _filterFunctionMeterDC;
    public bool FilterFunctionMeterDC
    {
        get
        {
            return _filterFunctionMeterDC;
        }
        set
        {
            if (_filterFunctionMeterDC == value) return;
            _filterFunctionMeterDC = value;
            OnPropertyChanged(nameof(FilterFunctionMeterDC));
        }
    }
    private bool _filterFunctionBranch;
    public bool FilterFunctionBranch
    {
        get
        {
            return _filterFunctionBranch;
        }
        set
        {
            if (_filterFunctionBranch == value) return;
            _filterFunctionBranch = value;
            OnPropertyChanged(nameof(FilterFunctionBranch));
        }
    }
    private bool _filterFunctionCounterPulse;
    public bool FilterFunctionCounterPulse
    {
        get
        {
            return _filterFunctionCounterPulse;
        }
        set
        {
            if (_filterFunctionCounterPulse == value) return;
            _filterFunctionCounterPulse = value;
            OnPropertyChanged(nameof(FilterFunctionCounterPulse));
        }
    }
    private bool _filterFunctionWeatherStation;
    /// <summary>
    /// Each function flag is a plain bool with no link to the sensor flags; a weather-related
    /// function and a wind sensor, for example, are chosen independently.
    /// </summary>
    public bool FilterFunctionWeatherStation
    {
        get
        {
            return _filterFunctionWeatherStation;
        }
        set
        {
            if (_filterFunctionWeatherStation == value) return;
            _filterFunctionWeatherStation = value;
            OnPropertyChanged(nameof(FilterFunctionWeatherStation));
        }
    }
    private bool _filterFunctionDaliMaster;
    public bool FilterFunctionDaliMaster
    {
        get
        {
            return _filterFunctionDaliMaster;
        }
        set
        {
            if (_filterFunctionDaliMaster == value) return;
            _filterFunctionDaliMaster = value;
            OnPropertyChanged(nameof(FilterFunctionDaliMaster));
        }
    }
    private bool _filterFunctionDisplayTemperature;
    public bool FilterFunctionDisplayTemperature
    {
        get
        {
            return _filterFunctionDisplayTemperature;
        }
        set
        {
            if (_filterFunctionDisplayTemperature == value) return;
            _filterFunctionDisplayTemperature = value;
            OnPropertyChanged(nameof(FilterFunctionDisplayTemperature));
        }
    }
    private bool _filterFunctionKeypad;
    public bool FilterFunctionKeypad
    {
        get
        {
            return _filterFunctionKeypad;
        }
        set
        {
            if (_filterFunctionKeypad == value) return;
            _filterFunctionKeypad = value;
            OnPropertyChanged(nameof(FilterFunctionKeypad));
        }
    }
    private bool _filterFunctionRepeater;
    public bool FilterFunctionRepeater
    {
        get
        {
            return _filterFunctionRepeater;
        }
        set
        {
            if (_filterFunctionRepeater == value) return;
            _filterFunctionRepeater = value;
            OnPropertyChanged(nameof(FilterFunctionRepeater));
        }
    }
    private bool _filterFunctionFireDamper;
    public bool FilterFunctionFireDamper
    {
        get
        {
            return _filterFunctionFireDamper;
        }
        set
        {
            if (_filterFunctionFireDamper == value) return;
            _filterFunctionFireDamper = value;
            OnPropertyChanged(nameof(FilterFunctionFireDamper));
        }
    }
    // sensor type
    private bool _filterSensorPir90;
    /// <summary>
    /// The sensor flags start here. The three Pir flags are distinct bools, so FilterSensorPir90
    /// and FilterSensorPir360 may both be true. The digits belong to the names only; this class
    /// never reads or compares them as values.
    /// </summary>
    public bool FilterSensorPir90
    {
        get
        {
            return _filterSensorPir90;
        }
        set
        {
            if (_filterSensorPir90 == value) return;
            _filterSensorPir90 = value;
            OnPropertyChanged(nameof(FilterSensorPir90));
        }
    }
    private bool _filterSensorPir150;
    public bool FilterSensorPir150
    {
        get
        {
            return _filterSensorPir150;
        }
        set
        {
            if (_filterSensorPir150 == value) return;
            _filterSensorPir150 = value;
            OnPropertyChanged(nameof(FilterSensorPir150));
        }
    }
    private bool _filterSensorPir360;
    public bool FilterSensorPir360
    {
        get
        {
            return _filterSensorPir360;
        }
        set
        {
            if (_filterSensorPir360 == value) return;
            _filterSensorPir360 = value;
            OnPropertyChanged(nameof(FilterSensorPir360));
        }
    }
    private bool _filterSensorTemperature;
    public bool FilterSensorTemperature
    {
        get
        {
            return _filterSensorTemperature;
        }
        set
        {
            if (_filterSensorTemperature == value) return;
            _filterSensorTemperature = value;
            OnPropertyChanged(nameof(FilterSensorTemperature));
        }
    }
    private bool _filterSensorHumidity;
    public bool FilterSensorHumidity
    {
        get
        {
            return _filterSensorHumidity;
        }
        set
        {
            if (_filterSensorHumidity == value) return;
            _filterSensorHumidity = value;
            OnPropertyChanged(nameof(FilterSensorHumidity));
        }
    }
    private bool _filterSensorTemperatureHumidity;
    /// <summary>
    /// This combined flag has its own field and is not derived from FilterSensorTemperature and
    /// FilterSensorHumidity. Turning both of those on leaves it false, and turning it on changes
    /// neither of them.
    /// </summary>
    public bool FilterSensorTemperatureHumidity
    {
        get
        {
            return _filterSensorTemperatureHumidity;
        }
        set
        {
            if (_filterSensorTemperatureHumidity == value) return;
            _filterSensorTemperatureHumidity = value;
            OnPropertyChanged(nameof(FilterSensorTemperatureHumidity));
        }
    }
    private bool _filterSensorLux;
    public bool FilterSensorLux
    {
        get
        {
            return _filterSensorLux;
        }
        set
        {
            if (_filterSensorLux == value) return;
            _filterSensorLux = value;
            OnPropertyChanged(nameof(FilterSensorLux));
        }
    }
    private bool _filterSensorCo2;
    /// <summary>
    /// The remaining sensor flags repeat the same setter shape; each is forwarded under its own
    /// name in OnClosePanel.
    /// </summary>
    public bool FilterSensorCo2
    {
        get
        {
            return _filterSensorCo2;
        }
        set
        {
            if (_filterSensorCo2 == value) return;
            _filterSensorCo2 = value;
            OnPropertyChanged(nameof(FilterSensorCo2));
        }
    }
    private bool _filterSensorSmoke;
    public bool FilterSensorSmoke
    {
        get
        {
            return _filterSensorSmoke;
        }
        set
        {
            if (_filterSensorSmoke == value) return;
            _filterSensorSmoke = value;
            OnPropertyChanged(nameof(FilterSensorSmoke));
        }
    }
    private bool _filterSensorWater;
    public bool FilterSensorWater
    {
        get
        {
            return _filterSensorWater;
        }
        set
        {
            if (_filterSensorWater == value) return;
            _filterSensorWater = value;
            OnPropertyChanged(nameof(FilterSensorWater));
        }
    }
    private bool _filterSensorWind;
    public bool FilterSensorWind
    {
        get
        {
            return _filterSensorWind;
        }
        set
        {
            if (_filterSensorWind == value) return;
            _filterSensorWind = value;
            OnPropertyChanged(nameof(FilterSensorWind));
        }
    }
    private bool _filterSensorInductive;
    public bool FilterSensorInductive
    {
        get
        {
            return _filterSensorInductive;
        }
        set
        {
            if (_filterSensorInductive == value) return;
            _filterSensorInductive = value;
            OnPropertyChanged(nameof(FilterSensorInductive));
        }
    }
    private bool _filterSensorMagnetic;
    public bool FilterSensorMagnetic
    {
        get
        {
            return _filterSensorMagnetic;
        }
        set
        {
            if (_filterSensorMagnetic == value) return;
            _filterSensorMagnetic = value;
            OnPropertyChanged(nameof(FilterSensorMagnetic));
        }
    }
    // IO type
    private bool _filterIOInput1;
    /// <summary>
    /// The IO flags start here. The digits in Input1, Input2, Input4 and Input8, and in the
    /// Pushbutton and Relay counterparts, are part of the names only. No count is stored or
    /// compared, and each flag is set and copied on its own.
    /// </summary>
    public bool FilterIOInput1
    {
        get
        {
            return _filterIOInput1;
        }
        set
        {
            if (_filterIOInput1 == value) return;
            _filterIOInput1 = value;
            OnPropertyChanged(nameof(FilterIOInput1));
        }
    }
    private bool _filterIOInput2;
    public bool FilterIOInput2
    {
        get
        {
            return _filterIOInput2;
        }
        set
        {
            if (_filterIOInput2 == value) return;
            _filterIOInput2 = value;
            OnPropertyChanged(nameof(FilterIOInput2));
        }
    }
    private bool _filterIOInput4;
    public bool FilterIOInput4
    {
        get
        {
            return _filterIOInput4;
        }
        set
        {
            if (_filterIOInput4 == value) return;
            _filterIOInput4 = value;
            OnPropertyChanged(nameof(FilterIOInput4));
        }
    }
    private bool _filterIOInput8;
    public bool FilterIOInput8
    {
        get
        {
            return _filterIOInput8;
        }
        set
        {
            if (_filterIOInput8 == value) return;
            _filterIOInput8 = value;
            OnPropertyChanged(nameof(FilterIOInput8));
        }
    }
    private bool _filterIOInputAnalog;
    public bool FilterIOInputAnalog
    {
        get
        {
            return _filterIOInputAnalog;
        }
        set
        {
            if (_filterIOInputAnalog == value) return;
            _filterIOInputAnalog = value;
            OnPropertyChanged(nameof(FilterIOInputAnalog));
        }
    }
    private bool _filterIOPushbutton1;
    /// <summary>
    /// The pushbutton flags are separate from the input flags above. Selecting FilterIOPushbutton1
    /// does not set FilterIOInput1.
    /// </summary>
    public bool FilterIOPushbutton1
    {
        get
        {
            return _filterIOPushbutton1;
        }
        set
        {
            if (_filterIOPushbutton1 == value) return;
            _filterIOPushbutton1 = value;
            OnPropertyChanged(nameof(FilterIOPushbutton1));
        }
    }
    private bool _filterIOPushbutton2;
    public bool FilterIOPushbutton2
    {
        get
        {
            return _filterIOPushbutton2;
        }
        set
        {
            if (_filterIOPushbutton2 == value) return;
            _filterIOPushbutton2 = value;
            OnPropertyChanged(nameof(FilterIOPushbutton2));
        }
    }
    private bool _filterIOPushbutton3;
    public bool FilterIOPushbutton3
    {
        get
        {
            return _filterIOPushbutton3;
        }
        set
        {
            if (_filterIOPushbutton3 == value) return;
            _filterIOPushbutton3 = value;
            OnPropertyChanged(nameof(FilterIOPushbutton3));
        }
    }
    private bool _filterIOPushbutton4;
    public bool FilterIOPushbutton4
    {
        get
        {
            return _filterIOPushbutton4;
        }
        set
        {
            if (_filterIOPushbutton4 == value) return;
            _filterIOPushbutton4 = value;
            OnPropertyChanged(nameof(FilterIOPushbutton4));
        }
    }
    private bool _filterIORelay1;
    /// <summary>
    /// The relay flags behave like the input flags. FilterIORelay8 being true says nothing about
    /// FilterIORelay4, and both can be chosen at once.
    /// </summary>
    public bool FilterIORelay1
    {
        get
        {
            return _filterIORelay1;
        }
        set
        {
            if (_filterIORelay1 == value) return;
            _filterIORelay1 = value;
            OnPropertyChanged(nameof(FilterIORelay1));
        }
    }
    private bool _filterIORelay2;
    public bool FilterIORelay2
    {
        get
        {
            return _filterIORelay2;
        }
        set
        {
            if (_filterIORelay2 == value) return;
            _filterIORelay2 = value;
            OnPropertyChanged(nameof(FilterIORelay2));
        }
    }
    private bool _filterIORelay4;
    public bool FilterIORelay4
    {
        get
        {
            return _filterIORelay4;
        }
        set
        {
            if (_filterIORelay4 == value) return;
            _filterIORelay4 = value;
            OnPropertyChanged(nameof(FilterIORelay4));
        }
    }
    private bool _filterIORelay8;
    public bool FilterIORelay8
    {
        get
        {
            return _filterIORelay8;
        }
        set
        {
            if (_filterIORelay8 == value) return;
            _filterIORelay8 = value;
            OnPropertyChanged(nameof(FilterIORelay8));
        }
    }
    private bool _filterIODimmer;
    /// <summary>
    /// The output flags from here down to FilterIOOutputAnalog share the same setter shape, and
    /// none of them touches any input flag.
    /// </summary>
    public bool FilterIODimmer
    {
        get
        {
            return _filterIODimmer;
        }
        set
        {
            if (_filterIODimmer == value) return;
            _filterIODimmer = value;
            OnPropertyChanged(nameof(FilterIODimmer));
        }
    }
    private bool _filterIOTriac;
    public bool FilterIOTriac
    {
        get
        {
            return _filterIOTriac;
        }
        set
        {
            if (_filterIOTriac == value) return;
            _filterIOTriac = value;
            OnPropertyChanged(nameof(FilterIOTriac));
        }
    }
    private bool _filterIOMotorAc;
    public bool FilterIOMotorAc
    {
        get
        {
            return _filterIOMotorAc;
        }
        set
        {
            if (_filterIOMotorAc == value) return;
            _filterIOMotorAc = value;
            OnPropertyChanged(nameof(FilterIOMotorAc));
        }
    }
    private bool _filterIOMotorDc;
    public bool FilterIOMotorDc
    {
        get
        {
            return _filterIOMotorDc;
        }
        set
        {
            if (_filterIOMotorDc == value) return;
            _filterIOMotorDc = value;
            OnPropertyChanged(nameof(FilterIOMotorDc));
        }
    }
    private bool _filterIOOutputAnalog;
    public bool FilterIOOutputAnalog
    {
        get
        {
            return _filterIOOutputAnalog;
        }
        set
        {
            if (_filterIOOutputAnalog == value) return;
            _filterIOOutputAnalog = value;
            OnPropertyChanged(nameof(FilterIOOutputAnalog));
        }
    }
    // housing type
    private bool _filterHousingDin1;
    /// <summary>
    /// The housing flags start here; they are the last group declared and the last block copied in
    /// OnClosePanel. As in the other groups, a value stays in its backing field until the panel
    /// closes.
    /// </summary>
    public bool FilterHousingDin1
    {
        get
        {
            return _filterHousingDin1;
        }
        set
        {
            if (_filterHousingDin1 == value) return;
            _filterHousingDin1 = value;
            OnPropertyChanged(nameof(FilterHousingDin1));
        }
    }
    private bool _filterHousingDin2;
    public bool FilterHousingDin2
    {
        get
        {
            return _filterHousingDin2;
        }
        set
        {
            if (_filterHousingDin2 == value) return;
            _filterHousingDin2 = value;
            OnPropertyChanged(nameof(FilterHousingDin2));
        }
    }
    private bool _filterHousingDin3;
    public bool FilterHousingDin3
    {
        get
        {
            return _filterHousingDin3;
        }
        set
        {
            if (_filterHousingDin3 == value) return;
            _filterHousingDin3 = value;
            OnPropertyChanged(nameof(FilterHousingDin3));
        }
    }
    private bool _filterHousingDin4;
    public bool FilterHousingDin4
    {
        get
        {
            return _filterHousingDin4;
        }
        set
        {
            if (_filterHousingDin4 == value) return;
            _filterHousingDin4 = value;
            OnPropertyChanged(nameof(FilterHousingDin4));
        }
    }
    private bool _filterHousingDin6;
    public bool FilterHousingDin6
    {
        get
        {
            return _filterHousingDin6;
        }
        set
        {
            if (_filterHousingDin6 == value) return;
            _filterHousingDin6 = value;
            OnPropertyChanged(nameof(FilterHousingDin6));
        }
    }
    private bool _filterHousingDin8;
    public bool FilterHousingDin8
    {
        get
        {
            return _filterHousingDin8;
        }
        set
        {
            if (_filterHousingDin8 == value) return;
            _filterHousingDin8 = value;
            OnPropertyChanged(nameof(FilterHousingDin8));
        }
    }
    private bool _filterHousingPanelMount72;
    /// <summary>
    /// FilterHousingPanelMount72, FilterHousingPanelMount96 and the plain FilterHousingPanelMount
    /// below are three unrelated flags. Choosing a sized variant neither sets nor clears the
    /// general one.
    /// </summary>
    public bool FilterHousingPanelMount72
    {
        get
        {
            return _filterHousingPanelMount72;
        }
        set
        {
            if (_filterHousingPanelMount72 == value) return;
            _filterHousingPanelMount72 = value;
            OnPropertyChanged(nameof(FilterHousingPanelMount72));
        }
    }
    private bool _filterHousingPanelMount96;
    public bool FilterHousingPanelMount96
    {
        get
        {
            return _filterHousingPanelMount96;
        }
        set
        {
            if (_filterHousingPanelMount96 == value) return;
            _filterHousingPanelMount96 = value;
            OnPropertyChanged(nameof(FilterHousingPanelMount96));
        }
    }
    private bool _filterHousingFlush;
    public bool FilterHousingFlush
    {
        get
        {
            return _filterHousingFlush;
        }
        set
        {
            if (_filterHousingFlush == value) return;
            _filterHousingFlush = value;
            OnPropertyChanged(nameof(FilterHousingFlush));
        }
    }
    private bool _filterHousingWallBox;
    public bool FilterHousingWallBox
    {
        get
        {
            return _filterHousingWallBox;
        }
        set
        {
            if (_filterHousingWallBox == value) return;
            _filterHousingWallBox = value;
            OnPropertyChanged(nameof(FilterHousingWallBox));
        }
    }
    private bool _filterHousingWallBox44;
    /// <summary>
    /// FilterHousingWallBox44 and FilterHousingWallBox55 are independent of the plain
    /// FilterHousingWallBox above. Selecting either sized variant does not set or clear the general
    /// flag.
    /// </summary>
    public bool FilterHousingWallBox44
    {
        get
        {
            return _filterHousingWallBox44;
        }
        set
        {
            if (_filterHousingWallBox44 == value) return;
            _filterHousingWallBox44 = value;
            OnPropertyChanged(nameof(FilterHousingWallBox44));
        }
    }
    private bool _filterHousingWallBox55;
    public bool FilterHousingWallBox55
    {
        get
        {
            return _filterHousingWallBox55;
        }
        set
        {
            if (_filterHousingWallBox55 == value) return;
            _filterHousingWallBox55 = value;
            OnPropertyChanged(nameof(FilterHousingWallBox55));
        }
    }
    private bool _filterHousingWallMount;
    public bool FilterHousingWallMount
    {
        get
        {
            return _filterHousingWallMount;
        }
        set
        {
            if (_filterHousingWallMount == value) return;
            _filterHousingWallMount = value;
            OnPropertyChanged(nameof(FilterHousingWallMount));
        }
    }
    private bool _filterHousingPanelMount;
    public bool FilterHousingPanelMount
    {
        get
        {
            return _filterHousingPanelMount;
        }
        set
        {
            if (_filterHousingPanelMount == value) return;
            _filterHousingPanelMount = value;
            OnPropertyChanged(nameof(FilterHousingPanelMount));
        }
    }
    private bool _filterHousingBox503;
    /// <summary>
    /// The digits in this name and in FilterHousingBox60 are part of the property names only;
    /// nothing in this class interprets them.
    /// </summary>
    public bool FilterHousingBox503
    {
        get
        {
            return _filterHousingBox503;
        }
        set
        {
            if (_filterHousingBox503 == value) return;
            _filterHousingBox503 = value;
            OnPropertyChanged(nameof(FilterHousingBox503));
        }
    }
    private bool _filterHousingBox60;
    public bool FilterHousingBox60
    {
        get
        {
            return _filterHousingBox60;
        }
        set
        {
            if (_filterHousingBox60 == value) return;
            _filterHousingBox60 = value;
            OnPropertyChanged(nameof(FilterHousingBox60));
        }
    }
    private bool _filterHousingCeiling;
    public bool FilterHousingCeiling
    {
        get
        {
            return _filterHousingCeiling;
        }
        set
        {
            if (_filterHousingCeiling == value) return;
            _filterHousingCeiling = value;
            OnPropertyChanged(nameof(FilterHousingCeiling));
        }
    }
    private bool _filterHousingBoxJunction;
    public bool FilterHousingBoxJunction
    {
        get
        {
            return _filterHousingBoxJunction;
        }
        set
        {
            if (_filterHousingBoxJunction == value) return;
            _filterHousingBoxJunction = value;
            OnPropertyChanged(nameof(FilterHousingBoxJunction));
        }
    }
    private bool _filterHousingSmartMount;
    /// <summary>
    /// The last flag declared, matching the last assignment in OnClosePanel. Any new flag should
    /// follow the same field, property and copy-line pattern.
    /// </summary>
    public bool FilterHousingSmartMount
    {
        get
        {
            return _filterHousingSmartMount;
        }
        set
        {
            if (_filterHousingSmartMount == value) return;
            _filterHousingSmartMount = value;
            OnPropertyChanged(nameof(FilterHousingSmartMount));
        }
    }
    /// <summary>
    /// Pushes the edited choices to the parent. Each of the 82 flags is read through its getter and
    /// assigned to the parent property of the same name, in declaration order. Copying is
    /// unconditional, so a false flag here overwrites a true one in the parent. For example, if the
    /// parent had FilterBusDupline true and this flyout's flag was never switched on, the parent
    /// ends up false. Nothing is compared first, and nothing is read back from the parent.
    /// </summary>
    protected override void OnClosePanel()
    {
        // The assignments run one at a time. Whatever the parent does when one of its properties
        // changes runs before the later flags have been copied, so at this point only
        // FilterBusModbusRtu carries the new value.
        _vm.FilterBusModbusRtu = FilterBusModbusRtu;
        _vm.FilterBusModbusTcp = FilterBusModbusTcp;
        _vm.FilterBusDupline = FilterBusDupline;
        _vm.FilterBusSmart = FilterBusSmart;
        _vm.FilterBusWidup = FilterBusWidup;
        // The family flags follow the bus flags in declaration order. Keeping this order makes it
        // easy to check that every property has exactly one copy line.
        _vm.FilterFamilyMeter = FilterFamilyMeter;
        _vm.FilterFamilyLightSwitch = FilterFamilyLightSwitch;
        _vm.FilterFamilyMotionDetector = FilterFamilyMotionDetector;
        _vm.FilterFamilyAlarm = FilterFamilyAlarm;
        _vm.FilterFamilyTemperature = FilterFamilyTemperature;
        _vm.FilterFamilyDecentralDigital = FilterFamilyDecentralDigital;
        _vm.FilterFamilyDecentralAnalog = FilterFamilyDecentralAnalog;
        _vm.FilterFamilyCabinet = FilterFamilyCabinet;
        _vm.FilterFamilyEnvironmental = FilterFamilyEnvironmental;
        _vm.FilterFamilyGlassKeypad = FilterFamilyGlassKeypad;
        _vm.FilterFamilyOthers = FilterFamilyOthers;
        _vm.FilterFamilyUserspace = FilterFamilyUserspace;
        // The function flags are copied next. Each parent property name must match the local one
        // exactly, including FilterFunctionTrasducerCurrentACDC.
        _vm.FilterFunctionAnalyserEnergy = FilterFunctionAnalyserEnergy;
        _vm.FilterFunctionTransducerEnergy = FilterFunctionTransducerEnergy;
        _vm.FilterFunctionAnalyserPower = FilterFunctionAnalyserPower;
        _vm.FilterFunctionTransducerPower = FilterFunctionTransducerPower;
        _vm.FilterFunctionAnalyserACDC = FilterFunctionAnalyserACDC;
        _vm.FilterFunctionTrasducerCurrentACDC = FilterFunctionTrasducerCurrentACDC;
        _vm.FilterFunctionMeterDC = FilterFunctionMeterDC;
        _vm.FilterFunctionBranch = FilterFunctionBranch;
        _vm.FilterFunctionCounterPulse = FilterFunctionCounterPulse;
        _vm.FilterFunctionWeatherStation = FilterFunctionWeatherStation;
        _vm.FilterFunctionDaliMaster = FilterFunctionDaliMaster;
        _vm.FilterFunctionDisplayTemperature = FilterFunctionDisplayTemperature;
        _vm.FilterFunctionKeypad = FilterFunctionKeypad;
        _vm.FilterFunctionRepeater = FilterFunctionRepeater;
        _vm.FilterFunctionFireDamper = FilterFunctionFireDamper;
        // The sensor flags are copied even if unchanged since the flyout opened, because no change
        // tracking is kept here.
        _vm.FilterSensorPir90 = FilterSensorPir90;
        _vm.FilterSensorPir150 = FilterSensorPir150;
        _vm.FilterSensorPir360 = FilterSensorPir360;
        _vm.FilterSensorTemperature = FilterSensorTemperature;
        _vm.FilterSensorHumidity = FilterSensorHumidity;
        _vm.FilterSensorTemperatureHumidity = FilterSensorTemperatureHumidity;
        _vm.FilterSensorLux = FilterSensorLux;
        _vm.FilterSensorCo2 = FilterSensorCo2;
        _vm.FilterSensorSmoke = FilterSensorSmoke;
        _vm.FilterSensorWater = FilterSensorWater;
        _vm.FilterSensorWind = FilterSensorWind;
        _vm.FilterSensorInductive = FilterSensorInductive;
        _vm.FilterSensorMagnetic = FilterSensorMagnetic;
        // The IO flags are copied next, inputs first and then outputs, in declaration order.
        _vm.FilterIOInput1 = FilterIOInput1;
        _vm.FilterIOInput2 = FilterIOInput2;
        _vm.FilterIOInput4 = FilterIOInput4;
        _vm.FilterIOInput8 = FilterIOInput8;
        _vm.FilterIOInputAnalog = FilterIOInputAnalog;
        _vm.FilterIOPushbutton1 = FilterIOPushbutton1;
        _vm.FilterIOPushbutton2 = FilterIOPushbutton2;
        _vm.FilterIOPushbutton3 = FilterIOPushbutton3;
        _vm.FilterIOPushbutton4 = FilterIOPushbutton4;
        _vm.FilterIORelay1 = FilterIORelay1;
        _vm.FilterIORelay2 = FilterIORelay2;
        _vm.FilterIORelay4 = FilterIORelay4;
        _vm.FilterIORelay8 = FilterIORelay8;
        _vm.FilterIODimmer = FilterIODimmer;
        _vm.FilterIOTriac = FilterIOTriac;
        _vm.FilterIOMotorAc = FilterIOMotorAc;
        _vm.FilterIOMotorDc = FilterIOMotorDc;
        _vm.FilterIOOutputAnalog = FilterIOOutputAnalog;
        // The housing flags are the final block, copied in the same order they are declared.
        _vm.FilterHousingDin1 = FilterHousingDin1;
        _vm.FilterHousingDin2 = FilterHousingDin2;
        _vm.FilterHousingDin3 = FilterHousingDin3;
        _vm.FilterHousingDin4 = FilterHousingDin4;
        _vm.FilterHousingDin6 = FilterHousingDin6;
        _vm.FilterHousingDin8 = FilterHousingDin8;
        _vm.FilterHousingPanelMount72 = FilterHousingPanelMount72;
        _vm.FilterHousingPanelMount96 = FilterHousingPanelMount96;
        _vm.FilterHousingFlush = FilterHousingFlush;
        _vm.FilterHousingWallBox = FilterHousingWallBox;
        _vm.FilterHousingWallBox44 = FilterHousingWallBox44;
        _vm.FilterHousingWallBox55 = FilterHousingWallBox55;
        _vm.FilterHousingWallMount = FilterHousingWallMount;
        _vm.FilterHousingPanelMount = FilterHousingPanelMount;
        _vm.FilterHousingBox503 = FilterHousingBox503;
        _vm.FilterHousingBox60 = FilterHousingBox60;
        _vm.FilterHousingCeiling = FilterHousingCeiling;
        _vm.FilterHousingBoxJunction = FilterHousingBoxJunction;
        // The last copy. Once this returns, the parent holds the full set, and this instance keeps
        // its own values until a setter changes them again.
        _vm.FilterHousingSmartMount = FilterHousingSmartMount;
    }
}
