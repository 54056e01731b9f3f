using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using StateKeys = FENTATIA.Localization.Keys.Signal.State;

namespace FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty
{
    /// <summary>
    /// Creates the main option of a signal and registers it with the option manager.
    /// </summary>
    public static class SignalPropertyHelper
    {
        /// <summary>
        /// The option starts from the default settings of the signal's object type. With a stored id
        /// (above 0) the signal is being restored: the option registered under that id is returned,
        /// or a new one made under the same id, whose values the data access then loads. Without one,
        /// a new option takes a new id (temporary when the owner's is).
        /// </summary>
        public static SignalProperty SetupOptionsSignal(int? propGlobalId, int ownerId, int objType, IObjectTypeManagerObjectModel objTypeManager, IIdHelper uidHlp, IOptionManager optionManager)
        {
            if (propGlobalId > 0 && optionManager.Get(propGlobalId.Value) is SignalProperty stored)
                return stored;

            var prop = new SignalProperty(propGlobalId > 0 ? propGlobalId.Value : uidHlp.GetNewId(ownerId < 0), ownerId);
            prop.SetDefaults(objTypeManager?.GetPropertySignalDefaultSettings(objType));
            optionManager.Add(prop);
            prop.OptionManager = optionManager;
            return prop;
        }

        /// <summary>
        /// The text of each state a signal's live value can be in, by its code (0 valid to 14
        /// counter decreased).
        /// </summary>
        public static IDictionary<int, string> GetStatusLabel()
        {
            var keys = new[]
            {
                StateKeys.S00Valid, StateKeys.S01LimitedOver, StateKeys.S02LimitedUnder, StateKeys.S03ReplacedByDefault,
                StateKeys.S04ReplacedByMinMax, StateKeys.S05ReplacedByMin, StateKeys.S06ReplacedByMax,
                StateKeys.S07ReplacedBylastValid, StateKeys.S08ReplacedByZero, StateKeys.S09ReplacedByLow,
                StateKeys.S10ReplacedByHigh, StateKeys.S11Invalid, StateKeys.S12WritePending, StateKeys.S13WriteError,
                StateKeys.S14CounterDecreased
            };
            var labels = new Dictionary<int, string>();
            for (var code = 0; code < keys.Length; code++)
            {
                labels.Add(code, keys[code].Localize());
            }
            return labels;
        }
    }
}
