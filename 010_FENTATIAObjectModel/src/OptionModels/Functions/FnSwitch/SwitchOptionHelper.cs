/*
 * Names the switch function's options and builds the full set of them for one function id.
 * GetOptions creates seven options, each owned by the given function id. They are a status, string
 * options for the action and the custom icon, integer options for the off timer and the disable
 * timer, a command display, and UI preferences. The returned list keeps the initializer order.
 */
using System.Collections.Generic;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    public static class SwitchOptionHelper
    {
        public const string SwitchStatus = "SwitchStatus";
        public const string SwitchAction = "SwitchAction";
        public const string SwitchDisableTimer = "SwitchDisableTimer";
        public const string SwitchTimerOff = "SwitchTimerOff";
        public const string SwitchCustomIcon = "SwitchCustomIcon";
        public const string SwitchUiPreferences = "SwitchUiPreferences";
        public const string rtcActivity = "rtcActivity";

        public const string SwitchCommandDisplay = "SwitchCommandDisplay";
        public static IList<FunctionOptionBase> GetOptions(int fxId, IUniqueIdentifierHelper uidHlp)
        {
            // The three options constructed directly here each take a fresh id from
            // uidHlp.GetNewId in initializer order. Both timer options receive 3600 * 24 - 1,
            // which is 86399, one second short of a day, with the Sec unit key. The custom icon
            // starts as the string IO rather than an empty string.
            return new List<FunctionOptionBase>
            {
                new SwitchStatus(uidHlp.GetNewId(), fxId, true, SwitchOptionHelper.SwitchStatus, FENTATIA.Localization.Keys.Function.Switch.Parameters.Status.Name),
                FunctionOptionHelper.GetOptionString(SwitchAction, fxId, uidHlp, string.Empty, LocKeysEu.None, FENTATIA.Localization.Keys.Function.Switch.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(SwitchTimerOff, fxId, uidHlp, 0, 3600 * 24 - 1, 0, LocKeysEu.Sec, FENTATIA.Localization.Keys.Function.Switch.Parameters.TimerOff),
                FunctionOptionHelper.GetOptionInt(SwitchDisableTimer, fxId, uidHlp, 0, 3600 * 24 - 1, 0, LocKeysEu.Sec, FENTATIA.Localization.Keys.Function.Switch.Parameters.DisableTimer),
                FunctionOptionHelper.GetOptionString(SwitchCustomIcon, fxId, uidHlp, "IO", LocKeysEu.None, FENTATIA.Localization.Keys.Function.Switch.Parameters.CustomIcon),
                new SwitchCommandDisplay(uidHlp.GetNewId(), fxId, true, SwitchOptionHelper.SwitchCommandDisplay, FENTATIA.Localization.Keys.Function.Switch.Parameters.CommandDisplay.Name),
                new SwitchUiPreferences(uidHlp.GetNewId(), fxId, SwitchOptionHelper.SwitchUiPreferences)
            };
        }


    }
}
