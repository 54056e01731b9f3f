using FENTATIA.ObjectModel.Interfaces;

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
    }
}
