using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    /// <summary>
    /// Gives a function the command of its own type: the given command when it has that type,
    /// the command read from the Json text when one is given, else a new empty command.
    /// </summary>
    public static partial class ActionHelper
    {
        private static T Get<T>(BaseAction act, string str) where T : BaseAction, new()
        {
            if (!string.IsNullOrEmpty(str))
                return JsonConvert.DeserializeObject<T>(str) ?? new T();
            return act as T ?? new T();
        }

        public static BaseAction GetCommandInt(BaseAction act, string str = null)
        {
            return Get<ActionInt>(act, str);
        }

        public static BaseAction GetActionBlinds(BaseAction act, string str = null)
        {
            return Get<ActionMotor>(act, str);
        }

        public static BaseAction GetActionTemperatureZone(BaseAction act, string str = null)
        {
            return Get<ActionTemperatureZone>(act, str);
        }

        public static BaseAction GetActionWithArgument(BaseAction act, string str = null)
        {
            return Get<ActionWithArgument>(act, str);
        }

        public static BaseAction GetActionMultistate(BaseAction act, string str = null)
        {
            return Get<ActionMultistate>(act, str);
        }

        public static BaseAction GetActionComparator(BaseAction act, string str = null)
        {
            return Get<ActionComparator>(act, str);
        }

        public static BaseAction GetActionCounterAlarm(BaseAction act, string str = null)
        {
            return Get<ActionAlarmCounter>(act, str);
        }

        public static BaseAction GetActionMath(BaseAction act, string str = null)
        {
            return Get<ActionMath>(act, str);
        }
    }
}
