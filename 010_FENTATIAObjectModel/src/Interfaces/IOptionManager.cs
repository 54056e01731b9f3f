using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.ObjectModel.Interfaces
{
    /// <summary>
    /// Registers the options of the functions.
    /// </summary>
    public interface IOptionManager
    {
        void Add(OptionBase opt);
    }
}
