/*
 * Fills the database logging interval combo with integer minute values paired with localized
 * labels, from 1 minute to 24 hours. Each InitComboDataSource call builds a new list and picks 5
 * minutes as the default, which goes into its sorted place rather than first.
 */
using System.Collections.Generic;
using FENTATIA.UI.Common.ComboBoxes;


using LocalizedStrings = FENTATIA.Localization.OldKeys.UI.Wizard.DatabaseLoggingIntervalComboDataSource;
using FENTATIA.Localization;

namespace FENTATIA.UI.DataSources
{
    public class DatabaseLoggingIntervalComboDataSource : ComboBoxDataSource<int>
    {
        public override void InitComboDataSource()
        {
            _dataSource = new List<ComboBoxItem<int>>();
            // The integer is the interval in minutes, as the matching label keys show: 5 pairs
            // with _5Minutes.
            SelectedItem = GetComboBoxItem(5, LocalizedStrings._5Minutes);
            _dataSource.Add(GetComboBoxItem(1, LocalizedStrings._1Minute));
            _dataSource.Add(GetComboBoxItem(2, LocalizedStrings._2Minutes));
            _dataSource.Add(GetComboBoxItem(3, LocalizedStrings._3Minutes));
            // Adding the default here keeps the list ascending: 1, 2, 3, 5, 6.
            _dataSource.Add(SelectedItem);
            _dataSource.Add(GetComboBoxItem(6, LocalizedStrings._6Minutes));
            _dataSource.Add(GetComboBoxItem(10, LocalizedStrings._10Minutes));
            _dataSource.Add(GetComboBoxItem(12, LocalizedStrings._12Minutes));
            _dataSource.Add(GetComboBoxItem(15, LocalizedStrings._15Minutes));
            _dataSource.Add(GetComboBoxItem(20, LocalizedStrings._20Minutes));
            _dataSource.Add(GetComboBoxItem(30, LocalizedStrings._30Minutes));
            // From here the values stay in minutes while the labels switch to hours: 60 is 1 hour,
            // and 1440 is 24 hours (24 × 60).
            _dataSource.Add(GetComboBoxItem(60, LocalizedStrings._1Hour));
            _dataSource.Add(GetComboBoxItem(120, LocalizedStrings._2Hours));
            _dataSource.Add(GetComboBoxItem(180, LocalizedStrings._3Hours));
            _dataSource.Add(GetComboBoxItem(240, LocalizedStrings._4Hours));
            _dataSource.Add(GetComboBoxItem(360, LocalizedStrings._6Hours));
            _dataSource.Add(GetComboBoxItem(480, LocalizedStrings._8Hours));
            _dataSource.Add(GetComboBoxItem(720, LocalizedStrings._12Hours));
            _dataSource.Add(GetComboBoxItem(1440, LocalizedStrings._24Hours));
        }
    }
}
