using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Options.DigitalTriggerAction
{
    /// <summary>
    /// The view's data context: one row for each of the five triggers the option knows.
    /// </summary>
    public class OptionDigitalTriggerActionViewModel : BaseViewModel
    {
        public TriggerViewModel TriggerRising { get; } = new TriggerViewModel();
        public TriggerViewModel TriggerFalling { get; } = new TriggerViewModel();
        public TriggerViewModel TriggerShort { get; } = new TriggerViewModel();
        public TriggerViewModel TriggerLong { get; } = new TriggerViewModel();
        public TriggerViewModel TriggerVeryLong { get; } = new TriggerViewModel();
    }
}
