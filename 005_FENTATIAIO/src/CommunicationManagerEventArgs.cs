using System;
using System.Collections.Generic;

namespace FENTATIA.IO
{
    using RemoteCommands.BaseCommand;

    /// <summary>
    /// Custom comunication manager event arguments, considering Errors to be a list of string and a command which is coresponding. 
    /// </summary>
    public class CommunicationManagerEventArgs : EventArgs
    {
        /// <summary>
        /// States enumeration for the communication state.
        /// </summary>
        public enum States
        {
            /// <summary>An enum value for error state</summary>
            Error,

            /// <summary>An enum value for connected state</summary>
            Connected,

            /// <summary>An enum value for disconnected state</summary>
            Disconnected
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationManagerEventArgs"/> class.
        /// </summary>
        public CommunicationManagerEventArgs()
        {
            // Errors starts as an empty list, so HasErrors and GetErrorsAsString work before any
            // error is added.
            this.Errors = new List<string>();
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public States State { get; set; }
        
        /// <summary>
        /// Gets the user info message.
        /// </summary>
        /// <value>The user info message.</value>
        public string UserInfoMessage { get; internal set;  }

        /// <summary>
        /// Gets a value indicating whether has errors.
        /// </summary>
        /// <value><c>true</c> if has errors; otherwise, <c>false</c>.</value>
        public bool HasErrors
        {
            // This is true once any error has been added; the State property is not consulted.
            get { return this.Errors.Count > 0; }
        }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        public IList<string> Errors { get; private set; }

        /// <summary>
        /// Gets the command.
        /// </summary>
        public BaseCommand Command { get; internal set; }

        /// <summary>
        /// Adds the error.
        /// </summary>
        /// <param name="error">The error.</param>
        public void AddError(string error)
        {
            this.Errors.Add(error);
        }

        /// <summary>
        /// Gets the errors as string.
        /// </summary>
        /// <returns>The errors as string.</returns>
        public string GetErrorsAsString()
        {
            var errors = string.Empty;
            foreach (string error in this.Errors)
            {
                // Each error is followed by a newline, so two errors give "a\r\nb\r\n" on Windows
                // and an empty list gives an empty string.
                errors += error + Environment.NewLine;
            }

            return errors;
        }
    }
}
