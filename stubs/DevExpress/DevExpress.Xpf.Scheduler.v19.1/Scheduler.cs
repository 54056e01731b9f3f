// Stand-in for the DevExpress scheduler (not served by any package registry): the week-days flags
// and their check editor (a row of seven plain check boxes), with only the members the project uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.XtraScheduler;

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
    /// <summary>Edits a <see cref="WeekDays"/> value (the edit value) with a check box per day.</summary>
    public class WeekDaysCheckEdit : BaseEdit
    {
        static readonly WeekDays[] Days = { WeekDays.Monday, WeekDays.Tuesday, WeekDays.Wednesday, WeekDays.Thursday, WeekDays.Friday, WeekDays.Saturday, WeekDays.Sunday };
        readonly List<CheckBox> boxes = new List<CheckBox>();
        bool syncing;

        static WeekDaysCheckEdit()
            => TemplateProperty.OverrideMetadata(typeof(WeekDaysCheckEdit), new FrameworkPropertyMetadata(new ControlTemplate(typeof(WeekDaysCheckEdit))
            {
                VisualTree = new FrameworkElementFactory(typeof(WrapPanel), "PART_Days"),
            }));

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            boxes.Clear();
            if (!(GetTemplateChild("PART_Days") is Panel panel)) return;
            panel.Children.Clear();
            foreach (var day in Days)
            {
                var box = new CheckBox { Content = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(DayOf(day)), Tag = day, Margin = new Thickness(0, 0, 6, 0) };
                box.Click += (s, e) => { if (!syncing) EditValue = boxes.Where(b => b.IsChecked == true).Aggregate((WeekDays)0, (all, b) => all | (WeekDays)b.Tag); };
                boxes.Add(box);
                panel.Children.Add(box);
            }
            ShowDays();
        }

        protected override void OnEditValueChanged(object oldValue, object newValue) => ShowDays();

        void ShowDays()
        {
            var days = EditValue is WeekDays w ? w : EditValue is int i ? (WeekDays)i : 0;
            syncing = true;
            foreach (var box in boxes) box.IsChecked = days.HasFlag((WeekDays)box.Tag);
            syncing = false;
        }

        /// <summary>Each day's flag is 1 shifted by its DayOfWeek number.</summary>
        static DayOfWeek DayOf(WeekDays day) => (DayOfWeek)System.Numerics.BitOperations.Log2((uint)day);
    }
}
