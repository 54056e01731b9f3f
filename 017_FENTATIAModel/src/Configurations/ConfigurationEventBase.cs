/*
 * Abstract named event that also carries a Begin or End state, which subclasses may change after
 * construction.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Configurations
{
    public abstract class ConfigurationEventBase: BaseEventModel
    {
        public ConfigurationEventBase(string name, States state) : base(name)
        {
            State = state;
        }

        public enum States
        {
            Begin,
            End
        }

        public States State { get; protected set; }
    }
}
