/*
 * Wraps a delegate as an instance factory. Each CreateNewInstance call runs the delegate again,
 * and a null delegate makes it return null.
 */
using System;
using Dispatcher.Library.NamedPipes.Interfaces;

namespace Dispatcher.Library.NamedPipes.Strategies.NewInstance {
  internal class ActionNewInstanceStrategy(Func<INamedPipeInstance>? newInstanceAction) : INewInstanceStrategy {
    private readonly Func<INamedPipeInstance>? _newInstanceAction = newInstanceAction;

    public INamedPipeInstance? CreateNewInstance() => _newInstanceAction?.Invoke();
  }
}
