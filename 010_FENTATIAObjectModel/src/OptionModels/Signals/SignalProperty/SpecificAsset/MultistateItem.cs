namespace FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset
{
    /// <summary>
    /// One state of a multistate signal: its value, its label and whether it is the default state.
    /// </summary>
    public class MultistateItem
    {
        public MultistateItem(int state, string label, bool isDefault)
        {
            State = state;
            Label = label;
            IsDefault = isDefault;
        }

        public int State { get; set; }
        public string Label { get; set; }
        public bool IsDefault { get; set; }
    }
}
