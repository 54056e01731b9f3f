using System;
using System.Collections.Generic;
using FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /// <summary>
    /// Fills the object-type catalogue ObjectTypeManager.Init reads, from the factories of this
    /// folder: the locations, each function family's root (its Get) and the signals listed after
    /// the root in ObjEnum up to the next root (its GetSignal, with their place in the family as
    /// ordinal, from 0), and the DALI-2 gear. The module types' entries (part numbers, tags, signal
    /// lists) are in no file and are not made up here.
    /// </summary>
    public static class ObjectTypeDictionary
    {
        private static readonly IDictionary<ObjEnum, Tuple<Func<ObjectTypeInfo>, Func<ObjEnum, int, ObjectTypeInfo>>> Families =
            new Dictionary<ObjEnum, Tuple<Func<ObjectTypeInfo>, Func<ObjEnum, int, ObjectTypeInfo>>>
            {
                { ObjEnum.FnSystem, Family(ObjFnSystem.Get, ObjFnSystem.GetSignal) },
                { ObjEnum.FnAstronomicalClock, Family(ObjFnAstronomicalClock.Get, ObjFnAstronomicalClock.GetSignal) },
                { ObjEnum.FnCarHeating, Family(ObjFnCarHeating.Get, ObjFnCarHeating.GetSignal) },
                { ObjEnum.FnProgram, Family(ObjFnProgram.Get, ObjFnProgram.GetSignal) },
                { ObjEnum.FnSmartLight, Family(ObjFnSmartLight.Get, ObjFnSmartLight.GetSignal) },
                { ObjEnum.FnAlarm, Family(ObjFnAlarm.Get, ObjFnAlarm.GetSignal) },
                { ObjEnum.FnComparator, Family(ObjFnComparator.Get, ObjFnComparator.GetSignal) },
                { ObjEnum.FnCounter, Family(ObjFnCounter.Get, ObjFnCounter.GetSignal) },
                { ObjEnum.FnCounterAlarm, Family(ObjFnCounterAlarm.Get, ObjFnCounterAlarm.GetSignal) },
                { ObjEnum.FnHourCounter, Family(ObjFnHourCounter.Get, ObjFnHourCounter.GetSignal) },
                { ObjEnum.FnIntruderMain, Family(ObjFnIntruderMain.Get, ObjFnIntruderMain.GetSignal) },
                { ObjEnum.FnIntruderZone, Family(ObjFnIntruderZone.Get, ObjFnIntruderZone.GetSignal) },
                { ObjEnum.FnMath, Family(ObjFnMath.Get, ObjFnMath.GetSignal) },
                { ObjEnum.FnMultigate, Family(ObjFnMultigate.Get, ObjFnMultigate.GetSignal) },
                { ObjEnum.FnSmsMail, Family(ObjFnNSmsMail.Get, null) },
                { ObjEnum.FnSiren, Family(ObjFnSiren.Get, ObjFnSiren.GetSignal) },
                { ObjEnum.FnSwitch, Family(ObjFnSwitch.Get, ObjFnSwitch.GetSignal) },
                { ObjEnum.FnTimerDelay, Family(ObjFnTimerDelay.Get, ObjFnTimerDelay.GetSignal) },
                { ObjEnum.FnTimerInterval, Family(ObjFnTimerInterval.Get, ObjFnTimerInterval.GetSignal) },
                { ObjEnum.FnTimerRecycle, Family(ObjFnTimerRecycle.Get, ObjFnTimerRecycle.GetSignal) },
                { ObjEnum.FnSequence, Family(ObjFnSequence.Get, ObjFnSequence.GetSignal) },
                { ObjEnum.FnCalendar, Family(ObjFnCalendar.Get, ObjFnCalendar.GetSignal) },
                { ObjEnum.FnSmartCalendar, Family(ObjFnSmartCalendar.Get, ObjFnSmartCalendar.GetSignal) },
                { ObjEnum.FnAnalogOutput10V, Family(ObjFnAnalogOutput10V.Get, ObjFnAnalogOutput10V.GetSignal) },
                { ObjEnum.FnDctOutputAnalog, Family(ObjFnDctOutputAnalog.Get, ObjFnDctOutputAnalog.GetSignal) },
                { ObjEnum.FnDctOutputDigital, Family(ObjFnDctOutputDigital.Get, ObjFnDctOutputDigital.GetSignal) },
                { ObjEnum.FnDctOutputMultistate, Family(ObjFnDctOutputMultistate.Get, ObjFnDctOutputMultistate.GetSignal) },
                { ObjEnum.FnTemperatureZone, Family(ObjFnTemperatureZone.Get, ObjFnTemperatureZone.GetSignal) },
                { ObjEnum.FnTemperatureSystem, Family(ObjFnTemperatureSystem.Get, ObjFnTemperatureSystem.GetSignal) },
                { ObjEnum.FnMotor, Family(ObjFnMotor.Get, ObjFnMotor.GetSignal) },
            };

        private static Tuple<Func<ObjectTypeInfo>, Func<ObjEnum, int, ObjectTypeInfo>> Family(Func<ObjectTypeInfo> get, Func<ObjEnum, int, ObjectTypeInfo> getSignal)
        {
            return Tuple.Create(get, getSignal);
        }

        public static IDictionary<ObjEnum, ObjectTypeInfo> FillDictionary()
        {
            var dic = new Dictionary<ObjEnum, ObjectTypeInfo>();
            dic.Add(ObjEnum.Location, ObjLocation.Get());

            // The function block runs from FnSystem to FnMotorTilt; a member belongs to the last
            // root above it.
            Tuple<Func<ObjectTypeInfo>, Func<ObjEnum, int, ObjectTypeInfo>> family = null;
            var ordinal = 0;
            for (var obj = ObjEnum.FnSystem; obj <= ObjEnum.FnMotorTilt; obj++)
            {
                if (Families.TryGetValue(obj, out var root))
                {
                    family = root;
                    ordinal = 0;
                    dic.Add(obj, family.Item1());
                }
                else if (family?.Item2 != null)
                {
                    dic.Add(obj, family.Item2(obj, ordinal++));
                }
            }

            dic.Add(ObjEnum.GwDali2Gear, ObjDali2.GetDali2GearSignal());
            return dic;
        }
    }
}
