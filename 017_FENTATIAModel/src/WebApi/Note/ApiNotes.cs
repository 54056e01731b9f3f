/*
 * Builds a static catalogue of ApiNote values, each made of a title and text rows, that document
 * how the Web API routes of the controller functions behave: alarms, clocks, counters, calendars,
 * motors, lights, outputs, logic functions and temperature zones. Private consts and private
 * static factory methods supply rows that several functions share, and the public static readonly
 * fields call them or the ApiNote constructor directly. Rows that split cells with '|' come with a
 * Columns array naming as many cells as each row has. The factories read only their parameters and
 * constants, so the fields can be initialised in any textual order. System.Linq is imported for
 * the Concat and ToArray calls that append shared rows to caller rows.
 */
using System.Linq;

namespace FENTATIA.Model.WebApi.Note;

/// <summary>
/// Contains only static members, and each public note is a readonly field that is built once when
/// the type is first initialised. The helper regions are named after Clocks and Outputs. The Clocks
/// helpers are called from the Alarm, Astronomical clock, Car heating, Counter, Counter alarm,
/// Hours counter, Calendar and Smart calendar regions. The Outputs helpers are called from the
/// Timer, Analog output and Modbus output regions.
/// </summary>
public static class ApiNotes
{
    #region Clocks shared notes

    /// <summary>
    /// Used word for word as one row in AstronomicalClockOffsets, CarHeatingParameters,
    /// CounterAlarmThresholds and HourCounterLimits. Editing it changes all four notes. Because it
    /// is a const, any field initialiser can use it, wherever it is declared.
    /// </summary>
    private const string ClocksOutOfRangeRow =
        "Out-of-range values are ignored and the previous value is kept, but the response is still success.";

    /// <summary>
    /// A plain literal, not an interpolated one, so "{{base_url}}" keeps its double braces in the
    /// text. That matches what the interpolated rows produce from "{{{{base_url}}}}". It is the
    /// last row of the Commands notes for Alarm, Astronomical clock, Car heating, Calendar and
    /// Smart calendar. Unlike OutputsActionPutNote, it gives no 1..N range for N.
    /// </summary>
    private const string ClocksActionPutRow =
        "PUT {{base_url}}/Action with body {\"val\": N} runs the same command as the POST row with that N " +
        "(column {\"val\"}).";

    /// <summary>
    /// Puts the caller's text directly in front of the fixed sentence, so callers pass a bare
    /// comma-separated list with no colon. For example, "RollOver" becomes "RollOver: read and
    /// written only through the generic route GET or PUT {{base_url}}/&lt;Name&gt;.". Each call
    /// returns a new four-row note without Columns, because none of its rows contain '|'.
    /// </summary>
    private static ApiNote ClocksGenericRoutesNote(string names) => new(
        "Parameters without a dedicated route",
        names + ": read and written only through the generic route GET or PUT {{base_url}}/<Name>.",
        "The GET returns the stored parameter JSON unchanged: decimal parameters are returned as a string, e.g. {\"val\":\"12.5\"}.",
        "The PUT body must be {\"val\": <number>} (also as a numeric string) or {\"val\": true} or {\"val\": false}: " +
        "any other value is rejected with HTTP 400, error code 8.",
        "The written value is kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Concat puts the caller rows first and the two shared timer rows last, and ToArray turns that
    /// sequence into the row array for the constructor. AstronomicalClockTimers passes two rows and
    /// so gets four; CarHeatingTimers passes four and gets six. Only the caller rows use the
    /// Name|Meaning form, and the two appended rows have no '|'. With no caller rows, the note
    /// would hold just the two shared rows.
    /// </summary>
    private static ApiNote ClocksTimerNote(params string[] rows) =>
        new("Timer parameters", rows.Concat(new[]
            {
                "Integer seconds. A value of 0 or less makes the timer invalid: the ...Timeout commands then do not start it.",
                "Writing a new value while the timer is running restarts it with the new value.",
            }).ToArray())
        { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Each call builds a new note, so CalendarNextEvent and SmartCalendarNextEvent are separate
    /// values with identical text. Both rows hold one '|', which matches the two Columns names.
    /// </summary>
    private static ApiNote ClocksNextEventNote() =>
        new("Next event",
           "NextEventTime|Epoch seconds of the next event; 1 h is subtracted when that date is in daylight saving time. 0 when there is no event.",
           "NextActivity|Description (de) of the next event; \" - \" when there is no event. A description that contains \" makes the response invalid JSON.")
        { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Always starts with three fixed rows, with the action text joined directly after "Event
    /// action a: " and no punctuation added, so callers end their own sentence. Extra rows follow
    /// in the order given. For example, CarHeatingCalendar passes one extra row and gets four rows,
    /// and CalendarCalendar passes two and gets five. OutputsCalendarNote is the output-side
    /// counterpart and lists the required event keys in a different order.
    /// </summary>
    private static ApiNote ClocksCalendarNote(string action, params string[] extra) => new(
        "Local calendar (RtcLocal)",
        new[]
        {
            "The body must contain s and r; every event needs i, e, de, t, d, m, w and a (or l), " +
            "otherwise the response is HTTP 400.",
            "Event action a: " + action,
            "Events with a duplicate i are dropped.",
        }.Concat(extra).ToArray());

    #endregion

    #region Outputs shared notes

    /// <summary>
    /// Fills maxAction into the upper bound of the N range. With 8, as every Timer caller passes,
    /// the row ends "(column {"val"}, 1..8).". otherValuesIgnored only decides whether a second row
    /// about other N values is added: true gives two rows, and false gives the single row.
    /// </summary>
    private static ApiNote OutputsActionPutNote(int maxAction, bool otherValuesIgnored)
    {
        // Inside this interpolated string, "{{{{base_url}}}}" becomes "{{base_url}}" and
        // "{{\"val\": N}}" becomes {"val": N}, which matches ClocksActionPutRow. Removing the $
        // would leave the doubled and quadrupled braces, and the literal text "{maxAction}", in
        // the output.
        string row = $"PUT {{{{base_url}}}}/Action with body {{\"val\": N}} runs the same command as the POST row " +
                     $"with that N (column {{\"val\"}}, 1..{maxAction}).";
        // Both branches use the same title, so the notes differ only in row count. Callers that
        // pass false get no statement about what happens to N outside 1..maxAction.
        return otherValuesIgnored
            ? new("Action (alternative)", row, "Any other value of N is ignored; the response is still success.")
            : new("Action (alternative)", row);
    }

    /// <summary>
    /// Called by AnalogOutputLive and the three Modbus output Live fields; each gets its own
    /// four-row note without Columns.
    /// </summary>
    private static ApiNote OutputsLiveNote() => new(
        "Live timers",
        "Seconds, integer rounded up.",
        "TimerDisableLive: remaining time of the timed disable.",
        "TimerRefreshLive: time to the next periodic rewrite of the output; 0 when the periodic rewrite is off.");

    /// <summary>
    /// The TimerDisable / TimerRefresh / TimerWaitForWrite note shared by the output functions.
    /// </summary>
    private static ApiNote OutputsTimersNote(string disableRestore, string refreshRestore) => new(
        "Timer parameters",
        "TimerDisable|Duration of DisableOnTimeout and DisableToggleTimeout, seconds. 0 = no timer. " + disableRestore,
        "TimerRefresh|Period of the output rewrite, seconds. 0 = no periodic rewrite. " + refreshRestore,
        "TimerWaitForWrite|Minimum time between two writes to the output, seconds. Not kept after a controller restart: " +
        "the configured value is used again.",
        "Integer seconds, no range check; a value <= 0 disables the refresh / the wait. " +
        "Writing a new value does not restart the timer: the new value is compared with the time already elapsed, " +
        "so the timer fires at once if that time is already reached.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// The range text becomes its own row after "x: ". The final row is an interpolated string
    /// whose quadrupled braces reduce to "{{base_url}}". AnalogOutputActions and
    /// ModbusOutputAnalogActions call this helper. ModbusOutputDigitalActions and
    /// ModbusOutputMultistateActions build their rows inline instead, with a different x row.
    /// </summary>
    private static ApiNote OutputsAnalogActionNote(string range) => new(
        "Command argument",
        "SetActivateForce and SetForce require the body {\"val\": x}; without it the response is HTTP 400. " +
        "The other commands ignore the body.",
        "x: " + range,
        "A value out of range or not numeric is ignored and the previous forced value is kept; the response is still success.",
        "SetActivateForce with an ignored value still activates the force, with the previous forced value.",
        "Disable mode (function configuration): 0 = disable freezes the input, 1 = disable blocks the calendar, 2 = both.",
        $"PUT {{{{base_url}}}}/Action with body {{\"val\": N}} runs command N (column {{\"val\"}}), but cannot carry x.");

    /// <summary>
    /// Places example between "e.g. " and a closing ".". Passes disabled and restore unchanged as
    /// the third and fourth rows. For example, AnalogOutputCalendar's example gives a row ending
    /// "e.g. {"val":1,"arg":7.5} or {"val":4}.". The text of the second row points to column
    /// {"val"} of the function's action note, so that note must list N values for every command a
    /// calendar event may carry.
    /// </summary>
    private static ApiNote OutputsCalendarNote(string example, string disabled, string restore) => new(
        "Local calendar (RtcLocal)",
        "The body must contain s and r; every event needs a (or l), i, e, de, t, d, m, w, " +
        "otherwise the response is HTTP 400.",
        "The event action a is the command in controller format: {\"val\": N} or {\"val\": N, \"arg\": x} (N from column {\"val\"} of the action note), " +
        "e.g. " + example + ".",
        disabled,
        restore);

    #endregion

    #region Alarm

    /// <summary>
    /// Two plain rows with no Columns, so no row here uses the '|' form.
    /// </summary>
    public static readonly ApiNote AlarmLiveTimers = new("Live timers",
        "TimerResetLive / TimerSirenLive: remaining time of the reset / siren timer, in seconds, rounded up.",
        "0 when the timer is not running.");

    /// <summary>
    /// The first row, "UTC epoch seconds.", has no '|' and applies to every timestamp below it. The
    /// other three rows each split into the two Columns cells.
    /// </summary>
    public static readonly ApiNote AlarmTimestamps = new("Timestamps",
        "UTC epoch seconds.",
        "UtcAlarmOn|Last alarm opening",
        "UtcAlarmOff|Last return of the input to rest",
        "UtcAlarmAck|Last acknowledgement")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// The first two rows follow the Name|Meaning form. The last two rows have no '|' and apply to
    /// both timers.
    /// </summary>
    public static readonly ApiNote AlarmTimers = new("Timer parameters",
        "TimerReset|How long ResetOnTimeout holds the reset. With 0 the reset is held with no timeout.",
        "TimerSiren|How long the siren stays ON.",
        "Integer seconds, no range check.",
        "Writing a new value while that timer is running restarts it with the new value.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// The third row has no '|' and covers both AutoReset and AutoSiren, because both take the same
    /// boolean body.
    /// </summary>
    public static readonly ApiNote AlarmAutoOptions = new("AutoReset / AutoSiren",
        "AutoReset|true: an acknowledged alarm is cleared automatically when the input returns to rest.",
        "AutoSiren|true: changes how the siren behaves on acknowledgement and on return to rest.",
        "Body {\"val\": true} or {\"val\": false}. An integer is also accepted: 0 = false, any other value = true.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// The third row is the shared ClocksActionPutRow const, so the PUT alternative reads the same
    /// here as in the other clock-style Commands notes.
    /// </summary>
    public static readonly ApiNote AlarmCommands = new("Commands",
        "The POST body is ignored.",
        "If the test forcings ON and OFF are both active, the forced OFF wins.",
        ClocksActionPutRow);

    /// <summary>
    /// The four names form one argument string, so the generated first row lists them in this
    /// order, separated by commas.
    /// </summary>
    public static readonly ApiNote AlarmGenericRoutes =
        ClocksGenericRoutesNote("TimerReset, TimerSiren, AutoReset, AutoSiren");

    /// <summary>
    /// No extra rows are passed, so the calendar note keeps only the three fixed rows. The
    /// Acknowledgement example refers to N = 1 in the action note.
    /// </summary>
    public static readonly ApiNote AlarmCalendar = ClocksCalendarNote(
        "{\"val\": N}, N from column {\"val\"} of the action note (e.g. {\"val\":1} = Acknowledgement).");

    #endregion

    #region Astronomical clock

    /// <summary>
    /// A single row; this note adds only the relation between flag bits 0 and 1.
    /// </summary>
    public static readonly ApiNote AstronomicalClockFlags = new("Flags",
        "Bit 0 is also set on a calculation error (bit 1); in that case the output is OFF.");

    /// <summary>
    /// Rows two and three put two names, joined by " / ", in one Name cell. The first and last rows
    /// have no '|'. The offset note below allows -120..120 minutes, so the "x 60" in the third row
    /// shifts the sun time by at most 7200 s either way.
    /// </summary>
    public static readonly ApiNote AstronomicalClockTimes = new("Sun times",
        "Seconds from local midnight.",
        "SunriseTime / SunsetTime|Computed sunrise / sunset time.",
        "SunriseEvent / SunsetEvent|Switching time: sun time + offset x 60, limited to 0..86399.",
        "If the sunrise event is not earlier than the sunset event, the error flag is set and the output stays OFF.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// ClocksOutOfRangeRow is the third row. No Columns is set, because none of the four rows use
    /// '|'.
    /// </summary>
    public static readonly ApiNote AstronomicalClockOffsets = new("Sunrise / sunset offsets",
        "Integer minutes, range -120..120. A decimal value is truncated.",
        "Each PUT changes only its own offset.",
        ClocksOutOfRangeRow,
        "The written value is kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Its second row has the same wording as ClocksOutOfRangeRow except that it also names 0, so
    /// it is written inline rather than using the const.
    /// </summary>
    public static readonly ApiNote AstronomicalClockAngles = new("Sunrise / sunset angles",
        "Degrees of the sun below the horizon, range 0.833..30, 3 decimals.",
        "Out-of-range values, including 0, are ignored and the previous value is kept, but the response is still success.",
        "The written value is kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Two caller rows plus the two rows appended by ClocksTimerNote give four rows. This text
    /// names DisableOnOffToggleTimeout, where CalendarTimers and SmartCalendarTimers name
    /// DisableToggleTimeout.
    /// </summary>
    public static readonly ApiNote AstronomicalClockTimers = ClocksTimerNote(
        "TimerDisable|Duration of DisableOnTimeout and DisableOnOffToggleTimeout.",
        "TimerDisableLive|Current value of the running disable timer.");

    /// <summary>
    /// Five rows; only the last, ClocksActionPutRow, is shared with the other clock-style Commands
    /// notes.
    /// </summary>
    public static readonly ApiNote AstronomicalClockCommands = new("Commands",
        "The POST body is ignored.",
        "Forced day wins over forced night.",
        "While the function is disabled the output flag is not recalculated.",
        "Latitude and longitude come from the controller settings and cannot be written through this function.",
        ClocksActionPutRow);

    /// <summary>
    /// Only TimerDisable is listed, so the generic-route note covers a single parameter.
    /// </summary>
    public static readonly ApiNote AstronomicalClockGenericRoutes =
        ClocksGenericRoutesNote("TimerDisable");

    #endregion

    #region Car heating

    /// <summary>
    /// Each row is split into the Name|Meaning cells. The first row's text is built from two
    /// literals joined with +, so it is still one row.
    /// </summary>
    public static readonly ApiNote CarHeatingValues = new("Values",
        "Temperature|Linked temperature input, in the unit of the linked temperature signal (normally °C), 1 decimal. " +
        "When the input is invalid the response is {\"val\":\"null\"} and the function uses TemperatureFailState in its place.",
        "NextReadyTime|Next event of the local calendar (RtcLocal), i.e. the next ready time, in epoch seconds.",
        "AdvanceTime|Seconds between the computed switch-on time and the ready time (0 or more).")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Four plain rows with no Columns. The priority row ranks five sources from highest to lowest.
    /// </summary>
    public static readonly ApiNote CarHeatingLogic = new("Output logic",
        "Priority: forced OFF > forced ON > manual > comparator > algorithm.",
        "Manual and comparator switch the output ON only inside the algorithm window.",
        "Comparator: ON at temperature <= Temperature2, OFF at temperature >= Temperature2 + 2.",
        "Disable blocks only the algorithm part.");

    /// <summary>
    /// The first two rows use the Name|Meaning form. The interpolation row and the shared
    /// ClocksOutOfRangeRow have no '|'.
    /// </summary>
    public static readonly ApiNote CarHeatingParameters = new("Algorithm parameters",
        "Temperature1, Temperature2, TemperatureFailState|Unit of the linked temperature signal (normally °C), range -40..40, 1 decimal.",
        "AdvanceTime1, AdvanceTime2|Integer seconds, no range check.",
        "The switch-on advance is interpolated between AdvanceTime1 and AdvanceTime2 according to the temperature between Temperature1 and Temperature2.",
        ClocksOutOfRangeRow)
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Four caller rows and two shared rows make six rows in total. The fourth row lists three live
    /// timers, separated by commas, in one Name cell.
    /// </summary>
    public static readonly ApiNote CarHeatingTimers = ClocksTimerNote(
        "TimerComparator|Duration of ComparatorOnTimeout and ComparatorToggleTimeout.",
        "TimerManual|Duration of ManualOnTimeout and ManualToggleTimeout.",
        "TimerDisable|Duration of DisableOnTimeout and DisableToggleTimeout.",
        "TimerComparatorLive, TimerManualLive, TimerDisableLive|Current value of the corresponding running timer.");

    public static readonly ApiNote CarHeatingCommands = new("Commands",
        "The POST body is ignored.",
        "DisableToggleTimeout toggles the disable state and starts TimerDisable: while it runs flag bit 11 is set, " +
        "and when it expires the function is enabled again.",
        ClocksActionPutRow);

    /// <summary>
    /// The names are joined from two literals; the first ends in ", ", so the list reads on without
    /// a break: "..., AdvanceTime2, TimerComparator, ...".
    /// </summary>
    public static readonly ApiNote CarHeatingGenericRoutes = ClocksGenericRoutesNote(
        "Temperature1, Temperature2, TemperatureFailState, AdvanceTime1, AdvanceTime2, " +
        "TimerComparator, TimerManual, TimerDisable");

    /// <summary>
    /// One extra row after the fixed three gives four rows. The action text records that N = 0 does
    /// nothing.
    /// </summary>
    public static readonly ApiNote CarHeatingCalendar = ClocksCalendarNote(
        "{\"val\": N}, N from column {\"val\"} of the action note; {\"val\":0} does nothing.",
        "The event times define the ready times (NextReadyTime).");

    #endregion

    #region Counter

    /// <summary>
    /// Five plain rows. The relation TotalValue = InputValue + AdjustableValue is stated before the
    /// limit rows that constrain both terms.
    /// </summary>
    public static readonly ApiNote CounterValues = new("Values",
        "Unit and decimals of the function configuration.",
        "TotalValue = InputValue + AdjustableValue.",
        "AdjustableValue is limited to LimitMin..LimitMax.",
        "Without rollover TotalValue is limited to LimitMin..LimitMax; with rollover it wraps around.",
        "TotalValue and InputValue are returned as {\"val\":\"null\"} when the input is invalid.");

    /// <summary>
    /// Two rows, each split into the two Columns cells.
    /// </summary>
    public static readonly ApiNote CounterRollover = new("Rollover",
        "AdjustableRollover|Number of wraps of the total value.",
        "RollOver|true: the total value wraps around instead of stopping at the limits.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// The first row, with no '|', gives the unit shared by both timestamp rows.
    /// </summary>
    public static readonly ApiNote CounterTimestamps = new("Timestamps",
        "UTC epoch seconds.",
        "UnfreezeTime|Last unfreeze",
        "FreezeTime|Last freeze; 0 while counting")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Three commands need a body and the rest ignore it. The last row is an interpolated string
    /// whose quadrupled braces reduce to "{{base_url}}", the same text other notes write directly.
    /// </summary>
    public static readonly ApiNote CounterCommands = new("Command argument",
        "Increase, Decrease and SetValue require the body {\"val\": x}; without it the response is HTTP 400. " +
        "The other commands ignore the body.",
        "Increase / Decrease: x from one resolution step up to LimitMax - LimitMin. SetValue: x in LimitMin..LimitMax. " +
        "No check when both limits are 0.",
        "Current controller behaviour: an out-of-range x is not rejected, the command runs with the previous accepted argument and the response is still success.",
        "While the counter is frozen, Increase, Decrease, SetValue and ResetValue are ignored.",
        $"PUT {{{{base_url}}}}/Action with body {{\"val\": N}} runs command N (column {{\"val\"}}), but cannot carry x.");

    /// <summary>
    /// RollOver is the only Counter parameter passed, so it is the only one named as reachable just
    /// through the generic route.
    /// </summary>
    public static readonly ApiNote CounterGenericRoutes = ClocksGenericRoutesNote("RollOver");

    /// <summary>
    /// The action text shows both calendar forms, with and without "arg". No extra rows are passed,
    /// so the note has three rows.
    /// </summary>
    public static readonly ApiNote CounterCalendar = ClocksCalendarNote(
        "{\"val\": N, \"arg\": x} or {\"val\": N}, N from column {\"val\"} of the action note (e.g. {\"val\":1,\"arg\":5} or {\"val\":4}).");

    #endregion

    #region Counter alarm

    /// <summary>
    /// Two rows, the first naming two values, separated by " / ", in one cell.
    /// </summary>
    public static readonly ApiNote CounterAlarmValues = new("Values",
        "CounterValue / CounterDelta|Count unit of the function configuration.",
        "TimeDelta|Time unit of the function configuration (TimeUnit), rounded to the configured time resolution.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// A single row that lists five timestamp names with one shared unit.
    /// </summary>
    public static readonly ApiNote CounterAlarmTimestamps = new("Timestamps",
        "StartTime, StopTime, AlarmOnTime, AlarmAckTime, AlarmOffTime: UTC epoch seconds.");

    /// <summary>
    /// Rows one to three use the Name|Meaning form. The fourth row is ClocksOutOfRangeRow. The last
    /// two rows are plain text that applies to every threshold.
    /// </summary>
    public static readonly ApiNote CounterAlarmThresholds = new("Thresholds",
        "CountWarning, CountAlarm|Count unit, range CountMin..CountMax.",
        "TimeWarning, TimeAlarm|TimeUnit, range TimeMin..TimeMax. 0 disables the threshold.",
        "InactivityThres|InactivityUnit (0 minutes, 1 hours, 2 days), range TimeMin..TimeMax. 0 disables the threshold.",
        ClocksOutOfRangeRow,
        "Writing a count threshold also resets the timed warning / alarm.",
        "The written value is kept after a controller restart, except after a download from the IDE.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Two boolean options, each in Name|Meaning form.
    /// </summary>
    public static readonly ApiNote CounterAlarmStopStart = new("StopWhenAlarm / StartWhenAck",
        "StopWhenAlarm|true: counting stops when an alarm opens.",
        "StartWhenAck|true: counting restarts on acknowledgement.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// A single row describing a parameter that is read-only, even though PUT on it still answers
    /// with success.
    /// </summary>
    public static readonly ApiNote CounterAlarmControlMode = new("ControlMode",
        "Read only (function configuration): PUT {{base_url}}/ControlMode is ignored, but the response is still success.");

    /// <summary>
    /// Columns are Command and "JSON to the controller". The act values 1, 2, 4 … 2048 are single
    /// bits 0 to 11, and each Set/Add pair takes adjacent bits: for example, SetCountAlarmThreshold
    /// is 64 (bit 6) and AddCountAlarmThreshold is 128 (bit 7). The first row and the last five
    /// rows have no '|'. The final row is interpolated without placeholders, so its quadrupled
    /// braces still become "{{base_url}}".
    /// </summary>
    public static readonly ApiNote CounterAlarmCommands = new("Commands",
        "The controller receives the command as an \"act\" bit mask, not as {\"val\": N}:",
        "Start|{\"act\":1}. In Rearm and Batch modes the deltas are reset.",
        "Stop|{\"act\":2}",
        "Toggle|{\"act\":4}",
        "Acknowledge|{\"act\":8}",
        "SetCountWarningThreshold / AddCountWarningThreshold|{\"act\":16,\"cw\":x} / {\"act\":32,\"cw\":x}",
        "SetCountAlarmThreshold / AddCountAlarmThreshold|{\"act\":64,\"ca\":x} / {\"act\":128,\"ca\":x}",
        "SetTimeWarningThreshold / AddTimeWarningThreshold|{\"act\":256,\"tw\":x} / {\"act\":512,\"tw\":x}",
        "SetTimeAlarmThreshold / AddTimeAlarmThreshold|{\"act\":1024,\"ta\":x} / {\"act\":2048,\"ta\":x}",
        "Set... and Add... require the body {\"val\": x}; without it the response is HTTP 400. " +
        "Start, Stop, Toggle and Acknowledge ignore the body.",
        "Set: x in Min..Max of that threshold. Add: x in 1..(Max - Min). The limits are converted to integers.",
        "Current controller behaviour: an out-of-range x is not stored, but the command still runs with " +
        "the previous accepted value and the response is still success. The result of Add is not limited to the maximum.",
        "A threshold changed by a command is kept like a value written with PUT.",
        $"PUT {{{{base_url}}}}/Action does not work for this function: the value is ignored, but the response is still success.")
    { Columns = new[] { "Command", "JSON to the controller" } };

    /// <summary>
    /// Seven names in one argument, including the two boolean options from CounterAlarmStopStart.
    /// </summary>
    public static readonly ApiNote CounterAlarmGenericRoutes =
        ClocksGenericRoutesNote("CountWarning, CountAlarm, TimeWarning, TimeAlarm, InactivityThres, StopWhenAlarm, StartWhenAck");

    /// <summary>
    /// The action text describes the act/cw/ca/tw/ta form of CounterAlarmCommands rather than
    /// {"val": N}. It is the only calendar here whose action has no {"val": N} form.
    /// </summary>
    public static readonly ApiNote CounterAlarmCalendar = ClocksCalendarNote(
        "{\"act\": <bits>, \"cw\": x, \"ca\": x, \"tw\": x, \"ta\": x}, " +
        "with the act bits of the command note; the threshold tags not needed by the bits may be omitted.");

    #endregion

    #region Hours counter

    /// <summary>
    /// Three rows; the third has no '|' and covers both Time and TimeSec.
    /// </summary>
    public static readonly ApiNote HourCounterTime = new("Counted time",
        "Time|Counted time in the configured TimeUnit, rounded down to the configured resolution.",
        "TimeSec|Same value in whole seconds.",
        "Counting stops at LimitMax, or wraps around when RollOver is configured.")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// ClocksOutOfRangeRow is the middle of three plain rows. The first row notes that no range
    /// check is made when LimitMax is 0.
    /// </summary>
    public static readonly ApiNote HourCounterLimits = new("Warning / alarm limits",
        "Unit TimeUnit, range 0..LimitMax (no check when LimitMax is 0). 0 disables the limit.",
        ClocksOutOfRangeRow,
        "The written value is kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Only SetTime needs a body. The last row is an interpolated string, again reduced to
    /// "{{base_url}}".
    /// </summary>
    public static readonly ApiNote HourCounterCommands = new("Command argument",
        "SetTime requires the body {\"val\": x}, x in TimeUnit, range 0..LimitMax; without it the response is " +
        "HTTP 400. The other commands ignore the body.",
        "Current controller behaviour: an out-of-range x is not rejected, SetTime runs with the previous accepted argument and the response is still success.",
        "Current controller behaviour: Enable, Disable and Toggle are ignored when the input mode is \"Always\"; the response is still success.",
        "Acknowledge works only while the alarm is ON.",
        $"PUT {{{{base_url}}}}/Action with body {{\"val\": N}} runs command N (column {{\"val\"}}), but cannot carry x.");

    /// <summary>
    /// Two names, so WarningLimit and AlarmLimit share the one generic-route note.
    /// </summary>
    public static readonly ApiNote HourCounterGenericRoutes =
        ClocksGenericRoutesNote("WarningLimit, AlarmLimit");

    #endregion

    #region Calendar

    /// <summary>
    /// A separate instance from SmartCalendarNextEvent, built by the same helper with identical
    /// rows.
    /// </summary>
    public static readonly ApiNote CalendarNextEvent = ClocksNextEventNote();

    /// <summary>
    /// The two caller rows match SmartCalendarTimers word for word. Each field still gets its own
    /// array and note, so editing one call does not change the other.
    /// </summary>
    public static readonly ApiNote CalendarTimers = ClocksTimerNote(
        "TimerDisable|Duration of DisableOnTimeout and DisableToggleTimeout.",
        "TimerDisableLive|Current value of the running disable timer.");

    /// <summary>
    /// Three rows. The priority row lists forced OFF, forced ON and the calendar, from highest to
    /// lowest.
    /// </summary>
    public static readonly ApiNote CalendarCommands = new("Commands",
        "The POST body is ignored.",
        "Priority: forced OFF > forced ON > calendar.",
        ClocksActionPutRow);

    public static readonly ApiNote CalendarGenericRoutes = ClocksGenericRoutesNote("TimerDisable");

    /// <summary>
    /// Two extra rows after the fixed three give five rows. The first extra row says the action "a"
    /// is optional, while the fixed second row still lists "a (or l)" among the required event
    /// keys.
    /// </summary>
    public static readonly ApiNote CalendarCalendar = ClocksCalendarNote(
        "optional {\"val\": N}, N from column {\"val\"} of the action note: runs a Calendar command.",
        "Every event carries the calendar level \"l\": 0 (OFF) or 1 (ON); the action \"a\" is optional.",
        "At start-up the last past event is applied, whatever the value of s.");

    #endregion

    #region Smart calendar

    /// <summary>
    /// Built by the same helper as CalendarNextEvent, but as a separate instance.
    /// </summary>
    public static readonly ApiNote SmartCalendarNextEvent = ClocksNextEventNote();

    /// <summary>
    /// Same rows as CalendarTimers; see there.
    /// </summary>
    public static readonly ApiNote SmartCalendarTimers = ClocksTimerNote(
        "TimerDisable|Duration of DisableOnTimeout and DisableToggleTimeout.",
        "TimerDisableLive|Current value of the running disable timer.");

    /// <summary>
    /// The middle row concerns scheduled commands; the last row is the shared ClocksActionPutRow.
    /// </summary>
    public static readonly ApiNote SmartCalendarCommands = new("Commands",
        "The POST body is ignored.",
        "While the function is disabled the scheduled commands are not sent.",
        ClocksActionPutRow);

    public static readonly ApiNote SmartCalendarGenericRoutes = ClocksGenericRoutesNote("TimerDisable");

    /// <summary>
    /// Built directly rather than through ClocksCalendarNote. Its first row spells out the nested
    /// RtcSmart JSON shape, with a list "c" of fid/a pairs per event, across two joined literals.
    /// The fourth row links each "a" to the calendar-action format of the target function's own
    /// note.
    /// </summary>
    public static readonly ApiNote SmartCalendarRtcSmart = new("Smart calendar (RtcSmart)",
        "Format: {\"s\": <true or false>, \"r\": [{\"i\", \"e\", \"de\", \"t\", \"d\", \"m\", \"w\", " +
        "\"c\": [{\"fid\": <function ID>, \"a\": {<command of that function>}}]}]}.",
        "Every event needs c, and every command needs fid and a; a repeated fid in the same event is rejected.",
        "Each command is sent to function fid as that function's own command, in the format of its local calendar action " +
        "(see the calendar note of that function).",
        "GET {{base_url}}/RtcSmart returns the stored calendar JSON as it is, not {\"val\": ...}.");

    #endregion


    #region Motor

    /// <summary>
    /// Columns are Case and Behaviour, and each of the nine rows holds exactly one '|'. The last
    /// row points readers to the dedicated routes, because the generic route cannot carry p, t, s
    /// or the disable fields.
    /// </summary>
    public static readonly ApiNote MotorCommandRules = new("Movement commands, execution rules",
        "Motor moving|Any command other than Stop is executed as Stop (e.g. MoveTo while moving stops the motor)",
        "Motor moving, follow analog input mode|The command is kept pending until the motor stops; Refresh is dropped",
        "Function forced|Only the force commands (ForceCurrent..., ForceOn, ForceOff, ForceToggle) are executed",
        "Follow analog input mode|Only the force commands, and Refresh when not forced, are executed",
        "Emergency active|Every command is dropped, including DigitalAutomation... and Disable...",
        "Reset0 / Reset100|Run to the end stop",
        "Refresh0 / Refresh100|Run to the end stop, then return to the saved position and tilt",
        "Response|success only means that the command was queued, not that it was executed",
        "Generic ExecuteAction route|Cannot send p, t, s or the disable and digital automation fields: use the routes of this table")
    { Columns = new[] { "Case", "Behaviour" } };

    /// <summary>
    /// Columns are Field and Meaning. The "Step (val)" row states four rules for the step value
    /// (truncation, clamping to 0-100, zero, and out-of-range) in one cell.
    /// </summary>
    public static readonly ApiNote MotorPositionTiltBody = new("Position, tilt and step in the command body",
        "p, t|Position and tilt, integer 0-100 % (decimals are truncated); send at least one of them",
        "Omitted p or t|The value of the previous command is used, not the current position or tilt: to keep the current tilt, send it explicitly",
        "p, t out of range|Ignored: the value of the previous command is used and the response is still success",
        "Step (val)|Integer % (decimals are truncated), added to or subtracted from the current position or tilt, clamped to 0-100; a step of 0 does nothing; a value outside 0-100 is ignored and the previous step is used")
    { Columns = new[] { "Field", "Meaning" } };

    /// <summary>
    /// One row built from two literals. It names nine commands that depend on a Motor Smart module.
    /// </summary>
    public static readonly ApiNote MotorSmartModule = new("Commands that need a Motor Smart module",
        "MovePositionStepTo0, MovePositionStepTo100, MoveTiltStepTo0, MoveTiltStepTo100, FreeTimeTo0, FreeTimeTo100, " +
        "FreeTimeToggle0100, Refresh0 and Refresh100 act only on a motor driven by a Motor Smart module. With the " +
        "two-digital-output configuration they do nothing and the response is still success.");

    /// <summary>
    /// Six force commands, each mapped in one Command|Effect row.
    /// </summary>
    public static readonly ApiNote MotorForce = new("Force commands",
        "ForceCurrentOn|Freeze in the current position (position and tilt are saved)",
        "ForceCurrentOff|Release, no movement",
        "ForceCurrentToggle|Toggle the forced state",
        "ForceOn|Save the position, go to p / t and set the forced state",
        "ForceOff|If forced: return to the saved position and tilt and release",
        "ForceToggle|If forced: return to the saved position and release; otherwise save the position and go to p / t")
    { Columns = new[] { "Command", "Effect" } };

    /// <summary>
    /// The "Disable mask (val)" row refers to the disable flags note for the bit values; this note
    /// does not list them.
    /// </summary>
    public static readonly ApiNote MotorDisable = new("Digital automation and disable commands",
        "DigitalAutomationOn / Off|Set / clear the digital automation (Flags bit 13), used as enabling condition by the local automations",
        "Disable mask (val)|Sum of the bit values of the automations to disable (disable flags note); bits of automations not configured are ignored; 0 does nothing",
        "DisableOnTimeout / DisableToggleTimeout|The automations are enabled again after TimerDisable seconds")
    { Columns = new[] { "Command", "Meaning" } };

    /// <summary>
    /// A single row giving the range 0-100 % shared by position and tilt.
    /// </summary>
    public static readonly ApiNote MotorPositionTilt = new("Position and tilt",
        "Current position and tilt, integer 0-100 %.");

    /// <summary>
    /// Two Name|Meaning rows; TimerDisable names the two commands whose timeout it sets.
    /// </summary>
    public static readonly ApiNote MotorTimerDisable = new("Disable timer",
        "TimerDisableLive|Remaining time of the disable with timeout, seconds",
        "TimerDisable|Duration of the disable with timeout (DisableOnTimeout, DisableToggleTimeout), seconds")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// The Name cells begin with "..." and stand for the Light, Wind, Temperature and Analog
    /// prefixes named in the title. The last row marks these values as absent, with a 404, when the
    /// automation is not configured.
    /// </summary>
    public static readonly ApiNote MotorAutomation = new("Light, wind, temperature and analog automation",
        "...Value|Current input value; {\"val\":\"null\"} when the input is invalid",
        "...Low|Lower bound of the current zone of the configured table; {\"val\":\"null\"} in the lowest zone",
        "...High|Upper bound of the current zone; {\"val\":\"null\"} in the highest zone",
        "...DelayLive|Remaining delay before the zone command runs, seconds",
        "Availability|Present only when the automation is configured, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Three Name|Meaning rows. The first states that RainValue is a JSON boolean rather than 0 /
    /// 1.
    /// </summary>
    public static readonly ApiNote MotorRain = new("Rain automation",
        "RainValue|Boolean true / false, not 0 / 1",
        "RainDelayOnLive / RainDelayOffLive|Remaining delay, seconds",
        "Availability|Present only when the rain automation is configured, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Six Name|Meaning rows. The "TiltingTime 0" row follows from the 0.1-5 range in the row above
    /// it, which excludes 0.
    /// </summary>
    public static readonly ApiNote MotorTimings = new("Motor timings",
        "Time0To100, Time100To0, FreeMovementTime|Seconds, 1-600",
        "ReverseDirectionTime, TiltingTime|Seconds, 0.1-5",
        "TiltingTime 0|Set only by the configuration when the tilt control is not enabled; it cannot be written through the Web API " +
        "(out of range), so a written value cannot be set back to 0",
        "Out of range|Ignored, the previous value stays and the response is still success",
        "After a write|The timings are also written to the Motor Smart module")
    { Columns = new[] { "Name", "Meaning" } };

    #endregion

    #region Smart light

    /// <summary>
    /// Columns are Item and Meaning. The permission row names parameter ActionSimple, not Action.
    /// </summary>
    public static readonly ApiNote SmartLightCommands = new("Commands",
        "Permission|All commands need the write permission on parameter ActionSimple, not Action",
        "Generic ExecuteAction route|Does not work for this function: nothing happens and the response is success",
        "Response|success only means that the command was queued, not that it was executed",
        "Forced|On, Off, Toggle, ChangeOutput, sequences and Refresh are ignored while the function is forced",
        "Disable mask (val)|Sum of the bit values of the automations to disable (disable flags note)",
        "DisableOnTimeout / DisableToggleTimeout|The automations are enabled again after TimerDisable seconds",
        "Sequence...|Do nothing if the sequence is not configured",
        "Refresh|No specific handling in the controller")
    { Columns = new[] { "Item", "Meaning" } };

    /// <summary>
    /// Four Field|Meaning rows. The last says that omitted fields reuse the previous On / Toggle
    /// values.
    /// </summary>
    public static readonly ApiNote SmartLightOnToggle = new("On / Toggle body",
        "s = 2, 3, 4, 5|Load level, lux target and colour temperature of scene S2-S5, then switch on",
        "s = other value or absent|Switch on at the manual level (S1)",
        "e = true|Restart the energy-save timer when the light is on",
        "Omitted s or e|The value of the previous On / Toggle is used")
    { Columns = new[] { "Field", "Meaning" } };

    /// <summary>
    /// The "Mode" row is one row built from two joined literals. In the first row, a manual level
    /// of 60 and le = 50 give 110, clamped to 100; le = -70 gives -10, clamped to 0, which switches
    /// the light off.
    /// </summary>
    public static readonly ApiNote SmartLightChangeOutput = new("ChangeOutput body",
        "le|Level delta: new level = manual level + le, clamped 0-100 (0 switches off); with the light off the manual level is set to le itself",
        "lu|Lux target delta (minimum 0), constant-light mode only",
        "tc|Colour temperature delta, clamped 0-100, colour-temperature mode only",
        "Mode|le applies in dimmer mode, or in constant-light mode when the constant control is off; " +
        "a delta for a mode that is not active is ignored and the response is still success",
        "Omitted tag|The delta of the previous ChangeOutput is applied again")
    { Columns = new[] { "Field", "Meaning" } };

    /// <summary>
    /// Four rows. The last, "Release", applies to the release of every force above it.
    /// </summary>
    public static readonly ApiNote SmartLightForce = new("Force commands",
        "ForceOnOn / ForceOnOff / ForceOnToggle|Activate / release / toggle the force ON: output on at level 100 %",
        "ForceOffOn / ForceOffOff / ForceOffToggle|Activate / release / toggle the force OFF: output off",
        "ForceValOn / ForceValOff / ForceValToggle|Activate / release / toggle the force at a value",
        "Release|The level before the force (LevelBeforeForce) is restored; the constant-light control is suspended while forced")
    { Columns = new[] { "Command", "Effect" } };

    /// <summary>
    /// Twelve Command|Effect rows. The "Naming" row states that ...DisableOn turns the control off
    /// and ...DisableOff turns it on.
    /// </summary>
    public static readonly ApiNote SmartLightModes = new("Constant-light and colour-temperature mode commands",
        "ConstantModeDisableOn|Constant-light control off (manual dimming)",
        "ConstantModeDisableTimeout|Constant-light control off, back on after ConstantLightTimerManual",
        "ConstantModeDisableOff|Constant-light control on",
        "ConstantModeDisableToggle|Toggle",
        "ConstantModeDisableTimeoutToggle|Toggle with timeout",
        "TcModeDisableOn|Automatic colour temperature off",
        "TcModeDisableTimeout|Automatic colour temperature off, back on after TcTimerDisable",
        "TcModeDisableOff|Automatic colour temperature on",
        "TcModeDisableToggle|Toggle",
        "TcModeDisableTimeoutToggle|Toggle with timeout",
        "Naming|...DisableOn switches the control OFF, ...DisableOff switches it ON",
        "Ignored|ConstantMode...: while forced or without constant light; TcMode...: in manual colour-temperature mode or without colour temperature")
    { Columns = new[] { "Command", "Effect" } };

    /// <summary>
    /// The "POST SetS&lt;n&gt;…" row is one row built from two literals. It contrasts with the next
    /// row, where PUT on S&lt;n&gt; updates the stored scene.
    /// </summary>
    public static readonly ApiNote SmartLightScenes = new("Scenes",
        "S1|Manual level, lux and colour temperature (LevelManual, ConstantLightLuxSet, TcManual): only the SetS1... commands",
        "POST SetS<n>Level / Lux / Tc|Applied only in the matching mode (Level: dimmer, Lux: constant light, Tc: colour temperature), " +
        "otherwise ignored with success; changes only the value in use: not sent to the dimmer module and the published value is not updated",
        "PUT S<n>Level / Lux / Tc|Updates the stored scene (the level is also sent to the dimmer module); permission on parameter S<n>",
        "Values|Integers (decimals truncated), no range check: level %, lux, colour temperature 0-100",
        "Invalid val in SetS...|Ignored: the previous value is used",
        "Availability|Scenes exist only when the function is not On/Off")
    { Columns = new[] { "Item", "Meaning" } };

    /// <summary>
    /// Seven Name|Meaning rows. The LevelBeforeForce row gives 100 or 0 for the On/Off mode.
    /// </summary>
    public static readonly ApiNote SmartLightLevelsTimers = new("Levels and timers",
        "Level|Real output level 0-100 %",
        "LevelOn|Last ON level 1-100 %",
        "LevelManual|Manual (S1) level 1-100 %",
        "LevelBeforeForce|Level restored after a force (On/Off mode: 100 or 0)",
        "TimerDisableLive / TimerRefreshLive|Remaining time, seconds",
        "TimerDisable|Duration of the disable with timeout (DisableOnTimeout, DisableToggleTimeout), seconds",
        "TimerRefresh|Seconds; present only when the function is not On/Off; not restored after a controller restart")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Three rows; the last marks the energy-save values as absent, with a 404, when not
    /// configured.
    /// </summary>
    public static readonly ApiNote SmartLightEnergySave = new("Energy save",
        "EnergySaveTimerLive|Remaining time, seconds",
        "EnergySaveTimer|Seconds, integer, no range check; 0 disables the energy save",
        "Availability|Present only when the energy save is configured, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Same three-row shape as SmartLightEnergySave, for the room occupancy values.
    /// </summary>
    public static readonly ApiNote SmartLightOccupancy = new("Room occupancy",
        "RoomOccupancyDelayOffLive|Remaining time, seconds",
        "RoomOccupancyDelayOff|Seconds, integer, no range check",
        "Availability|Present only when the room occupancy is configured, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// A single plain row, so no Columns is set.
    /// </summary>
    public static readonly ApiNote SmartLightReloadEnergySave = new("Reload energy save",
        "Boolean true / false: reload the energy-save timer.");

    /// <summary>
    /// Eight Name|Meaning rows. The threshold rows give switching with a band: on at or above the
    /// high threshold, off at or below the low one, and unchanged in between.
    /// </summary>
    public static readonly ApiNote SmartLightComparators = new("Room light and outdoor light",
        "...Lux|Measured lux; {\"val\":\"null\"} when the sensor is invalid",
        "...State|With an invalid lux sensor the state keeps the last computed value and ...DelayOnLive / ...DelayOffLive are frozen: " +
        "the invalid sensor shows only in ...Lux ({\"val\":\"null\"})",
        "...DelayOnLive / ...DelayOffLive|Remaining time, seconds",
        "HighThreshold / DayOnThreshold|On when lux >= threshold",
        "LowThreshold / DayOffThreshold|Off when lux <= threshold; unchanged in between",
        "Thresholds and delays|Integers (lux, seconds), no range check; nothing prevents the high threshold " +
        "from being lower than the low one",
        "Availability|Present only when the automation is configured, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Columns are Value and Meaning. The first cells are the state numbers 1 to 5, one row each.
    /// </summary>
    public static readonly ApiNote SmartLightConstantLightState = new("Constant light state values",
        "1|Init",
        "2|Controlling",
        "3|Fail",
        "4|Disabled",
        "5|Disabled with timeout")
    { Columns = new[] { "Value", "Meaning" } };

    /// <summary>
    /// Six Name|Meaning rows; the last marks these values as present only in constant-light mode.
    /// </summary>
    public static readonly ApiNote SmartLightConstantLightStatus = new("Constant light status",
        "ConstantLightLuxSet|Target lux",
        "ConstantLightLuxEstimated|Estimated lux",
        "ConstantLightLevel|Master output level %",
        "ConstantLightLevel1 / Level2|Output levels 1 / 2 %",
        "ConstantLightTimerManualLive|Remaining time of the manual period, seconds",
        "Availability|Present only in constant-light mode, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Eight rows of ranges, then the shared out-of-range rule and the availability rule as their
    /// own rows.
    /// </summary>
    public static readonly ApiNote SmartLightConstantLightSettings = new("Constant light settings",
        "...HighThreshold, ...MasterLowThreshold, ...Slave1LowThreshold, ...Slave2LowThreshold|1-100 %",
        "ConstantLightDayLightInfluence|0.1-1, two decimals",
        "ConstantLightFailLevel|0-100 %",
        "ConstantLightTimerManual|0-86399 seconds",
        "ConstantLightDisableDimmingWhenLightOff|Boolean true / false",
        "Out of range|Ignored, the previous value stays and the response is still success",
        "Availability|Present only in constant-light mode, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// Value|Meaning rows for the colour temperature states 1 to 3.
    /// </summary>
    public static readonly ApiNote SmartLightTcState = new("Colour temperature state values",
        "1|Automatic on",
        "2|Automatic off",
        "3|Automatic off with timeout")
    { Columns = new[] { "Value", "Meaning" } };

    /// <summary>
    /// Four rows; the first covers three values, separated by commas, in one Name cell.
    /// </summary>
    public static readonly ApiNote SmartLightTc = new("Colour temperature",
        "TcCurrent, TcAuto, TcManual|Colour temperature 0-100",
        "TcTimerDisableLive|Remaining time, seconds",
        "TcTimerDisable|Seconds, integer, no range check",
        "Availability|Present only in colour-temperature mode, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };

    /// <summary>
    /// The "..." prefix in the Name cells stands for each configured sequence. The last row marks
    /// them as absent, with a 404, when not configured.
    /// </summary>
    public static readonly ApiNote SmartLightSequence = new("Sequences",
        "...Step|Current step",
        "...Steps|Number of steps",
        "...DelayLive|Remaining time of the step, seconds",
        "Availability|Present only when the sequence is configured, otherwise 404 (params not found)")
    { Columns = new[] { "Name", "Meaning" } };
    #endregion

    #region Intruder alarm

    /// <summary>
    /// Declared in the middle of the class, but as a const it can be used by fields above or below
    /// it. It ends the notes IntruderMainTimers, IntruderZoneTimers, IntruderZoneAutoReset,
    /// SequenceTimers, SequenceAutoRecycle, SirenTimers, SirenForceOff and SwitchTimers.
    /// </summary>
    private const string LogicWrittenValuesRow =
        "Values written via the Web API are kept after a controller restart, " +
        "but are replaced by a new configuration download from the IDE.";

    /// <summary>
    /// Four plain rows. The second states that a TimerReset of 0 holds the reset ON.
    /// </summary>
    public static readonly ApiNote IntruderMainTimers = new("Timers",
        "Values in seconds (integer).",
        "TimerReset: duration of the reset for ResetOnTimeout and ResetToggleTimeout. With 0, ResetOnTimeout keeps the reset ON.",
        "TimerResetLive: remaining time of the reset timer, rounded up to the second.",
        LogicWrittenValuesRow);

    /// <summary>
    /// Two rows; command values range over 1..16, the same as IntruderZoneCalendar and
    /// SwitchCalendar.
    /// </summary>
    public static readonly ApiNote IntruderMainCalendar = new("Calendar",
        "Event action \"a\" = {\"val\":N}, N = command value 1..16 (see the action values).",
        "Calendar actions are executed regardless of the state of the function.");

    /// <summary>
    /// Columns are Lamp and State. The first three rows have no '|' and introduce the two cases.
    /// The five table rows map lamp values 1-5 to state numbers, and together they cover states 1
    /// to 18.
    /// </summary>
    public static readonly ApiNote IntruderZoneLamp = new("Lamp value",
        "With a feedback link the value is the lamp mode configured in the IDE for the current state " +
        "on the first linked feedback signal, plus 1.",
        "Without a feedback link:",
        "1|States 1, 2, 10, 12, 18",
        "2|State 8 (armed)",
        "3|States 13-17 (disarming)",
        "4|States 9, 11 (alarm ON)",
        "5|States 3-7 (arming)")
    { Columns = new[] { "Lamp", "State" } };

    /// <summary>
    /// Four plain rows; the third lists four live timers that share one rounding rule.
    /// </summary>
    public static readonly ApiNote IntruderZoneTimers = new("Timers",
        "Values in seconds (integer).",
        "TimerReset: duration of the reset for ResetOnTimeout and ResetToggleTimeout.",
        "TimerArmingLive, TimerDisarmingLive, TimerSirenLive, TimerResetLive: remaining time, rounded up to the second.",
        LogicWrittenValuesRow);

    /// <summary>
    /// Three rows. The accepted body rule matches SirenForceOff, which also accepts a non-zero
    /// integer as true.
    /// </summary>
    public static readonly ApiNote IntruderZoneAutoReset = new("AutoReset",
        "Boolean: body {\"val\": true} or {\"val\": false}. An integer is also accepted (non-zero = true).",
        "The value is also reported in flag bit 15.",
        LogicWrittenValuesRow);

    /// <summary>
    /// A single row with the same 1..16 command range as IntruderMainCalendar.
    /// </summary>
    public static readonly ApiNote IntruderZoneCalendar = new("Calendar",
        "Event action \"a\" = {\"val\":N}, N = command value 1..16 (see the action values).");

    #endregion

    #region Math

    /// <summary>
    /// Three rows. The last states that an invalid value is the string "null", not a JSON null, as
    /// in other notes here.
    /// </summary>
    public static readonly ApiNote MathValues = new("Formula values",
        "Value1..Value4: result of formula 1..4, in the unit and resolution of the corresponding output signal.",
        "Force1..Force4: last value used to force formula 1..4, readable also when the formula is not forced.",
        "An invalid value is returned as the string {\"val\":\"null\"} (not a JSON null).");

    /// <summary>
    /// Seven plain rows. The "act" row gives Force1On as {"act":1,"v1":&lt;value&gt;}, which ties
    /// these values to the "a" field of SequenceSteps.
    /// </summary>
    public static readonly ApiNote MathForcing = new("Forcing commands",
        "Force<n>On, Force<n>Toggle: the body {\"val\": <value>} is mandatory; without \"val\" the response is HTTP 400 \"invalid data\".",
        "Force<n>Off: no body (ignored).",
        "<value> must be within the min/max of the output signal of the formula (no limit when both are 0). " +
        "Out-of-range values are not applied; the response is still success.",
        "A command on a formula that is not enabled is ignored but the response is still success.",
        "While forced, the formula output equals the forced value. Forcing and forced value are kept " +
        "after a controller restart.",
        "The numeric value of each command is the \"act\" bit mask sent to the controller (e.g. {\"act\":1,\"v1\":<value>} for Force1On), " +
        "not a {\"val\"} value: use it for the action \"a\" of a Sequence step.",
        "Current controller behaviour: PUT /Action reports success but does nothing.");

    /// <summary>
    /// One row built from two literals, showing the full act/v1..v4 shape returned by GET /Action.
    /// </summary>
    public static readonly ApiNote MathActionRead = new("Action read",
        "GET /Action returns the last command as " +
        "{\"act\":<n>,\"v1\":<value>,\"v2\":<value>,\"v3\":<value>,\"v4\":<value>}.");

    #endregion

    #region Multigate

    /// <summary>
    /// Two rows; forced FALSE outranks forced TRUE.
    /// </summary>
    public static readonly ApiNote MultigateCommands = new("Forcing commands",
        "A command on a gate that is not enabled is ignored but the response is still success.",
        "Forced FALSE has priority over forced TRUE. Forcing is kept after a controller restart.");

    /// <summary>
    /// A single row made of two joined literals about when gates 3 and 4 exist.
    /// </summary>
    public static readonly ApiNote MultigateGates34 = new("Gates 3 and 4",
        "Current controller behaviour: gates 3 and 4 are created only when gate 2 is enabled, " +
        "regardless of their own enable setting.");

    #endregion

    #region Sequence

    /// <summary>
    /// Two rows; CurrentStep is 0 when no step is current.
    /// </summary>
    public static readonly ApiNote SequenceStepCounters = new("Step counters",
        "CurrentStep: index (id) of the current step, 0 when none.",
        "TotalSteps: number of valid steps loaded.");

    /// <summary>
    /// Six rows ending with LogicWrittenValuesRow. The TimerRecycle row says a value of 0 restarts
    /// the sequence from step 1 at once.
    /// </summary>
    public static readonly ApiNote SequenceTimers = new("Timers",
        "Values in seconds (integer).",
        "TimerStepLive: remaining delay of the current step.",
        "TimerRecycle: pause before the sequence restarts when AutoRecycle is true. With 0 the sequence restarts from step 1 immediately.",
        "TimerDisable: duration of the disable for DisableOnTimeout and DisableOnOffToggleTimeout.",
        "TimerRecycleLive, TimerDisableLive: remaining time, rounded up to the second.",
        LogicWrittenValuesRow);

    /// <summary>
    /// A single row. Values 2 and 3 have their own meaning, and every other value, such as 0 or 7,
    /// behaves like 1.
    /// </summary>
    public static readonly ApiNote SequenceNewStartWorkMode = new("NewStartWorkMode",
        "Any value is accepted and stored, and the response is success: values other than 2 (restart sequence) and 3 (restart step) behave as 1 (do nothing).");

    /// <summary>
    /// Two rows: the body rule, then the shared LogicWrittenValuesRow.
    /// </summary>
    public static readonly ApiNote SequenceAutoRecycle = new("AutoRecycle",
        "Boolean: body {\"val\": true} or {\"val\": false}. When true the sequence restarts after TimerRecycle.",
        LogicWrittenValuesRow);

    /// <summary>
    /// Eight rows. The first shows a full step body. Both examples in the "a" row, {"val":1} and
    /// {"act":1,"v1":20}, match the formats of the Switch and Math notes.
    /// </summary>
    public static readonly ApiNote SequenceSteps = new("Steps",
        "Body: {\"sts\":[{\"id\":1,\"d\":5,\"fid\":<function ID>,\"a\":{\"val\":1}}, ...]}",
        "id: step index (integer, max 200). Number the steps 1, 2, 3, ... without gaps.",
        "d: delay (integer) before the action of the step.",
        "fid: ID of the target function (integer).",
        "a: command JSON of the target function, e.g. {\"val\":1} for Switch On, {\"act\":1,\"v1\":20} for Math Force1On.",
        "All fields are mandatory: if \"sts\" or any \"id\", \"d\", \"fid\", \"a\" is missing the response is HTTP 400 \"invalid data\".",
        "id, d and fid must be integers; a step with \"a\" not an object or with id greater than 200 is skipped.",
        "The list replaces the existing one and is kept after a controller restart.");

    /// <summary>
    /// Two rows; the range is 1..14, where the Intruder and Switch calendars use 1..16.
    /// </summary>
    public static readonly ApiNote SequenceCalendar = new("Calendar",
        "Event action \"a\" = {\"val\":N}, N = command value 1..14 (see the action values).",
        "Calendar actions are ignored while the sequence is disabled.");

    #endregion

    #region Sirens

    /// <summary>
    /// Five rows ending with LogicWrittenValuesRow. The TimerReset row gives 0 a pulse meaning,
    /// which differs from IntruderMainTimers, where 0 holds the reset ON.
    /// </summary>
    public static readonly ApiNote SirenTimers = new("Timers",
        "Values in seconds (integer).",
        "TimerSiren1..TimerSiren3: maximum ON time of siren group 1..3.",
        "TimerReset: duration of the reset for ResetOnTimeout and ResetToggleTimeout. With 0, ResetOnTimeout acts as a reset pulse.",
        "TimerSiren1Live..TimerSiren3Live, TimerResetLive: remaining time, rounded up to the second.",
        LogicWrittenValuesRow);

    /// <summary>
    /// Two rows with the same boolean body rule as IntruderZoneAutoReset.
    /// </summary>
    public static readonly ApiNote SirenForceOff = new("ForceOff",
        "Boolean: body {\"val\": true} or {\"val\": false}. An integer is also accepted (non-zero = true).",
        LogicWrittenValuesRow);

    #endregion

    #region Switch

    /// <summary>
    /// Five rows ending with LogicWrittenValuesRow. A TimerOff of 0 keeps the output ON.
    /// </summary>
    public static readonly ApiNote SwitchTimers = new("Timers",
        "Values in seconds (integer).",
        "TimerOff: ON duration for OnTimeout and OnOffToggleTimeout. With 0 the output stays ON.",
        "TimerDisable: duration of the disable for DisableOnTimeout and DisableOnOffToggleTimeout.",
        "TimerOffLive, TimerDisableLive: remaining time, rounded up to the second.",
        LogicWrittenValuesRow);

    /// <summary>
    /// Two rows; the second says calendar actions are ignored while the switch is disabled.
    /// </summary>
    public static readonly ApiNote SwitchCalendar = new("Calendar",
        "Event action \"a\" = {\"val\":N}, N = command value 1..16 (see the action values).",
        "Calendar actions are ignored while the switch is disabled.");

    #endregion

    #region Timer

    /// <summary>
    /// Two rows; fractions of a second are truncated, while the Smart light and output live timers
    /// round up.
    /// </summary>
    public static readonly ApiNote TimerDelayLive = new("Live timers",
        "Remaining time of the running delay, in seconds (integer, fractions truncated).",
        "0 when the delay is not running.");

    /// <summary>
    /// Four rows. Start and Stop with a delay of 0 switch the output at once.
    /// </summary>
    public static readonly ApiNote TimerDelayValues = new("Delay values",
        "Unit: seconds, integer. No range check.",
        "0 = no delay: Start switches the output ON at once, Stop switches it OFF at once.",
        "Writing a new value while that delay is running restarts it with the new full duration.",
        "The written value is kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Passing true gives the two-row form, so this note, unlike the Interval and Recycle notes,
    /// also says what happens to N outside 1..8.
    /// </summary>
    public static readonly ApiNote TimerDelayActionPut = OutputsActionPutNote(8, otherValuesIgnored: true);

    /// <summary>
    /// Two rows, the same shape as TimerDelayLive, for the single interval timer.
    /// </summary>
    public static readonly ApiNote TimerIntervalLive = new("Live timer",
        "Remaining interval time, in seconds (integer).",
        "0 when the interval is not running.");

    /// <summary>
    /// Four rows; a value of 0 leaves the output OFF on Start.
    /// </summary>
    public static readonly ApiNote TimerIntervalValue = new("Interval value",
        "Unit: seconds, integer. No range check.",
        "With 0 the Start command leaves the output OFF.",
        "Writing a new value while the interval is running restarts it with the new full duration.",
        "The written value is kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Passing false gives the single-row form with the range 1..8 and no row about other N values.
    /// </summary>
    public static readonly ApiNote TimerIntervalActionPut = OutputsActionPutNote(8, otherValuesIgnored: false);

    /// <summary>
    /// Two rows covering both phase timers of the recycle function.
    /// </summary>
    public static readonly ApiNote TimerRecycleLive = new("Live timers",
        "Remaining time of the ON / OFF phase, in seconds (integer).",
        "0 when that phase is not running.");

    /// <summary>
    /// Four rows. A written value below 1, such as 0 or -5, is used as 1 s.
    /// </summary>
    public static readonly ApiNote TimerRecycleValues = new("Phase durations",
        "Unit: seconds, integer. Minimum 1: a value below 1 is used as 1 s.",
        "The ON and OFF phases alternate continuously: the end of one phase starts the other.",
        "Writing a new value while that phase is running restarts it with the new full duration.",
        "The written value is kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Columns are Value and Meaning. The third row has no '|' and adds the integer form of the
    /// boolean: 0 is false and 5 is true.
    /// </summary>
    public static readonly ApiNote TimerRecycleStartFromOff = new("StartFromOff",
        "true|The cycle starts with the OFF phase",
        "false|The cycle starts with the ON phase",
        "An integer is also accepted: 0 = false, any other value = true.")
    { Columns = new[] { "Value", "Meaning" } };

    /// <summary>
    /// Same call as TimerIntervalActionPut, so the two notes have equal text but are separate
    /// instances.
    /// </summary>
    public static readonly ApiNote TimerRecycleActionPut = OutputsActionPutNote(8, otherValuesIgnored: false);

    #endregion

    #region Analog output

    /// <summary>
    /// Five rows. The last is built from two literals and states that ForceValue returns to the
    /// configured default after every restart.
    /// </summary>
    public static readonly ApiNote AnalogOutputValues = new("Values",
        "Unit and resolution of the function configuration; the value has the configured number of decimals. Never null.",
        "InputValue: linked input, limited to the configured min/max (flags 6 and 7). With no linked input or an invalid input it is the configured default input, truncated to an integer.",
        "OutputValue: ForceValue when forced; OutputValueDisabled when disabled with a disable mode that includes the input; otherwise InputValue.",
        "OutputValueDisabled: value frozen when the function was disabled.",
        "ForceValue: set with POST {{base_url}}/SetForce or SetActivateForce. After every controller restart " +
        "it is reset to the configured default forced value.");

    /// <summary>
    /// Separate instance of the shared four-row Live note.
    /// </summary>
    public static readonly ApiNote AnalogOutputLive = OutputsLiveNote();

    /// <summary>
    /// The two restore texts are the same in all four OutputsTimersNote calls in the Analog and
    /// Modbus output regions.
    /// </summary>
    public static readonly ApiNote AnalogOutputTimers = OutputsTimersNote(
        "Kept after a controller restart.",
        "Kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// The range argument is joined from two literals and adds the rule for min greater than max,
    /// which ModbusOutputAnalogActions does not include.
    /// </summary>
    public static readonly ApiNote AnalogOutputActions = OutputsAnalogActionNote(
        "a number in the configured input min/max range (no check when min and max are both 0). If min is greater than max " +
        "every value is rejected.");

    /// <summary>
    /// The restore row reads "except after a download from the IDE". The three Modbus output
    /// calendars pass "including after a download from the IDE" instead.
    /// </summary>
    public static readonly ApiNote AnalogOutputCalendar = OutputsCalendarNote(
        "{\"val\":1,\"arg\":7.5} or {\"val\":4}",
        "Calendar events are ignored while the function is disabled with disable mode 1 or 2.",
        "Kept after a controller restart, except after a download from the IDE.");

    #endregion

    #region Modbus output analog

    /// <summary>
    /// Five rows, like AnalogOutputValues, except that values always have 3 decimals and the
    /// ForceValue row has no reset rule.
    /// </summary>
    public static readonly ApiNote ModbusOutputAnalogValues = new("Values",
        "Unit of the function configuration; the value is always returned with 3 decimals, whatever the configured resolution. Never null.",
        "InputValue: linked input, limited to the configured min/max (flags 6 and 7). With no linked input or " +
        "an invalid input it is the configured default input, truncated to an integer.",
        "OutputValue: ForceValue when forced; OutputValueDisabled when disabled with a disable mode that includes the input; otherwise InputValue.",
        "OutputValueDisabled: value frozen when the function was disabled.",
        "ForceValue: set with POST {{base_url}}/SetForce or SetActivateForce.");

    /// <summary>
    /// Separate instance of the shared Live note.
    /// </summary>
    public static readonly ApiNote ModbusOutputAnalogLive = OutputsLiveNote();

    /// <summary>
    /// Same restore texts as the other OutputsTimersNote calls.
    /// </summary>
    public static readonly ApiNote ModbusOutputAnalogTimers = OutputsTimersNote(
        "Kept after a controller restart.",
        "Kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// The shortest range argument, with no rule for min and max both 0 and none for min greater
    /// than max.
    /// </summary>
    public static readonly ApiNote ModbusOutputAnalogActions = OutputsAnalogActionNote(
        "a number in the configured input min/max range.");

    /// <summary>
    /// The restore row states that the calendar is kept even after a download from the IDE.
    /// </summary>
    public static readonly ApiNote ModbusOutputAnalogCalendar = OutputsCalendarNote(
        "{\"val\":1,\"arg\":7.5} or {\"val\":4}",
        "Calendar events are ignored while the function is disabled with disable mode 1 or 2.",
        "Kept after every controller restart, including after a download from the IDE.");

    #endregion

    #region Modbus output digital

    /// <summary>
    /// Five rows. The second, built from two literals, says a null input sets flag 6 while
    /// InputValue stays a boolean.
    /// </summary>
    public static readonly ApiNote ModbusOutputDigitalValues = new("Values",
        "Booleans: the response is {\"val\":true} or {\"val\":false}.",
        "InputValue: the linked inputs combined by the input mode (OR / AND); with no linked input, or when the output " +
        "is written by command only, it is the configured default input. A null input sets flag 6, but InputValue is still a boolean.",
        "OutputValue: ForceValue when forced; OutputValueDisabled when disabled with a disable mode that includes the input; otherwise InputValue.",
        "OutputValueDisabled: value frozen when the function was disabled.",
        "ForceValue: set with POST {{base_url}}/SetForce or SetActivateForce.");

    /// <summary>
    /// Separate instance of the shared Live note.
    /// </summary>
    public static readonly ApiNote ModbusOutputDigitalLive = OutputsLiveNote();

    /// <summary>
    /// Same restore texts as the other OutputsTimersNote calls.
    /// </summary>
    public static readonly ApiNote ModbusOutputDigitalTimers = OutputsTimersNote(
        "Kept after a controller restart.",
        "Kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Written inline rather than with OutputsAnalogActionNote. Its x row accepts only the integers
    /// 0 and 1, and a JSON true or false is ignored. The last row is interpolated and reduces to
    /// "{{base_url}}".
    /// </summary>
    public static readonly ApiNote ModbusOutputDigitalActions = new("Command argument",
        "SetActivateForce and SetForce require the body {\"val\": x}; without it the response is HTTP 400. " +
        "The other commands ignore the body.",
        "x: integer 0 (OFF) or 1 (ON). A JSON boolean (true/false) or any other value is ignored and the previous forced value is kept; the response is still success.",
        "SetActivateForce with an ignored value still activates the force, with the previous forced value.",
        "Disable mode (function configuration): 0 = disable freezes the input, 1 = disable blocks the calendar, 2 = both.",
        $"PUT {{{{base_url}}}}/Action with body {{\"val\": N}} runs command N (column {{\"val\"}}), but cannot carry x.");

    /// <summary>
    /// The example uses arg 1, the integer form of ON from ModbusOutputDigitalActions.
    /// </summary>
    public static readonly ApiNote ModbusOutputDigitalCalendar = OutputsCalendarNote(
        "{\"val\":1,\"arg\":1} or {\"val\":4}",
        "Calendar events are ignored while the function is disabled with disable mode 1 or 2.",
        "Kept after every controller restart, including after a download from the IDE.");

    #endregion

    #region Modbus output multistate

    /// <summary>
    /// Three rows; OutputValue changes only through forcing.
    /// </summary>
    public static readonly ApiNote ModbusOutputMultistateValues = new("Values",
        "Integers: state numbers of the configured state list.",
        "The function has no input: OutputValue changes only while forced, and keeps the last forced value after ForceOff.",
        "ForceValue: set with POST {{base_url}}/SetForce or SetActivateForce.");

    /// <summary>
    /// A single row stating that the read value is always 0.
    /// </summary>
    public static readonly ApiNote ModbusOutputMultistateDisabledValue = new("OutputValueDisabled",
        "Not used by this function: the response is always {\"val\":0}.");

    /// <summary>
    /// Separate instance of the shared Live note.
    /// </summary>
    public static readonly ApiNote ModbusOutputMultistateLive = OutputsLiveNote();

    /// <summary>
    /// Same restore texts as the other OutputsTimersNote calls.
    /// </summary>
    public static readonly ApiNote ModbusOutputMultistateTimers = OutputsTimersNote(
        "Kept after a controller restart.",
        "Kept after a controller restart, except after a download from the IDE.");

    /// <summary>
    /// Written inline. The x row needs a value in 0..100 that is also a configured state, so 3 is
    /// accepted only if state 3 exists. Instead of the disable-mode row of the other output notes,
    /// the fifth row says disable leaves the output value alone.
    /// </summary>
    public static readonly ApiNote ModbusOutputMultistateActions = new("Command argument",
        "SetActivateForce and SetForce require the body {\"val\": x}; without it the response is HTTP 400. " +
        "The other commands ignore the body.",
        "x: integer 0..100 that is one of the configured states. Any other value is ignored; the response is still success.",
        "SetActivateForce with a value outside 0..100 keeps the previous value: if that is a valid state, the force is activated with it.",
        "Disable has no effect on the output value, only on State, Flags and the calendar.",
        $"PUT {{{{base_url}}}}/Action with body {{\"val\": N}} runs command N (column {{\"val\"}}), but cannot carry x.");

    /// <summary>
    /// The disabled row ignores calendar events for every disable mode, unlike the other output
    /// calendars, which name modes 1 or 2.
    /// </summary>
    public static readonly ApiNote ModbusOutputMultistateCalendar = OutputsCalendarNote(
        "{\"val\":1,\"arg\":3} or {\"val\":4}",
        "Calendar events are ignored whenever the function is disabled.",
        "Kept after every controller restart, including after a download from the IDE.");

    #endregion

    #region Comparator

    /// <summary>
    /// Columns name four cells, and every row has three '|', including the mode 9 row, whose
    /// trailing '|' leaves the last cell empty. The mode 5 and 6 rows are each one row built from
    /// two literals. For example, with mode 1, ReferenceHigh 20 and a percentage of 10, the OFF
    /// cell gives 20 - 20 x 10 / 100 = 18.
    /// </summary>
    public static readonly ApiNote ComparatorMode = new("Mode",
        "0|None|-|-",
        "1|Higher, hysteresis in %|input >= ReferenceHigh|input < ReferenceHigh - ReferenceHigh x ReferenceHighHysteresisPercentage / 100",
        "2|Higher, hysteresis by low level|input >= ReferenceHigh|input < ReferenceLow",
        "3|Lower, hysteresis in %|input <= ReferenceLow|input > ReferenceLow + ReferenceLow x ReferenceLowHysteresisPercentage / 100",
        "4|Lower, hysteresis by high level|input <= ReferenceLow|input > ReferenceHigh",
        "5|Inside low-high|ReferenceLow <= input <= ReferenceHigh|input > ReferenceHigh x (1 + ReferenceHighHysteresisPercentage / 100) " +
                                "or input < ReferenceLow x (1 - ReferenceLowHysteresisPercentage / 100)",
        "6|Outside low-high|input >= ReferenceHigh or input <= ReferenceLow|ReferenceLow x (1 + ReferenceLowHysteresisPercentage / 100) < input < " +
                                "ReferenceHigh x (1 - ReferenceHighHysteresisPercentage / 100)",
        "7|Disabled, output OFF|-|always",
        "8|Disabled, output ON|always|-",
        "9|External reference|set taken from the linked comparator|")
    { Columns = new[] { "Value", "Mode", "Output ON when", "Output OFF when" } };

    /// <summary>
    /// Four plain rows. The valid range 1..9 excludes mode 0 from the Mode table, so writing 0
    /// keeps the previous mode.
    /// </summary>
    public static readonly ApiNote ComparatorModeBehaviour = new("Mode behaviour",
        "Between the ON and OFF thresholds the output keeps its previous state.",
        "When a reference or its percentage is 0, the percentage hysteresis is not applied.",
        "The mode is written with PUT {{base_url}}/Mode, body {\"val\": <mode>}, or with the POST commands of the Action row.",
        "Valid values 1..9 (see the Mode note). Any other value, including 0, is ignored and the previous value is kept; the response is still success.");

    /// <summary>
    /// Columns are Mode and "Used values". The first cells list one or more mode numbers, so modes
    /// 2 and 4, and modes 5 and 6, share a row.
    /// </summary>
    public static readonly ApiNote ComparatorModeValues = new("Values used by each mode",
        "1|ReferenceHigh, ReferenceHighHysteresisPercentage, DelayOn, DelayOff",
        "2, 4|ReferenceHigh, ReferenceLow, DelayOn, DelayOff",
        "3|ReferenceLow, ReferenceLowHysteresisPercentage, DelayOn, DelayOff",
        "5, 6|ReferenceHigh, ReferenceHighHysteresisPercentage, ReferenceLow, ReferenceLowHysteresisPercentage, DelayOn, DelayOff",
        "0, 7, 8, 9|none (the other values are kept but ignored)")
    { Columns = new[] { "Mode", "Used values" } };

    /// <summary>
    /// A single row covering both delays.
    /// </summary>
    public static readonly ApiNote ComparatorDelayLive = new("Delay live",
        "Remaining time, in seconds, of the running Delay ON / Delay OFF; 0 when not running.");

    /// <summary>
    /// Two rows. The second, built from two literals, ties the "null" string read to flag bit 7 and
    /// the default input value.
    /// </summary>
    public static readonly ApiNote ComparatorInputValue = new("Input value",
        "Current input value in the configured unit and resolution.",
        "When the input is not available the read returns {\"val\":\"null\"} (the string \"null\", not a JSON null); " +
        "the comparison then uses the default input value and flag bit 7 is set.");

    /// <summary>
    /// Three rows; reads show the values in use, which in mode 9 may come from the linked
    /// comparator.
    /// </summary>
    public static readonly ApiNote ComparatorReferences = new("References",
        "Threshold in the configured unit (not scaled by the resolution).",
        "A written value outside the RefMin-RefMax range configured in the IDE is ignored, but the response is still success.",
        "Read values are those in use: when mode 9 is active they come from the linked comparator, or " +
        "from the linked reference signals when these are configured.");

    /// <summary>
    /// A single row built from two literals. It describes the read-only threshold derived with the
    /// Mode table formulas.
    /// </summary>
    public static readonly ApiNote ComparatorEffectiveHysteresis = new("Effective hysteresis threshold",
        "Read only. Computed threshold where the output switches back, derived from the mode and from the percentage or the opposite level. " +
        "It cannot be written.");

    /// <summary>
    /// A single row with the range 0-100.
    /// </summary>
    public static readonly ApiNote ComparatorHysteresisPercentage = new("Hysteresis percentage",
        "Percentage 0-100 of the corresponding reference. Values outside 0-100 are ignored, but the response is still success.");

    /// <summary>
    /// A single row giving the unit of both delays.
    /// </summary>
    public static readonly ApiNote ComparatorDelays = new("Delays",
        "Delay ON / Delay OFF in seconds, integer.");

    /// <summary>
    /// Eight rows. The steps are numbered "1." and "2." in the text, so selecting the mode comes
    /// before writing its values. The calendar example {"mo":1,"hi":25.5,"hiy":10,"on":5,"off":0}
    /// is a mode 1 set and omits lo and loy, which Mode 1 does not use.
    /// </summary>
    public static readonly ApiNote ComparatorChangeSet = new("Changing the set",
        "The POST command only changes the mode: any body is ignored, thresholds, hysteresis and delays are not changed.",
        "1. Select the mode: POST {{base_url}}/SetModeXxx (no body), or PUT {{base_url}}/Mode with {\"val\": <mode>}.",
        "2. Write each value the mode uses, one request per value, e.g. PUT {{base_url}}/ReferenceHigh {\"val\": 25.5}, " +
        "PUT {{base_url}}/ReferenceHighHysteresisPercentage {\"val\": 10}, PUT {{base_url}}/DelayOn {\"val\": 5}.",
        "Values not written keep their last setting. The set is stored and survives a restart.",
        "Write response: {\"success\": [<ID>, ...]} for accepted IDs, {\"failed\": [<ID>, ...]} for IDs the user cannot write. " +
        "Both POST and PUT need write permission on the comparator command (parameter Action).",
        "GET {{base_url}}/Action returns the local set last written (mo, hi, hiy, lo, loy, on, off), which may differ from the set in use when mode 9 is active.",
        "Local calendar (RtcLocal): the event action \"a\" is the full local set, e.g. " +
        "{\"mo\":1,\"hi\":25.5,\"hiy\":10,\"on\":5,\"off\":0}; tags not used by the mode may be omitted.");

    #endregion

    #region Temperature zone

    /// <summary>
    /// One row built from two literals that names which groups of values depend on the
    /// configuration.
    /// </summary>
    public static readonly ApiNote TzOptionalParts = new("Optional parts",
        "Heating values exist only if heating is configured, cooling values only if cooling is configured. " +
        "Auxiliary, fan coil, S1/S2/S3 set points and outdoor temperature, humidity and CO2 also depend on the configuration.");

    /// <summary>
    /// Six rows. SetPointSelection maps 1 to 4 onto OFF, S1, S2 and S3, and any other value, such
    /// as 0, selects OFF. FanCoilSpeedMode 3 asks for Speed 2 and behaves as Off if fewer than 2
    /// speeds are configured.
    /// </summary>
    public static readonly ApiNote TzCommands = new("Commands",
        "The command name goes in the URL: POST {{base_url}}/<command>. Commands without a body ignore any body sent; " +
        "commands with a body require {\"val\": <value>}, otherwise the response is 400 \"invalid data\".",
        "Activation clears the \"selection OFF\" flag, deactivation sets it, toggle inverts it. " +
        "Heating commands are ignored if heating is not configured, cooling commands if cooling is not configured.",
        "SetPointSelection: 1 = OFF, 2 = S1, 3 = S2, 4 = S3; any other value selects OFF.",
        "SetS1 / SetS2 / SetS3: temperature with one decimal, clamped to the Min..Max of the set point. Ignored if the set point is not configured.",
        "Offset: added to S1, S2 and S3 together; it can be negative and has no range check. The effective set point is clamped to Min..Max.",
        "FanCoilSpeedMode: 1 = Auto, 2 = Speed 1, 3 = Speed 2, 4 = Speed 3, 5 = Off; any other value, or a speed " +
        "above the configured number of speeds, behaves as Off. Ignored if the fan coil is not configured.",
        "Force ON / Force OFF: set, clear or toggle the forced ON and forced OFF control flags. Force OFF takes priority over force ON.");

    /// <summary>
    /// A single row built from three literals. It states that PUT on these names reads back the
    /// last command rather than writing.
    /// </summary>
    public static readonly ApiNote TzCommandPut = new("PUT on command names",
        "Current controller behaviour: PUT on HeatingSetPointSelection, HeatingSetS1..S3, HeatingOffset, " +
        "HeatingFanCoilSpeedMode and on the Cooling equivalents does not write. It returns the value of the last command received, " +
        "and the Heating names return the Cooling values. Use the POST commands to change these values.");

    /// <summary>
    /// Six rows. Here d is an equality code 1-5, not a bit mask, so for example 3 means DisableOff
    /// and no sum of codes is valid.
    /// </summary>
    public static readonly ApiNote TzDisable = new("Disable",
        "The Disable commands send {\"d\": <value>} (values in the Disable note).",
        "Unlike the other commands, d is not a bit mask: it is a single code 1-5 (1 DisableOn, 2 DisableOnTimeout, " +
        "3 DisableOff, 4 DisableToggle, 5 DisableToggleTimeout), compared for equality, and cannot be combined.",
        "While disabled, the zone ignores only the calendar actions (local and smart); Web API commands are still executed.",
        "TimerDisableLive is the remaining time of the disable timeout.",
        "The timeout length is the parameter TimerDisable, reachable only through the generic route " +
        "GET/PUT {{base_url}}/TimerDisable with {\"val\": <value>}.");

    /// <summary>
    /// Three rows. An invalid input reads as "null", while a value that is not configured reads as
    /// 0.
    /// </summary>
    public static readonly ApiNote TzEnvironment = new("Temperatures and environment values",
        "Room, outdoor and control temperatures have one decimal. Humidity and CO2 are integers.",
        "An invalid input returns {\"val\":\"null\"} (the string \"null\").",
        "A value that is not configured (outdoor temperature, humidity, CO2) returns {\"val\":0}, not \"null\".");

    /// <summary>
    /// Two rows; the second states that the read is always "null".
    /// </summary>
    public static readonly ApiNote TzControlSetPoint = new("Active set point",
        "Set point in use, with the dead band applied in shared mode.",
        "Current controller behaviour: the read always returns {\"val\":\"null\"}.");

    /// <summary>
    /// A single row. In comparator mode the output is 0 or 100; in PID mode it is scaled into the
    /// min..max output values.
    /// </summary>
    public static readonly ApiNote TzPid = new("Control output",
        "Control output 0-100 %. In comparator mode it is 0 or 100; in PID mode it is scaled into the minimum..maximum output values.");

    /// <summary>
    /// Three rows; the timers are written in minutes (1-60) but read live in seconds.
    /// </summary>
    public static readonly ApiNote TzSafeTimers = new("Safe mode timers",
        "Safe mode applies when the control temperature is invalid.",
        "SafeTimerOn / SafeTimerOff: cycle ON / OFF times in minutes, 1-60. Out-of-range values are ignored, but the response is still success.",
        "SafeTimerOnLive / SafeTimerOffLive: remaining time in seconds.");

    /// <summary>
    /// Four rows; SpeedNumber is the only fan coil value here without a range check.
    /// </summary>
    public static readonly ApiNote TzFanCoil = new("Fan coil",
        "SpeedOffset1..3: 0-10, distance from the set point at which speeds 1/2/3 engage in Auto mode.",
        "SpeedDelay: 0-10, minimum time spent leaving a speed before going OFF.",
        "Out-of-range values are ignored, but the response is still success. SpeedNumber has no range check.",
        "FanCoilAnalog: analog fan output, 0-100. FanCoilDelayLive: remaining leaving delay.");

    /// <summary>
    /// Five rows. The action rows point to the Auxiliary Action note for their values.
    /// </summary>
    public static readonly ApiNote TzAux = new("Auxiliary",
        "AuxParameterHigh / AuxParameterLow: thresholds, 0-50. AuxParameterHysteresis: 0-10. AuxParameterDelay: 0-60.",
        "Out-of-range values are ignored, but the response is still success.",
        "AuxParameterActionHigh / ActionLow / ActionNull: action when the auxiliary temperature is above the high threshold, below the low threshold, " +
        "or invalid (values in the Auxiliary Action note). No range check.",
        "AuxDelayLive: remaining delay.");

    /// <summary>
    /// Columns are Name, Range and Meaning, and every row has two '|'. The PID rows end in '|',
    /// which leaves their Meaning cell empty. The "All" row uses "-" as its Range cell. For
    /// example, heating with set point 21 and hysteresis 0.5 switches ON at 20.5 or below and OFF
    /// at 21 or above.
    /// </summary>
    public static readonly ApiNote TzControlParameters = new("Control parameters",
        "ControlMode|no range|1 = comparator, 2 = PID; any other value keeps the output OFF",
        "ControlComparatorHysteresis|0-10|Heating: ON at temperature <= set point - hysteresis, OFF at temperature >= set point. " +
                                          "Cooling: ON at temperature >= set point + hysteresis, OFF at temperature <= set point",
        "ControlCycleTime|1-3600|Control re-evaluation period",
        "ControlPIDProportionalBand|1-10|",
        "ControlPIDProportionalCoefficient|0-100|",
        "ControlPIDIntegrativeCoefficient|0-100|",
        "ControlPIDDerivativeCoefficient|0-100|",
        "ControlPIDMaximumIntegrativeError|1-10|",
        "ControlPIDMinimumOutputValue|0-100|",
        "ControlPIDMaximumOutputValue|0-100|",
        "All|-|Out-of-range values are ignored, but the response is still success. The PID values are used only in mode 2")
    { Columns = new[] { "Name", "Range", "Meaning" } };

    /// <summary>
    /// A single row; the range 0-100 matches the PID minimum and maximum output values.
    /// </summary>
    public static readonly ApiNote TzDefaultOutput = new("PID default output value",
        "Range 0-100. Out-of-range values are ignored and the previous value is kept, but the response is still success.");

    /// <summary>
    /// A single row listing the safe-mode values 1 to 3.
    /// </summary>
    public static readonly ApiNote TzSafeMode = new("Safe mode",
        "Safe mode of the control. Values: 1 = none, 2 = force OFF, 3 = cycle ON/OFF. " +
        "Out-of-range values are ignored and the previous value is kept, but the response is still success.");

    /// <summary>
    /// Three rows. Antifreeze applies only to heating, and CoolControlAntifreeze is stated to have
    /// no effect.
    /// </summary>
    public static readonly ApiNote TzAntifreeze = new("Antifreeze",
        "Range 1-60. Out-of-range values are ignored, but the response is still success.",
        "Effective only on heating and only when antifreeze is enabled in the configuration: the control is forced ON at temperature <= antifreeze. " +
        "CoolControlAntifreeze has no effect.");

    /// <summary>
    /// Four rows. Writing checks the wide range (-20..250, or 0..50 with a display); the set
    /// point's Min/Max are applied only when it is used.
    /// </summary>
    public static readonly ApiNote TzSetPoints = new("Set points",
        "Temperature with one decimal. Accepted range -20..250, or 0..50 when the zone has a display. " +
        "Out-of-range values are ignored, but the response is still success.",
        "Value is not clamped to Min/Max when written: Min/Max are applied when the set point is used.",
        "The set point is stored and survives a restart.");

    /// <summary>
    /// A single row. In shared mode a set point of 21 with a dead band of 1 gives 20 for heating
    /// and 22 for cooling.
    /// </summary>
    public static readonly ApiNote TzDeadBand = new("Dead band",
        "Range as the set point value. Used only in shared mode: heating uses set point - dead band, cooling uses set point + dead band.");

    #endregion

    #region Temperature season

    /// <summary>
    /// Five rows. The toggle maps Mid to Summer, so from Mid two toggles give Summer and then
    /// Winter.
    /// </summary>
    public static readonly ApiNote TsCommands = new("Commands",
        "The command name goes in the URL: POST {{base_url}}/<command>, no body (any body is ignored).",
        "SetMidSeason / SetWinterSeason / SetSummerSeason force the season; RemoveSetSeason removes the forcing and returns to automatic. " +
        "The forced season overrides the calendar and the algorithm.",
        "ToggleSummerWinterSeason: Winter -> Summer, Summer -> Winter, Mid -> Summer.",
        "Effect on the linked zones: Winter forces zone cooling OFF, Summer forces zone heating OFF, Mid releases both.",
        "While automation is disabled only the season commands change the season; the calendar and the algorithm are ignored.");

    /// <summary>
    /// Three rows. TimerDisable is reached only through the generic route, whose GET returns the
    /// whole parameter JSON.
    /// </summary>
    public static readonly ApiNote TsTimerDisable = new("Disable timeout",
        "TimerDisableLive is the remaining time of the disable timeout.",
        "The timeout length is the parameter TimerDisable, reachable only through the generic route GET/PUT {{base_url}}/TimerDisable with {\"val\": <value>}. " +
        "The generic GET returns the whole parameter JSON.");

    /// <summary>
    /// Two rows. A JSON boolean body is ignored, so the value must be written as the number 0 or 1.
    /// </summary>
    public static readonly ApiNote TsRtcAndOrAlgorithm = new("Calendar and algorithm",
        "When both the calendar and the algorithm are configured they are combined: 0 = AND, any other value = OR. " +
        "If Winter and Summer are both true, the result is Mid.",
        "Reachable only through the generic route PUT {{base_url}}/RtcAndOrAlgorithm with a number, " +
        "{\"val\": 0} or {\"val\": 1}: a JSON boolean is ignored. The generic GET returns the whole parameter JSON.");

    /// <summary>
    /// A single row; the value is updated only when both an analog input and the algorithm are
    /// configured.
    /// </summary>
    public static readonly ApiNote TsOutdoorTemperature = new("Outdoor temperature",
        "One decimal. Updated only when both an analog input and the algorithm are configured; otherwise it reads {\"val\":\"null\"}.");

    /// <summary>
    /// Three rows. With ShortSampleNumber 5 and one sample every 60 s, the short value averages the
    /// last 5 minutes; LongSampleNumber 60 averages the last hour.
    /// </summary>
    public static readonly ApiNote TsAlgorithm = new("Season algorithm",
        "Every 60 s a mean outdoor temperature sample is stored. Short value = mean of the last ShortSampleNumber samples, " +
        "long value = mean of the last LongSampleNumber samples.",
        "Winter when both values are <= WinterSetPoint, Summer when both are >= SummerSetPoint, otherwise Mid.",
        "WinterSetPoint / SummerSetPoint: integers -20..50, decimals are truncated. ShortSampleNumber / LongSampleNumber: 1..60. " +
        "Out-of-range values are ignored, but the response is still success.");

    /// <summary>
    /// A single row; both algorithm values always read "null".
    /// </summary>
    public static readonly ApiNote TsAlgorithmValues = new("Algorithm values",
        "Current controller behaviour: AlgorithmShortValue and AlgorithmLongValue always return {\"val\":\"null\"}.");

    /// <summary>
    /// A single row; DmdTime is stored but the sampling stays at 60 s.
    /// </summary>
    public static readonly ApiNote TsDmdTime = new("DmdTime",
        "Current controller behaviour: the value is stored but not used, the sampling period is fixed at 60 s. A write reports success and has no effect; there is no range check.");

    /// <summary>
    /// Four rows; both delays have the range 0-3600.
    /// </summary>
    public static readonly ApiNote TsPumps = new("Pumps",
        "DelayPump: delay between the first zone valve opening and the pump starting. " +
        "DelayValve: time the valves stay open after the pump stops. Both 0-3600; out-of-range values are ignored, but the response is still success.",
        "DelayPumpLive / DelayValveLive: remaining delays.",
        "Pump values exist only if the heating (or cooling) pump is configured.");

    /// <summary>
    /// Two rows. The second lists the meaning of pump flag bits 0 to 4, although the first says the
    /// read is always 0.
    /// </summary>
    public static readonly ApiNote TsPumpFlags = new("Pump flags",
        "Current controller behaviour: the read always returns {\"val\":0}.",
        "Flag bits of the pump status: bit 0 = valve request, bit 1 = valve delay, bit 2 = valve ON, bit 3 = pump delay, bit 4 = pump ON.");

    /// <summary>
    /// Three rows. A period can cross the new year, and one whose start equals its end is disabled.
    /// </summary>
    public static readonly ApiNote TsSeasonCalendar = new("Season calendar",
        "Month 1-12, day 1-31. There is no range check on write: a value outside the range disables the period without error.",
        "A period whose start equals its end is disabled. A period can cross the new year. Winter and summer at the same time give Mid.",
        "After a PUT the calendar is re-evaluated at once.");

    #endregion
}
