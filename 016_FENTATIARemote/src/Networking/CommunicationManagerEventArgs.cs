/*
 * Event data for connection state changes: a State, a message for the user, and an error list that
 * starts empty, so HasErrors is false until AddError runs.
 */
using System;
using System.Collections.Generic;


namespace FENTATIA.Remote.Networking
{
    public class CommunicationManagerEventArgs: EventArgs
    {
        public CommunicationManagerEventArgs()
	    {
		    Errors = new List<string>();
	    }
        public enum States { Error, Connected, Disconnected }
        public States State { get; set; }

        public string UserInfoMessage { get; internal set; }

        public bool HasErrors => (Errors.Count > 0);

        public IList<string> Errors { get; private set; }

        public void AddError(string error) {  Errors.Add(error); }
        /// <summary>
        /// Appends Environment.NewLine after every error, including the last, so { "a", "b" } gives
        /// a, newline, b, newline. With no errors it returns an empty string.
        /// </summary>
        public string GetErrorsAsString()
        { 
            var errors = string.Empty; 
            foreach (var error in Errors) errors += error + Environment.NewLine; 
            return errors;
        }
    }
}
