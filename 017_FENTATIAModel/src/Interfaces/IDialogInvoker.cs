/*
 * Dialog owner that exposes its active state and raises activation, deactivation and close events.
 */
using System;

namespace FENTATIA.Model.Interfaces {
    public interface IDialogInvoker {
        Boolean IsActive { get; }
        event EventHandler Activated;
        event EventHandler Closed;
        event EventHandler Deactivated;
    }
}
