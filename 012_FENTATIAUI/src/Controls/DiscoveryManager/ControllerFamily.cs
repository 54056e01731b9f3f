/*
 * Bindable entry for the family list that pairs a ModelNames value with its display text. Each
 * setter raises PropertyChanged only when the value actually changes. The discovery view model
 * creates these from its Mode list and uses the enum member's ToString as the text.
 */
using FENTATIA.Model.Management.Common.Device;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;

namespace FENTATIA.UI.Controls.DiscoveryManager
{
    public class ControllerFamily : BaseViewModel
    {
        private ModelNames _modName;

        private string _modNameTxt;

        public ModelNames ModName
        {
            get
            {
                return _modName;
            }
            set
            {
                if (_modName != value)
                {
                    _modName = value;
                    OnPropertyChanged(nameof(ModName));
                }
            }
        }

        public string ModNameTxt
        {
            get
            {
                return _modNameTxt;
            }
            set
            {
                if (_modNameTxt != value)
                {
                    _modNameTxt = value;
                    OnPropertyChanged(nameof(ModNameTxt));
                }
            }
        }
    }
}
