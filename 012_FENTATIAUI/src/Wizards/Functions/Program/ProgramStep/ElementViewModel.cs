/*
 * View model pairing an integer Id with a Name; each setter raises PropertyChanged only when the
 * value actually changes.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.Program.ProgramStep
{
    public class ElementViewModel : BaseViewModel
    {
        private int _id;
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id == value) return;

                _id = value;

                this.OnPropertyChanged("Id");
            }
        }

        private String _name;
        public String Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Ordinal comparison, so a change of case alone counts as a change, while two
                // nulls count as equal.
                if (String.Equals(_name, value, StringComparison.Ordinal)) return;

                _name = value;

                this.OnPropertyChanged("Name");
            }
        }
    }
}
