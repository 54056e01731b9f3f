/*
 * Holds a numeric id and a display name for one DALI entry. Each setter raises a change
 * notification through BaseViewModel so bound views update.
 */
namespace FENTATIA.UI.Controls.DaliModuleType8Manager
{
    public class ModuleDali : BaseViewModel
    {
        private int _daliId;
        private string _daliName;

        public int DaliId
        {
            get
            {
                return _daliId;
            }
            set
            {
                // Notifies only on a real change, so assigning the same id again raises nothing;
                // DaliName follows the same rule with string equality.
                if (_daliId != value)
                {
                    _daliId = value;
                    OnPropertyChanged(nameof(DaliId));
                }
            }
        }
        public string DaliName
        {
            get
            {
                return _daliName;
            }
            set
            {
                if (_daliName != value)
                {
                    _daliName = value;
                    OnPropertyChanged(nameof(DaliName));
                }
            }
        }
    }
}
