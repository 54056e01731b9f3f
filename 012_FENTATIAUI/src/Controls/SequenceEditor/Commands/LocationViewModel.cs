/*
 * Holds an integer Id and a string Name for binding. Each setter ignores a value equal to the
 * current one and otherwise stores it and calls OnPropertyChanged with the property's name, so
 * repeated assignments raise no notification.
 */
using FENTATIA.Model;

namespace FENTATIA.UI.Controls.SequenceEditor.Commands
{
    public class LocationViewModel : BaseViewModel
    {
        #region Private Fields 
        private int _id;

        private string _name;

        #endregion Private Fields


        #region Public Properties


        public int Id
        {
            get { return _id; }

            set
            {
                if (value == _id)
                    return;

                _id = value;

                OnPropertyChanged(nameof(Id));
            }
        }

        public string Name
        {
            get { return _name; }

            set
            {
                if (value == _name)
                    return;

                _name = value;

                OnPropertyChanged(nameof(Name));
            }
        }

        #endregion Public Properties

    }
}
