/*
 * Builds ObjectTypeInfo entries for digital inputs on a module. Each method follows one pattern.
 * It fetches a signal template by variable name from the ObjectTypeManager singleton, sets signal
 * class 1 and the same variable name, and marks the signal as needing a fast input. It then wraps
 * the signal in a new ObjectTypeInfo for the given provider, ordinal and ide through
 * AddToModuleSignalObject. The methods differ only in the template name and in whether they also
 * set a variable index, a variable type or an icon.
 */
namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals
{
    public static class ObjSigInDig
    {
        /// <summary>
        /// One of only two methods here that takes varIndex, so the caller picks which input the
        /// button occupies; iconPath is stored on the signal.
        /// </summary>
        public static ObjectTypeInfo GetPush(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide, string iconPath)
        {
            // The lookup name and the SignalVarName written below are the same string, so the
            // chosen template and the stored name stay in step; a rename must change both.
            var push = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Push");
            push.sigProp.SigClass = 1; // signal classes 1-7
            push.sigProp.SignalVarName = "Push";
            push.sigProp.SignalVarIndex = varIndex;
            push.sigProp.Icon = iconPath;
            // Every input built in this class requests a fast input.
            push.RequireFastInput = true;
            // ide is passed through unchanged, and the ObjectTypeInfo is created only after the
            // signal is fully configured, then given that single signal.
            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(push);

            return sInfo;

        }

        /// <summary>
        /// Same steps as GetPush for the "Switch" template, but no icon is written here.
        /// </summary>
        public static ObjectTypeInfo GetSwitch(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            // The local is named push but holds the "Switch" template.
            var push = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Switch");
            push.sigProp.SigClass = 1; // signal classes 1-7
            push.sigProp.SignalVarName = "Switch";
            push.sigProp.SignalVarIndex = varIndex;
            push.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(push);

            return sInfo;

        }

        /// <summary>
        /// GetPirP, GetPirM and GetPirA build the same "Pir" signal and differ only in
        /// SignalVarType: "Pre", "Mov" or "Ala". None of them sets a variable index, and all of
        /// them store the caller's icon.
        /// </summary>
        public static ObjectTypeInfo GetPirP(ObjectTypes.ObjEnum providerObj, int ordinal, string ide, string iconPath)
        {
            var pir = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Pir");
            pir.sigProp.SigClass = 1; // signal classes 1-7
            pir.sigProp.SignalVarName = "Pir";
            // This value is what tells the three Pir variants apart; the rest of their setup is
            // identical.
            pir.sigProp.SignalVarType = "Pre";
            pir.sigProp.Icon = iconPath;
            pir.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(pir);

            return sInfo;

        }

        public static ObjectTypeInfo GetPirM(ObjectTypes.ObjEnum providerObj, int ordinal, string ide, string iconPath)
        {
            var pir = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Pir");
            pir.sigProp.SigClass = 1; // signal classes 1-7
            pir.sigProp.SignalVarName = "Pir";
            pir.sigProp.SignalVarType = "Mov";
            pir.sigProp.Icon = iconPath;
            pir.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(pir);

            return sInfo;

        }

        public static ObjectTypeInfo GetPirA(ObjectTypes.ObjEnum providerObj, int ordinal, string ide, string iconPath)
        {
            var pir = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Pir");
            pir.sigProp.SigClass = 1; // signal classes 1-7
            pir.sigProp.SignalVarName = "Pir";
            pir.sigProp.SignalVarType = "Ala";
            pir.sigProp.Icon = iconPath;
            pir.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(pir);

            return sInfo;

        }

        /// <summary>
        /// From here to the end of the class, each method uses the base pattern with no index,
        /// variable type or icon; only the template name differs.
        /// </summary>
        public static ObjectTypeInfo GetBayStatus(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var bay = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Bay");
            bay.sigProp.SigClass = 1; // signal classes 1-7
            bay.sigProp.SignalVarName = "Bay";
            bay.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(bay);

            return sInfo;
        }

        public static ObjectTypeInfo GetCarCounter(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            // Like the bay signal, the "Car" signal gets no varIndex, so its input position is not
            // set by this method.
            var car = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Car");
            car.sigProp.SigClass = 1; // signal classes 1-7
            car.sigProp.SignalVarName = "Car";
            car.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(car);

            return sInfo;
        }

        public static ObjectTypeInfo GetBell(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var bell = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Bell");
            bell.sigProp.SigClass = 1; // signal classes 1-7
            bell.sigProp.SignalVarName = "Bell";
            bell.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(bell);

            return sInfo;
        }
        
        public static ObjectTypeInfo GetLock(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var signal = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Lock");
            signal.sigProp.SigClass = 1; // signal classes 1-7
            signal.sigProp.SignalVarName = "Lock";
            signal.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(signal);

            return sInfo;
        }

        public static ObjectTypeInfo GetWaterAlarm(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            // The local is named push but holds the "Water" template.
            var push = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Water");
            push.sigProp.SigClass = 1; // signal classes 1-7
            push.sigProp.SignalVarName = "Water";
            push.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(push);

            return sInfo;
        }

        public static ObjectTypeInfo GetSmokeAlarm(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var signal = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Smoke");
            signal.sigProp.SigClass = 1; // signal classes 1-7
            signal.sigProp.SignalVarName = "Smoke";
            signal.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(signal);

            return sInfo;
        }

        public static ObjectTypeInfo GetThermistor(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            // The thermistor is set up like the other inputs, with class 1 and a fast input, even
            // though it is named after a sensor rather than a contact.
            var signal = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Thermistor");
            signal.sigProp.SigClass = 1; // signal classes 1-7
            signal.sigProp.SignalVarName = "Thermistor";
            signal.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(signal);

            return sInfo;
        }

        /// <summary>
        /// Provides an alarm on an IO module input with a predefined name and default value. This is very basic since only a notification object will be created.
        /// Additional configuration has to be done via the object properties module!
        /// </summary>
        /// <param name="providerObj"></param>
        /// <param name="ordinal">Usually 0 for the first object</param>
        /// <param name="ide">The unique ide (string to identify an object); has to be distinct in the application</param>
        /// <returns></returns>
        public static ObjectTypeInfo GetAlarm(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var signal = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Alarm");
            signal.sigProp.SigClass = 1; // signal classes 1-7
            signal.sigProp.SignalVarName = "Alarm";
            signal.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(signal);

            return sInfo;
        }

        public static ObjectTypeInfo GetWindAlarm(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            // Both the template name and the variable name are "WindDig", so a rename must change
            // both strings together.
            var signal = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("WindDig");
            signal.sigProp.SigClass = 1; // signal classes 1-7
            signal.sigProp.SignalVarName = "WindDig";
            signal.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(signal);

            return sInfo;
        }

    }
}
