namespace FENTATIA.UI.Controls.TemplateManager
{
    /// <summary>
    /// A template of the template manager: its number, name and the part number it applies to.
    /// </summary>
    public class TemplateObjectViewModel : BaseViewModel
    {
        private string _name;

        public TemplateObjectViewModel(int id, string name, string partNumber)
        {
            Id = id;
            _name = name;
            PartNumber = partNumber;
        }

        public int Id { get; private set; }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string PartNumber { get; private set; }
    }
}
