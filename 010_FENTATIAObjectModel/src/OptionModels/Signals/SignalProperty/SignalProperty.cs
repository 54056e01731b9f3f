namespace FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty
{
    /// <summary>
    /// Types that describe the properties of a signal.
    /// </summary>
    public class SignalProperty
    {
        /// <summary>
        /// Flags of the kind of a signal.
        /// </summary>
        public enum SignalTypeEnum
        {
            GeneralMask
        }
    }
}
