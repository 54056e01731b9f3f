/*
 * Fallback factory that wraps an event model in plain BaseEventArgs and ignores the filter name;
 * the observable uses it when no registered factory returns arguments.
 */
namespace FENTATIA.Events {
  public interface IFactoryEventArgs {
    string SystemName { get; }
    IEventArgs GetEventArgs(IEventModel evtModel, string filterSystemName);
  }

  internal class DefaultFactoryEventArgs : IFactoryEventArgs {
    public DefaultFactoryEventArgs() {
      SystemName = "UWP.Events.FactoryEventArgs.Default";
    }
    public IEventArgs GetEventArgs(IEventModel evtModel, string filterSystemName) {
      return new BaseEventArgs(evtModel);
    }
    public string SystemName { get; protected set; }
  }
}
