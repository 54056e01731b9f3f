using SxTOOL.Commands;
using System;
using FENTATIA.Localization.Interfaces;

namespace SxTOOL.Commands
{
    /// <summary>
    /// Wraps a command together with its display settings and notifies property changes.
    /// </summary>
    public class CustomizableCommand : System.ComponentModel.INotifyPropertyChanged
    {
        #region Attributes

        /// <summary>
        /// Each public setter writes its field only when the value differs, and only then raises
        /// PropertyChanged for that property.
        /// </summary>
        private string systemName;
        private CommandBase command;
        /// <summary>
        /// The spelling matches the public IsVisibile property and its
        /// CustomizableCommandPropertyName entry.
        /// </summary>
        private bool isVisibile;
        private string largeGlyph;
        private string glyph;
        private ILocalizationKey content;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the value of a property is changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterized constructors
        /// </summary>
        /// <param name="cmd">Command to be executed</param>
        /// <param name="sysName">Command private name</param>
        public CustomizableCommand(CommandBase cmd, string sysName)
        {
            // PropertyChanged is raised here during construction, before any handler can be
            // attached, so these calls in effect only set the fields.
            this.Command = cmd;
            this.SystemName = sysName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Command private name
        /// </summary>
        public string SystemName
        {
            get
            {
                return this.systemName;
            }
            // The setter is private, so the name is fixed when the wrapper is built.
            private set
            {
                // Uses an ordinal comparison, so names that differ only in case count as a change.
                if (!string.Equals(this.systemName, value, StringComparison.Ordinal))
                {
                    this.systemName = value;
                    this.RaisePropertyChanged(CustomizableCommandPropertyName.SystemName);
                }
            }
        }

        /// <summary>
        /// Command to be executed
        /// </summary>
        public CommandBase Command
        {
            get
            {
                return this.command;
            }
            // The setter is private, so the wrapped command cannot be swapped after construction.
            private set
            {
                // object.Equals accepts null on either side, so a null command is stored without
                // error.
                if (!object.Equals(this.command, value))
                {
                    this.command = value;
                    this.RaisePropertyChanged(CustomizableCommandPropertyName.Command);
                }
            }
        }

        /// <summary>
        /// Indicates if a control should be displayed
        /// </summary>
        public bool IsVisibile
        {
            get
            {
                return this.isVisibile;
            }
            set
            {
                if (this.isVisibile != value)
                {
                    this.isVisibile = value;
                    this.RaisePropertyChanged(CustomizableCommandPropertyName.IsVisibile);
                }
            }
        }

        /// <summary>
        /// Image in large size
        /// </summary>
        public string LargeGlyph
        {
            get
            {
                return this.largeGlyph;
            }
            set
            {
                if (!string.Equals(this.largeGlyph, value, StringComparison.Ordinal))
                {
                    this.largeGlyph = value;
                    this.RaisePropertyChanged(CustomizableCommandPropertyName.LargeGlyph);
                }
            }
        }

        /// <summary>
        /// Image in medium size
        /// </summary>
        public string Glyph
        {
            get
            {
                return this.glyph;
            }
            set
            {
                if (!string.Equals(this.glyph, value, StringComparison.Ordinal))
                {
                    this.glyph = value;
                    this.RaisePropertyChanged(CustomizableCommandPropertyName.Glyph);
                }
            }
        }

        /// <summary>
        /// Content displayed by the button
        /// </summary>
        public ILocalizationKey Content
        {
            get
            {
                return this.content;
            }
            set
            {
                if (!object.Equals(this.content, value))
                {
                    this.content = value;
                    this.RaisePropertyChanged(CustomizableCommandPropertyName.Content);
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Notifies that a property has changed.
        /// </summary>
        /// <param name="eventArgs">The event arguments.</param>
        protected void RaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            // Copied into a local so that a handler removed on another thread between the check
            // and the call cannot cause a null invocation.
            var propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, eventArgs);
            }
        }

        #endregion
    }
}
