namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    /// <summary>
    /// One entry of the editor panels' lists (combo boxes and check lists): the id and key the
    /// panel reads back, the text shown, and the object the entry stands for.
    /// </summary>
    public class PanelInputItem : BaseViewModel
    {
        private bool _isChecked;

        public int Id { get; set; }

        public string Key { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// The model object behind the entry (a configuration, group or frame).
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// The suggested system variable behind the entry.
        /// </summary>
        public object ObjData { get; set; }

        /// <summary>
        /// Ticked in a check list; raises a change notice so the list's view follows.
        /// </summary>
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
    }
}
