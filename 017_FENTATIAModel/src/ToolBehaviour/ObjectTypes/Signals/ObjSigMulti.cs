/*
 * Builds ObjectTypeInfo entries that carry several signals sharing one variable index, such as a
 * counter with switch and push inputs, or a touch button with a glass display. Each method fetches
 * its templates by variable name from the ObjectTypeManager singleton and sets name and index on
 * each. It then attaches them in a fixed order to one new ObjectTypeInfo for the provider, ordinal
 * and ide.
 */
namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals
{
    public static class ObjSigMulti
    {
        /// <summary>
        /// Three signals on the same varIndex, Counter, Switch and Push, attached in that order;
        /// the entry also allows its first signal tag to be changed.
        /// </summary>
        public static ObjectTypeInfo GetCSP(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            var counter = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Counter");
            counter.sigProp.SignalVarName = "Counter";
            counter.sigProp.SignalVarIndex = varIndex;
            // The counter spans 0 through 99999999.
            counter.sigProp.ValueMin = 0;
            counter.sigProp.ValueMax = 99999999;
            // The two SHJWINS04 providers keep the template's priority; every other provider gets
            // priority 2.
            switch (providerObj)
            {
                case ObjectTypes.ObjEnum.SHJWINS04115:
                case ObjectTypes.ObjEnum.SHJWINS04230:
                    {
                        break;
                    }
                default:
                    {
                        counter.sigProp.Priority = 2;
                        break;
                    }
            }

            // Only the counter is not flagged for fast input; the switch and push signals below
            // are.
            counter.RequireFastInput = false;

            var push = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Switch");
            push.sigProp.SignalVarName = "Switch";

            push.sigProp.SignalVarIndex = varIndex;
            push.RequireFastInput = true;          

            var input = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Push");
            input.sigProp.SignalVarName = "Push";
            input.sigProp.SignalVarIndex = varIndex;
            input.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide)
            {
                CanChangeSignalTag1 = true
            };
            sInfo.AddToModuleSignalObject(counter);
            sInfo.AddToModuleSignalObject(push);
            sInfo.AddToModuleSignalObject(input);

            return sInfo;
        }

        /// <summary>
        /// Push and Switch on one index with a changeable first tag, like GetCSP without the
        /// counter, but here the push signal comes first.
        /// </summary>
        public static ObjectTypeInfo GetSP(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            var input = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Push");
            // Only the push signal is given class 1 here; the switch keeps whatever class the
            // template has.
            input.sigProp.SigClass = 1; // signal classes 1-7
            input.sigProp.SignalVarName = "Push";
            input.sigProp.SignalVarIndex = varIndex;
            input.RequireFastInput = true;

            var push = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Switch");
            push.sigProp.SignalVarName = "Switch";
            push.sigProp.SignalVarIndex = varIndex;
            push.RequireFastInput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide)
            {
                CanChangeSignalTag1 = true
            };
            sInfo.AddToModuleSignalObject(input);
            sInfo.AddToModuleSignalObject(push);

            return sInfo;
        }

        public static ObjectTypeInfo GetTemdis(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            var input = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Push");
            input.sigProp.SigClass = 1; // signal classes 1-7
            input.sigProp.SignalVarName = "Push";
            input.sigProp.SignalVarIndex = varIndex;
            input.RequireFastInput = true;

            // The Temdis signal shares the push input's index; only the push requires a fast
            // input.
            var lcd = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Temdis");
            lcd.sigProp.SignalVarName = "Temdis";
            lcd.sigProp.SignalVarIndex = varIndex;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(input);
            sInfo.AddToModuleSignalObject(lcd);

            return sInfo;
        }

        public static ObjectTypeInfo GetGD(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide, string icon)
        {
            // Touch and GlassD share varIndex and icon; only Touch requests a fast input.
            var button = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Touch");
            button.sigProp.SignalVarName = "Touch";
            button.sigProp.SignalVarIndex = varIndex;
            button.sigProp.Icon = icon;
            button.RequireFastInput = true;

            var glass = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("GlassD");
            glass.sigProp.SignalVarName = "GlassD";
            glass.sigProp.SignalVarIndex = varIndex;
            glass.sigProp.Icon = icon;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(button);
            sInfo.AddToModuleSignalObject(glass);

            return sInfo;
        }
    }
}
