/*
 * Adapts a delegate into an INewInstanceStrategy, so that a pool can create instances through a
 * closure over its own settings.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes.Strategies.NewInstance
{
    using System;

    using Ixritor.Dispatcher.Library.Endpoints.Strategies;
    using Ixritor.Dispatcher.Library.NamedPipes.Interfaces;

    internal class ActionNewInstanceStrategy : INewInstanceStrategy
    {
        private readonly Func<INamedPipeInstance> _newInstanceAction;

        public ActionNewInstanceStrategy(Func<INamedPipeInstance> newInstanceAction) {
            this._newInstanceAction = newInstanceAction;
        }

        public INamedPipeInstance CreateNewInstance() {
            // A null delegate yields null instead of an instance.
            return this._newInstanceAction?.Invoke();
        }
    }
}
