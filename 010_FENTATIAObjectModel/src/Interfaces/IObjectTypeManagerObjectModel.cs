using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.ObjectModel.Interfaces
{
    /// <summary>
    /// What the object model asks of the catalogue of object types.
    /// </summary>
    public interface IObjectTypeManagerObjectModel
    {
        /// <summary>
        /// The starting settings of a signal of the object type, or null for an unknown type.
        /// </summary>
        DefaultSettings GetPropertySignalDefaultSettings(int objId);
    }
}
