/*
 * Empty base type shared by command action classes that define their JSON properties.
 */
namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    public class BaseAction
    {
    }
}
