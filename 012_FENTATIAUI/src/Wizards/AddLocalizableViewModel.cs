using System.Runtime.CompilerServices;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards
{
    /// <summary>
    /// The model of a wizard that places an element in the installation (a module or a function):
    /// the location it goes to and what goes with it to the installation's Insert or Update.
    /// </summary>
    public class AddLocalizableViewModel : BaseWizardViewModel
    {
        private ILocation _selectedLocation;

        public AddLocalizableViewModel()
        {
            AdditionaInfo = new ActivityAdditionalInfo();
        }

        /// <summary>
        /// Handed to the installation's Insert or Update when the wizard is confirmed.
        /// </summary>
        public ActivityAdditionalInfo AdditionaInfo { get; set; }

        /// <summary>
        /// The location the element is placed in; the current-location step sets it.
        /// </summary>
        public virtual ILocation SelectedLocation
        {
            get { return _selectedLocation; }
            set
            {
                if (_selectedLocation != value)
                {
                    _selectedLocation = value;
                    OnPropertyChanged(nameof(SelectedLocation));
                }
            }
        }

        protected new void OnPropertyChanged([CallerMemberName] string propName = null)
        {
            base.OnPropertyChanged(propName);
        }
    }
}
