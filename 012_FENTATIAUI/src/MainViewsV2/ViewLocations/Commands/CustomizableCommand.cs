using System;
using System.ComponentModel;
using System.Windows;
using FENTATIA.Localization.Interfaces;
using FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands
{
    /// <summary>
    /// A menu or toolbar entry that pairs a CommandBase with its display data. Each setter raises
    /// PropertyChanged only when the value really changes, so assigning the same value again does
    /// not refresh bindings.
    /// </summary>
    public class CustomizableCommand : INotifyPropertyChanged
    {
        private string systemName;

        private CommandBase command;

        private bool isVisible;

        private string largeGlyph;

        private string glyph;

        private ILocalizationKey content;

        private Visibility cmdVisibility;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Command and SystemName can only be set here because their setters are private. No
        /// handler can be attached yet, so the notifications raised here reach no one.
        /// </summary>
        public CustomizableCommand(CommandBase cmd, string sysName)
        {
            Command = cmd;
            SystemName = sysName;
        }

        /// <summary>
        /// System name identifier for the command. Used to localize the command
        /// when the command appears in menus, combo boxes, etc.
        /// and as an index in the administration section
        /// </summary>
        public string SystemName
        {
            get
            {
                return systemName;
            }
            private set
            {
                // The comparison is ordinal, so names that differ only in case count as different
                // and raise a notification.
                if (string.Equals(systemName, value, StringComparison.Ordinal))
                {
                    return;
                }
                systemName = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SystemName)));
            }
        }


        /// <summary>
        /// ICommand associated with the command. This command will be called when 
        /// the command is started
        /// </summary>
        public CommandBase Command
        {
            get
            {
                return command;
            }
            private set
            {
                // object.Equals treats two nulls as equal. Otherwise the command type's own
                // equality decides whether this counts as a change.
                if (Equals(command, value))
                {
                    return;
                }
                command = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Command)));
            }
        }


        /// <summary>
        /// Determines if the command will appear in the menu/toolbar or not
        /// </summary>
        public bool IsVisibile
        {
            get
            {
                return isVisible;
            }
            set
            {
                if (isVisible == value)
                {
                    return;
                }
                isVisible = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsVisibile)));
            }
        }


        /// <summary>
        /// Path for a large iconografy to show in the menu/toolbar
        /// </summary>
        public string LargeGlyph
        {
            get
            {
                return largeGlyph;
            }
            set
            {
                if (string.Equals(largeGlyph, value, StringComparison.Ordinal))
                {
                    return;
                }
                largeGlyph = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LargeGlyph)));
            }
        }


        /// <summary>
        /// Path for a small iconografy to show in a menu
        /// </summary>
        public string Glyph
        {
            get
            {
                return glyph;
            }
            set
            {
                if (string.Equals(glyph, value, StringComparison.Ordinal))
                {
                    return;
                }
                glyph = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Glyph)));
            }
        }


        /// <summary>
        /// Tag to localize a Content for a menu, toolbar, etc
        /// </summary>
        public ILocalizationKey Content
        {
            get
            {
                return content;
            }
            set
            {
                // object.Equals is used, so a key type with value equality skips the notification
                // for an equal key even if it is a different instance.
                if (Equals(content, value))
                {
                    return;
                }
                content = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Content)));
            }
        }


        /// <summary>
        /// Visibility status of the command
        /// </summary>
        public Visibility CmdVisibility
        {
            get
            {
                return cmdVisibility;
            }
            set
            {
                if (cmdVisibility == value)
                {
                    return;
                }
                cmdVisibility = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CmdVisibility)));
            }
        }


        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the check and the call cannot cause a null dereference.
            var handler = PropertyChanged;
            if (handler != null) handler(this, eventArgs);
        }
    }
}
