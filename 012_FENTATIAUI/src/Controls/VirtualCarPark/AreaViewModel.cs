/*
 * Holds an area's numeric id and name for binding, calling OnPropertyChanged with the property's
 * name only when a setter receives a different value.
 */
using System.Runtime.CompilerServices;

namespace FENTATIA.UI.Controls.VirtualCarPark
{
    public class AreaViewModel : BaseViewModel
    {
        #region Variable members

        private int uid;
        private string name;

        #endregion

        #region Properties

        public int UId
        {
            get { return uid; }

            set
            {
                if (uid == value)
                    return;
                uid = value;
                OnPropertyChanged("UId");
            }
        }

        public string Name
        {
            get { return name; }

            set
            {
                // Ordinal comparison: a change in letter case counts as a new value, and null
                // equals only null.
                if (string.Equals(name, value, System.StringComparison.Ordinal))
                    return;
                name = value;
                OnPropertyChanged("Name");
            }
        }

        #endregion
    }
}
