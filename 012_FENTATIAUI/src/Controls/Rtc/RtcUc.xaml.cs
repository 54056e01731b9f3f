/*
 * Sets the display text of three multi-select ComboBoxEdit lists: a full selection shows one "all"
 * label, and a partial selection joins its items with " - ".
 */
using DevExpress.Xpf.Editors;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.Rtc
{
    public partial class RtcUc
    {
        public RtcUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handled is set before the checks, so it stays set on the early return as well; the casts
        /// assume EditValue is a List&lt;object&gt; whose items are boxed ints.
        /// </summary>
        private void ComboBoxEdit_Common(object sender, CustomDisplayTextEventArgs e, int max, string localization)
        {
            e.Handled = true;

            if (!(sender is ComboBoxEdit cb) || cb.EditValue == null)
            {
                return;
            }

            // With all 12 months chosen, item 1 shows the label, the other eleven show empty text,
            // and there is no separator, so only one label remains.
            if (((List<object>)cb.EditValue).Count == max)
            {
                if ((int)e.EditValue == 1)
                {
                    e.DisplayText = localization;
                }
                else
                {
                    e.DisplayText = string.Empty;
                }

                cb.SeparatorString = string.Empty;
            }
            else
            {
                cb.SeparatorString = " - ";
            }
        }

        private void ComboBoxEdit_Months(object sender, CustomDisplayTextEventArgs e)
        {
            ComboBoxEdit_Common(sender, e, 12, Keys.Rtc.Recurrence.AllMonths);
        }

        private void ComboBoxEdit_Days(object sender, CustomDisplayTextEventArgs e)
        {
            ComboBoxEdit_Common(sender, e, 31, Keys.Rtc.Recurrence.AllDays);
        }

        private void ComboBoxEdit_WeekDays(object sender, CustomDisplayTextEventArgs e)
        {
            ComboBoxEdit_Common(sender, e, 7, Keys.Rtc.Recurrence.AllWeekDays);
        }
    }
}
