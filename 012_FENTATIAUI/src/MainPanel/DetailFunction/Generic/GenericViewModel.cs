/*
 * Adds nothing to DetailFunctionBase, so this view gets only base behaviour.
 */
namespace FENTATIA.UI.MainPanel.DetailFunction.Generic
{
    public class GenericViewModel : DetailFunctionBase
    {
    }
}
