/*
 * Carries no data of its own beyond what BaseTaskParameters provides.
 */
namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery
{
    internal class StopParameters : BaseTaskParameters
    {
        public StopParameters()
        {
        }
    }
}
