using System.Runtime.CompilerServices;

namespace FENTATIA.UI.Controls.VirtualCarPark
{
    /// <summary>
    /// A street row tied to an area by UIdArea. Setters raise PropertyChanged only on a real
    /// change. Name compares ordinally, so a change in case alone still notifies.
    /// </summary>
    public class StreetViewModel : BaseViewModel
    {
        #region Variable members

        private int uid;
        private int uidArea;
        private string name;

        #endregion

        #region Properties

        /// <summary>   Gets or sets the item's unique identifier. </summary>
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

        /// <summary>   Gets or sets the area unique identifier. </summary>
        public int UIdArea
        {
            get { return uidArea; }

            set
            {
                if (uidArea == value)
                    return;
                uidArea = value;
                OnPropertyChanged("UIdArea");
            }
        }

        /// <summary>   Gets or sets the name. </summary>
        public string Name
        {
            get { return name; }

            set
            {
                if (string.Equals(name, value, System.StringComparison.Ordinal))
                    return;
                name = value;
                OnPropertyChanged("Name");
            }
        }

        #endregion
    }
}
