/*
 * Turns a live command enum value into its lowercase wire name through one switch in
 * GetCommandName. The names are written out case by case rather than built from the enum member
 * names, so each one has to be checked on its own. No two cases share a name, so each listed name
 * maps back to exactly one command.
 */
using FENTATIA.Model.LiveCommands;
using Commands = FENTATIA.Model.LiveCommands.Commands;
#region using

#endregion

namespace FENTATIA.Model.Helpers
{
    public static class LiveCommandsHelper
    {
        public static string GetCommandName(Commands cmd)
        {
            // Starts as the empty string, so any value with no case below, such as an undefined
            // integer cast to Commands, returns "" rather than throwing.
            var ret = string.Empty;
            switch (cmd)
            {
                // None still gets a real name, "none", so an empty result always means an unlisted
                // value.
                case Commands.None:
                    ret = "none";
                    break;
                // Command is shortened to "cmd"; most other names are the member name in
                // snake_case.
                case Commands.Command:
                    ret = "cmd";
                    break;
                case Commands.TurnOn:
                    ret = "turn_on";
                    break;
                case Commands.TurnOff:
                    ret = "turn_off";
                    break;
                case Commands.Toggle:
                    ret = "toggle";
                    break;
                case Commands.Retrigger:
                    ret = "retrigger";
                    break;
                case Commands.Enable:
                    ret = "enable";
                    break;
                case Commands.Disable:
                    ret = "disable";
                    break;
                // The numbered commands S1 to S6 and S100 become "s" plus the number, with no
                // underscore.
                case Commands.S1:
                    ret = "s1";
                    break;
                case Commands.S2:
                    ret = "s2";
                    break;
                case Commands.S3:
                    ret = "s3";
                    break;
                case Commands.S4:
                    ret = "s4";
                    break;
                case Commands.S5:
                    ret = "s5";
                    break;
                case Commands.S6:
                    ret = "s6";
                    break;
                case Commands.S100:
                    ret = "s100";
                    break;
                // These two are the only mixed-case names ("sequenceA", "sequenceB"); every other
                // name is all lowercase.
                case Commands.SequenceA:
                    ret = "sequenceA";
                    break;
                case Commands.SequenceB:
                    ret = "sequenceB";
                    break;
                case Commands.Percentage:
                    ret = "percentage";
                    break;
                case Commands.FullDown:
                    ret = "full_down";
                    break;
                case Commands.FullUp:
                    ret = "full_up";
                    break;
                case Commands.Movement:
                    ret = "movement";
                    break;
                case Commands.Tilt:
                    ret = "tilt";
                    break;
                case Commands.Stop:
                    ret = "stop";
                    break;
                // GetFxState becomes "get_fx_state", because the snake_case split happens at each
                // capital.
                case Commands.GetFxState:
                    ret = "get_fx_state";
                    break;
                // The T in the member name is dropped: Cool_TOff gives "cool_off" and Cool_T1
                // gives "cool_1", not "cool_toff" or "cool_t1".
                case Commands.Cool_TOff:
                    ret = "cool_off";
                    break;
                case Commands.Cool_T1:
                    ret = "cool_1";
                    break;
                case Commands.Cool_T2:
                    ret = "cool_2";
                    break;
                case Commands.Cool_T3:
                    ret = "cool_3";
                    break;
                // The heating group follows the same pattern as cooling: Heat_TOff gives
                // "heat_off" and Heat_T1 to Heat_T3 give "heat_1" to "heat_3".
                case Commands.Heat_TOff:
                    ret = "heat_off";
                    break;
                case Commands.Heat_T1:
                    ret = "heat_1";
                    break;
                case Commands.Heat_T2:
                    ret = "heat_2";
                    break;
                case Commands.Heat_T3:
                    ret = "heat_3";
                    break;
                case Commands.ResetUp:
                    ret = "reset_up";
                    break;
                case Commands.ResetDown:
                    ret = "reset_down";
                    break;
                case Commands.Pause:
                    ret = "pause";
                    break;
                // Reset, Reset0 and Reset100 stay distinct: "reset", "reset_min" and "reset_max".
                // The digits become min and max instead of appearing in the name.
                case Commands.Reset:
                    ret = "reset";
                    break;
                case Commands.Reset0:
                    ret = "reset_min";
                    break;
                case Commands.Reset100:
                    ret = "reset_max";
                    break;
                // The leading verb is dropped here: SetWorkHour becomes "work_hour", unlike
                // UpdatePriority, which keeps it as "update_priority".
                case Commands.SetWorkHour:
                    ret = "work_hour";
                    break;
                case Commands.UpdatePriority:
                    ret = "update_priority";
                    break;
                case Commands.Start:
                    ret = "start";
                    break;
                // StartMaster and StopMaster become "start_master" and "stop_master", separate
                // from plain "start" and "stop".
                case Commands.StartMaster:
                    ret = "start_master";
                    break;
                case Commands.StopMaster:
                    ret = "stop_master";
                    break;
                case Commands.ResetAvailableBays:
                    ret = "reset_available_bays";
                    break;
                case Commands.WriteAvailableBays:
                    ret = "write_available_bays";
                    break;
                // M1 and M2 are written like S1 to S6, giving "m1" and "m2".
                case Commands.M1:
                    ret = "m1";
                    break;
                case Commands.M2:
                    ret = "m2";
                    break;
                case Commands.Playback:
                    ret = "playback";
                    break;
            }

            // Holds the matched name or the empty string from the initial value.
            return ret;
        }
    }
}
