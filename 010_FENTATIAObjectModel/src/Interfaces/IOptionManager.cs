using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.ObjectModel.Interfaces
{
    /// <summary>
    /// Registers the options of the functions.
    /// </summary>
    public interface IOptionManager
    {
        void Add(OptionBase opt);

        /// <summary>
        /// The option registered under the parameter id, or null.
        /// </summary>
        OptionBase Get(int parameterId);
    }
}
