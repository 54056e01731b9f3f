/*
 * Holds the integer address being edited and raises PropertyChanged for AddressInt only when a
 * different value is stored, which ends the echo with the control's dependency property.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.AddressEditor
{
    public class AddressEditorViewModel : BaseViewModel
    {
        private int _AddressInt;

        public AddressEditorViewModel() { }

        public int AddressInt
        {
            get { return _AddressInt; }
            set
            {
                if (_AddressInt != value)
                {
                    _AddressInt = value;
                    OnPropertyChanged("AddressInt");
                }
            }
        }
    }
}
