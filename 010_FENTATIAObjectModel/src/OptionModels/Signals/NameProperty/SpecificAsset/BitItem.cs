namespace FENTATIA.ObjectModel.OptionModels.Signals.NameProperty.SpecificAsset
{
    /// <summary>
    /// Label of one bit of a signal that packs several flags.
    /// </summary>
    public class BitItem
    {
        public BitItem(int bit, string label)
        {
            Bit = bit;
            Label = label;
        }

        public int Bit { get; set; }
        public string Label { get; set; }
    }
}
