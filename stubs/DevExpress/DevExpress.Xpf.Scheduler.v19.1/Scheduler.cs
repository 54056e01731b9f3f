// Stand-in for the DevExpress scheduler (not served by any package registry): the week-days flags
// and their check editor, with only the members the project uses.
using System;
using System.Windows;
using DevExpress.Xpf.Editors;

namespace DevExpress.XtraScheduler
{
    [Flags]
    public enum WeekDays
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64,
        WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday,
        WeekendDays = Saturday | Sunday,
        EveryDay = WorkDays | WeekendDays,
    }
}

namespace DevExpress.Xpf.Scheduler.UI
{
    /// <summary>Edits a <see cref="DevExpress.XtraScheduler.WeekDays"/> value (the edit value); nothing is drawn.</summary>
    public class WeekDaysCheckEdit : BaseEdit
    {
    }
}
