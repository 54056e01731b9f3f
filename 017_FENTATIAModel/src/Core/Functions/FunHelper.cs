/*
 * Translates between raw IFunction objects and their typed FnBase wrappers, and builds or tears
 * down a function's project properties and signals. Two switches map part-number strings to
 * wrapper classes: one wraps an existing function, and the other creates a new one and returns
 * only its RawFunction. CreateFunctionProperties sets a function's type, tool element and name,
 * reusing data the project already stores for its UId. CreateFunctionSignal does the same for one
 * signal and registers it in the function's SignalList under a zero-padded ordinal key.
 * RemoveFunction reverses this by detaching signals, dropping options and deleting the function
 * from the project.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.Element;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.Model.Core.Functions;
public static class FunHelper
{
    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
    /// <summary>
    /// A null result stays null after the cast, while a wrapper of a different class than T throws
    /// InvalidCastException.
    /// </summary>
    public static T GetAsPredefinedTypedFunction<T>(this IFunction fun)
        where T : FnBase => (T)GetAsPredefinedFunction(fun);

    /// <summary>
    /// Uses the wrapper constructor branch that adopts fun, so OnSetupFunction is not run. A null
    /// function or an unlisted part number yields null, and each call creates a new wrapper.
    /// </summary>
    public static FnBase GetAsPredefinedFunction(this IFunction fun)
    {
        if (fun == null)
        {
            return null;
        }
        FnBase? rf = null;
        switch (fun.GetPartNumber())
        {

            case "FxSystem":
                rf = new FnSystem(fun);
                break;
            case "FxSmartLight":
                rf = new FnSmartLight(fun);
                break;
            case "FxCarHeating":
                rf = new FnCarHeating(fun);
                break;
            case "FxAstronomicalClock":
                rf = new FnAstronomicalClock(fun);
                break;
            case "FxSwitch":
                {
                    rf = new FnSwitch(fun);
                    break;
                }
            case "FxAlarm":
                {
                    rf = new FnAlarm(fun);
                    break;
                }
            case "FxIntruderMain":
                {
                    rf = new FnIntruderMain(fun);
                    break;
                }
            case "FxIntruderZone":
                {
                    rf = new FnIntruderZone(fun);
                    break;
                }
            case "FxSiren":
                {
                    rf = new FnSiren(fun);
                    break;
                }
            case "FxTimerDelay":
                rf = new FnTimerDelay(fun);
                break;
            case "FxTimerInterval":
                rf = new FnTimerInterval(fun);
                break;
            case "FxTimerRecycle":
                rf = new FnTimerRecycle(fun);
                break;
            case "FxMultigate":
                rf = new FnMultigate(fun);
                break;
            case "FxMath":
                rf = new FnMath(fun);
                break;
            case "FxSmsMail":
                rf = new FnSmsMail(fun);
                break;
            case "FxCounter":
                rf = new FnCounter(fun);
                break;
            case "FxCounterAlarm":
                rf = new FnCounterAlarm(fun);
                break;
            case "FxComparator":
                rf = new FnComparator(fun);
                break;
            case "FxHourCounter":
                rf = new FnHourCounter(fun);
                break;
            case "FxSequence":
                rf = new FnSequence(fun);
                break;
            case "FxCalendar":
                rf = new FnCalendar(fun);
                break;
            case "FxSmartCalendar":
                rf = new FnSmartCalendar(fun);
                break;
            case "FxAnalogOutput10V":
                rf = new FnAnalogOutput10V(fun);
                break;
            case "FxDctOutputAnalog":
                rf = new FnDctOutputAnalog(fun);
                break;
            case "FxDctOutputDigital":
                rf = new FnDctOutputDigital(fun);
                break;
            case "FxDctOutputMultistate":
                rf = new FnDctOutputMultistate(fun);
                break;
            case "FxTemperatureZone":
                rf = new FnTemperatureZone(fun);
                break;
            case "FxTemperatureSystem":
                rf = new FnTemperatureSystem(fun);
                break;
            case "FxMotor":
                rf = new FnMotor(fun);
                break;
            default:
                break;
        }
        return rf;
    }
    /// <summary>
    /// Constructs the wrapper with no function, so its OnSetupFunction builds one and CreatedOk is
    /// set. Only RawFunction is returned; the wrapper is dropped and PostSetupFunction is not run.
    /// It accepts the same Fx names as GetAsPredefinedFunction, plus FN__System as a second name
    /// for FnSystem, so a new type needs an entry in both switches.
    /// </summary>
    public static IFunction GetFunction(string pn, int? id = null)
    {

        FnBase? rf = null;
        switch (pn)
        {
            case "FN__System":
                rf = new FnSystem(id: id);
                break;
            case "FxSystem":
                rf = new FnSystem(id: id);
                break;
            case "FxSmartLight":
                rf = new FnSmartLight(id: id);
                break;
            case "FxCarHeating":
                rf = new FnCarHeating(id: id);
                break;
            case "FxAstronomicalClock":
                rf = new FnAstronomicalClock(id: id);
                break;
            case "FxSwitch":
                {
                    rf = new FnSwitch(id: id);
                    break;
                }
            case "FxAlarm":
                {
                    rf = new FnAlarm(id: id);
                    break;
                }
            case "FxIntruderMain":
                {
                    rf = new FnIntruderMain(id: id);
                    break;
                }
            case "FxIntruderZone":
                {
                    rf = new FnIntruderZone(id: id);
                    break;
                }
            case "FxSiren":
                {
                    rf = new FnSiren(id: id);
                    break;
                }
            case "FxTimerDelay":
                rf = new FnTimerDelay(id: id);
                break;
            case "FxTimerInterval":
                rf = new FnTimerInterval(id: id);
                break;
            case "FxTimerRecycle":
                rf = new FnTimerRecycle(id: id);
                break;
            case "FxMultigate":
                rf = new FnMultigate(id: id);
                break;
            case "FxMath":
                rf = new FnMath(id: id);
                break;
            case "FxMotor":
                rf = new FnMotor(id: id);
                break;
            case "FxSmsMail":
                rf = new FnSmsMail(id: id);
                break;
            case "FxCounter":
                rf = new FnCounter(id: id);
                break;
            case "FxCounterAlarm":
                rf = new FnCounterAlarm(id: id);
                break;
            case "FxComparator":
                rf = new FnComparator(id: id);
                break;
            case "FxHourCounter":
                rf = new FnHourCounter(id: id);
                break;
            case "FxSequence":
                rf = new FnSequence(id: id);
                break;
            case "FxCalendar":
                rf = new FnCalendar(id: id);
                break;
            case "FxSmartCalendar":
                rf = new FnSmartCalendar(id: id);
                break;
            case "FxAnalogOutput10V":
                rf = new FnAnalogOutput10V(id: id);
                break;
            case "FxDctOutputAnalog":
                rf = new FnDctOutputAnalog(id: id);
                break;
            case "FxDctOutputDigital":
                rf = new FnDctOutputDigital(id: id);
                break;
            case "FxDctOutputMultistate":
                rf = new FnDctOutputMultistate(id: id);
                break;
            case "FxTemperatureZone":
                rf = new FnTemperatureZone(id: id);
                break;
            case "FxTemperatureSystem":
                rf = new FnTemperatureSystem(id: id);
                break;
            default:
                break;
        }
        // An unlisted part number leaves rf null, so the method returns null rather than throwing.
        if (rf != null)
        {
            return rf.RawFunction;
        }
        return null;
    }





    /// <summary>
    /// Returns without changing anything when iFun is null or objTyp has no object-type info.
    /// </summary>
    public static void CreateFunctionProperties(IFunction? iFun, ObjectTypes.ObjEnum objTyp)
    {
        if (iFun == null)
        {
            return;
        }
        var ot = ObjectTypeManager.Instance.GetObjectTypeInfo((int)objTyp);
        if (ot == null)
        {
            return;
        }
        iFun.ObjectType = objTyp;


        // A function the project already knows keeps its stored tool element and takes its parent
        // location from that element's ParentLocId; a new one gets a fresh ElementDataTool and its
        // ParentLoc is left untouched.
        var uElementInfoFunction = Project.GetElementInfo(iFun.UId);
        if (uElementInfoFunction != null)
        {
            iFun.ToolElement = uElementInfoFunction.Tool;
            iFun.ParentLoc = Project.GetElement(iFun.ToolElement.ParentLocId);
        }
        else
        {
            iFun.ToolElement = new ElementDataTool();
        }

        // Part number and Index are overwritten in both cases, so a stored tool element is brought
        // in line with objTyp.
        iFun.ToolElement.PartNumber = ObjectTypeManager.Instance.GetPartNumber((int)objTyp);
        iFun.ToolElement.Index = 0;


        var defaultname = ObjectTypeManager.Instance.GetDefaultNameFromObjEnum((int)objTyp);
        // Reuses the stored name-property id when there is one; the SetNameProperty flag is true
        // only when the project has no element info for this function.
        var npFun = PropertyNameHelper.CreateNameProperty(uElementInfoFunction?.Tool.PropNameId, iFun.UId,
            defaultname, IdHelper.GetInstance(), OptionManager.Instance);
        iFun.SetNameProperty(npFun, uElementInfoFunction == null);

        // The function acts as its own module and provider; signals from CreateFunctionSignal
        // point back to it the same way.
        iFun.ParentMod = iFun;
        iFun.Provider = iFun;
    }

   
    /// <summary>
    /// Returns null and adds nothing when iFun is null, objType has no object-type info, or that
    /// info lists no modes; only the first mode is used, for its state and bit labels.
    /// </summary>
    public static ISignal CreateFunctionSignal(IFunction? iFun, ObjectTypes.ObjEnum objType)
    {
        if (iFun == null)
        {
            return null;
        }
        var oi = ObjectTypeManager.Instance.GetObjectTypeInfo((int)objType);
        if (oi == null)
        {
            return null;
        }

        var modeSign = oi.ObjecModes.FirstOrDefault();
        if (modeSign == null)
        {
            return null;
        }
        int? id = null;
        // Stored signal data is found by the enum name and the function's UId; when present, its
        // Id, tool element and property ids are reused.
        var e = Project.GetElementInfoSignal(objType.ToString(), iFun.UId);
        if (e != null)
        {
            id = e.Id;
        }
        ISignal s1 = new SignalFunction(iFun, oi.Ordinal, id: id, false);

     
        s1.ObjectType = objType;

 
        // Options come from the stored global property id when one exists; the ordinal is then set
        // from the object-type info either way.
        var options = SignalPropertyHelper.SetupOptionsSignal(e?.Tool.PropGlobalId, s1.UId, (int)s1.ObjectType, ObjectTypeManager.Instance, IdHelper.GetInstance(),
            OptionManager.Instance);
        options.Ordinal.Value = oi.Ordinal;
        s1.SetSignalProperty(options);

        if (e != null)
        {
            s1.ToolElement = e.Tool;
        }
        else
        {
            // A new tool element gets the enum name as ObjKey, the same key GetElementInfoSignal
            // is queried with.
            s1.ToolElement = new ElementDataTool();
            s1.ToolElement.ObjKey = objType.ToString();
        }

        // Part number and Index are refreshed from objType even for a stored tool element.
        s1.ToolElement.PartNumber = ObjectTypeManager.Instance.GetPartNumber((int)objType);
        s1.ToolElement.Index = ObjectTypeManager.Instance.GetOrdinal((int)objType);

        

        var defaultname = ObjectTypeManager.Instance.GetSignalDefaultName((int)objType, options);
        var nameProp = ObjectTypeManager.Instance.GetOrdinal((int)objType);
        var npOUt1 = PropertyNameHelper.CreateNameProperty(e?.Tool.PropNameId, s1.UId, defaultname, IdHelper.GetInstance(), OptionManager.Instance);
        s1.SetNameProperty(npOUt1, e == null);

        s1.PropName.StateLabel.AddStateMap(modeSign.sigProp.StateLabels);
        s1.PropName.BitLabel.AddBitMap(modeSign.sigProp.BitLabels);

        // Invariant-culture formatting with left padding to three digits: 7 becomes "007" and 42
        // becomes "042", while 123 stays "123". Padded keys up to 999 compare in numeric order as
        // strings.
        var ordinal = oi.Ordinal.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');

        iFun.SignalList.Add(ordinal, s1);

        // Links the signal back to the function as its location, module and provider.
        s1.ParentLoc = iFun;
        s1.ParentMod = iFun;
        s1.Provider = iFun;
        return s1;
    }

    /// <summary>
    /// Null is ignored. Signals are removed from a ToList snapshot, so the loop still works if
    /// removal changes SignalList. Then the name option and all options owned by the function's UId
    /// are dropped, the function is deleted from the project, and it is disposed last.
    /// </summary>
    public static void RemoveFunction(IFunction iFun)
    {
        if (iFun == null)
        {
            return;
        }
        foreach (var kvpSig in iFun.SignalList.ToList())
        {
            ModuleHelper.RemoveSignalFromProvider(kvpSig.Value);
        }

        OptionManager.Instance.Remove(iFun.PropName);
        OptionManager.Instance.RemovePropertiesOfThisOwnerId(iFun.UId);
        Project.Delete(iFun);

        iFun.Dispose();
    }


    /// <summary>
    /// Maps a decimal-place count to a pattern with that many zeros after the point: 0 gives "0"
    /// and 2 gives "0.00". Only 0 to 3 are mapped; any other value, such as 4 or -1, also returns
    /// "0".
    /// </summary>
    public static string GetZeros(int resolution)
    {
        var zeros = "0";
        switch (resolution)
        {
            case 0:
                break;
            case 1:
                zeros = "0.0";
                break;
            case 2:
                zeros = "0.00";
                break;
            case 3:
                zeros = "0.000";
                break;
        }

        return zeros;
    }

}
