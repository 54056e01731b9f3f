using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm
{
    /// <summary>
    /// The timed algorithm option of the counter alarm. The model stores it with the function's
    /// properties; no caller reads or sets a value of its own, so it carries only the option's id.
    /// </summary>
    public class TimedAlgorithmParameters : FunctionOptionBase
    {
        public TimedAlgorithmParameters(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }
    }
}
