/*
 * Exposes a SystemName and two GetOption overloads that return an OptionBase subtype. One looks up
 * the option by OptionIdentifier; the other uses an element id, an option system name and a
 * context. In both, isPersistent defaults to true.
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels
{
    public interface IOptionFactory
    {
        #region Properties

        string SystemName { get; }

        #endregion //Properties

        #region Methods
        
        T GetOption<T>(OptionIdentifier optId, bool isPersistent = true) where T : OptionBase;

        T GetOption<T>(int elementId, string optionSystemName, string context, bool isPersistent = true) where T : OptionBase;

        #endregion //Methods
    }
}
