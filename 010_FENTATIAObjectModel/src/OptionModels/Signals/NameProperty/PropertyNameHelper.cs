using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Signals.NameProperty
{
    /// <summary>
    /// Creates the name option of an element and registers it with the option manager.
    /// </summary>
    public static class PropertyNameHelper
    {
        /// <summary>
        /// With a stored id (above 0) the element is being restored: the option registered under that
        /// id is returned, or a new one made under the same id, whose values the data access then loads.
        /// Without one, a new option takes a new id (temporary when the owner's is) and the default name.
        /// </summary>
        public static NameProperty CreateNameProperty(int? propNameId, int ownerId, string defName, IIdHelper uidHlp, IOptionManager optionManager)
        {
            if (propNameId > 0)
            {
                if (optionManager.Get(propNameId.Value) is NameProperty stored)
                    return stored;

                var restored = new NameProperty(propNameId.Value, ownerId);
                Register(restored, optionManager);
                return restored;
            }

            var prop = new NameProperty(uidHlp.GetNewId(ownerId < 0), ownerId);
            prop.SetDefaultName(defName ?? string.Empty);
            Register(prop, optionManager);
            return prop;
        }

        private static void Register(NameProperty prop, IOptionManager optionManager)
        {
            optionManager.Add(prop);
            prop.OptionManager = optionManager;
        }
    }
}
