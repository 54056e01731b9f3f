/*
 * Carries the final ConnectionResult that a connect strategy reports through EndConnectionEvent.
 */
using System;

namespace Dispatcher.Library.NamedPipes.Strategies.Connect.Events {
  internal class EndConnectionEventArgs : EventArgs {
    public ConnectionResult Result { get; private set; }

    public EndConnectionEventArgs(ConnectionResult result) {
      this.Result = result;
    }
  }
}
