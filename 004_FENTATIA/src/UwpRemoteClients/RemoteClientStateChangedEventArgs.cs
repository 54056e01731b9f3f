/*
 * Event data that RemoteClient raises through StateChanged: a state, a whole percentage and a
 * message. Error comes with 0 percent, and Feedback comes with the last progress; only State can
 * be changed later.
 */
using System;

namespace FENTATIA.UwpRemoteClients
{
    public class RemoteClientStateChangedEventArgs : EventArgs
    {
        public RemoteClientStateChangedEventArgs(States state, int percentage, string errorInfo)
        {
            State = state;
            ErrorInfo = errorInfo;
            Percentage = percentage;
        }

        public enum States
        {
            Feedback = 0,
            Terminated = 1,
            Error = 2
        }

        public States State { get; set; }

        public string ErrorInfo { get; }

        public int Percentage { get; }

    }
}
