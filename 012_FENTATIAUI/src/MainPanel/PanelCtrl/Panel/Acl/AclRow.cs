/*
 * Holds one editable access-control entry for the ACL panel grid, together with a command the grid
 * row can bind to. Each setter returns early when the value is unchanged and otherwise raises
 * PropertyChanged, so bound cells refresh only on real edits. AclViewModel keeps Id equal to the
 * row's 1-based position in its list, and keeps Rule as the key "ALLOW" or "DENY" rather than
 * display text.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Acl
{
    using System;
    using System.Windows.Input;
    using UI.Controls;

    public class AclRow : BaseViewModel
    {
        private ICommand rowCmd;

        public ICommand RowCmd
        {
            get => this.rowCmd;

            set
            {
                if (Equals(this.rowCmd, value))
                {
                    return;
                }

                this.rowCmd = value;
                // The property name is passed as a literal string here, so renaming RowCmd also
                // means changing this string.
                this.OnPropertyChanged("RowCmd");
            }
        }

        #region AclRow

        private int id;
        private int pri;
        private string ip;
        private string rule;

        /// <summary>
        /// AclViewModel.AclDeleteRow uses Id - 1 as the list index, so Id must match the row's
        /// position in the list.
        /// </summary>
        public int Id
        {
            get => this.id;

            set
            {
                if (this.id == value)
                {
                    return;
                }

                this.id = value;
                this.OnPropertyChanged(nameof(this.Id));
            }
        }

        public int Priority
        {
            get => this.pri;

            set
            {
                if (this.pri == value)
                {
                    return;
                }

                this.pri = value;
                this.OnPropertyChanged(nameof(this.Priority));
            }
        }

        public string Ip
        {
            get => this.ip;

            set
            {
                // The comparison is ordinal and case-sensitive, so assigning the same text in
                // different case still raises a change.
                if (string.Equals(this.ip, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.ip = value;
                this.OnPropertyChanged(nameof(this.Ip));
            }
        }

        public string Rule
        {
            get => this.rule;

            set
            {
                if (string.Equals(this.rule, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.rule = value;
                this.OnPropertyChanged(nameof(this.Rule));
            }
        }

        #endregion
    }
}
