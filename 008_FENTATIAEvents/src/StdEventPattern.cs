/*
 * Public event contracts: a model identified by its system name, and event arguments that carry
 * the model whose SystemName filters compare against.
 */
namespace FENTATIA.Events {
  public interface IEventModel {
    string SystemName { get; }
  }

  public abstract class BaseEventModel : IEventModel {
    protected BaseEventModel(string sysName) {
      SystemName = sysName;
    }
    public string SystemName { get; protected set; }
  }

  public interface IEventArgs {
    IEventModel Event { get; }
  }

  public class BaseEventArgs : IEventArgs {
    public BaseEventArgs(IEventModel eventModel) {
      Event = eventModel;
    }
    public IEventModel Event { get; private set; }
  }

}
