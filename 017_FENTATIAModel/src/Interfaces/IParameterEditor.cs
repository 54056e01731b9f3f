/*
 * Binds to one parameter for editing and unbinds from it.
 */
namespace FENTATIA.Model.Interfaces {
    public interface IParameterEditor {
        void Bind(IParameter parameterToEdit);
        void Unbind();
    }
}
