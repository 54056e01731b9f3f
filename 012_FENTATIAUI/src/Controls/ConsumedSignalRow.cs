namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// One row of the v2 signal grids: a signal that a function item consumes, at its place
    /// (Ordinal) in the item's list. The grids sort their view by Ordinal.
    /// </summary>
    public class ConsumedSignalRow : BaseViewModel
    {
        private int _ordinal;

        public int Uid { get; set; }
        public string Name { get; set; }
        public string LocationName { get; set; }
        public bool IsUsed { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsVisible { get; set; }
        public string WorkModeImagePathSignal { get; set; }

        public int Ordinal
        {
            get { return _ordinal; }
            set
            {
                if (_ordinal == value) return;
                _ordinal = value;
                OnPropertyChanged(nameof(Ordinal));
            }
        }
    }
}
