/*
 * Stores the sub-project index for sub-project events; IsValid is false only for index -1, so any
 * other value counts as valid.
 */
namespace FENTATIA.Model.Configurations.Events
{
    public abstract class SubProjectEventBase : ConfigurationEventBase
    {
        public SubProjectEventBase(string name, int subProjId, States state) : base(name, state)
        {
            this.SubProjectIndex = subProjId;
        }

        public int SubProjectIndex { get; private set; }

        public bool IsValid => this.SubProjectIndex != -1;
    }
}
