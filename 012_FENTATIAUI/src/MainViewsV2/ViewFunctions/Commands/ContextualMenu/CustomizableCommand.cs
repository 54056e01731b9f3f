/*
 * Bindable wrapper that pairs a CommandBase with a system name and the display data a menu item
 * needs: two glyph strings, localized content and visibility. Every setter compares the new value
 * with the current one, using ordinal comparison for strings and object.Equals for the other
 * references. It raises PropertyChanged only on a real change, so repeated assignments do not
 * refresh bindings. Command and SystemName are set once through private setters in the
 * constructor; the remaining properties have public setters and can change later.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using FENTATIA.Localization.Interfaces;

    public class CustomizableCommand : INotifyPropertyChanged
    {
        private string _systemName;
        private CommandBase _command;
        /// <summary>
        /// IsVisibile and CmdVisibility are separate fields; setting one never updates the other.
        /// </summary>
        private bool _isVisibile;
        private string _largeGlyph;
        private string _glyph;
        private ILocalizationKey _content;
        private Visibility _cmdVisibility;

        public event PropertyChangedEventHandler PropertyChanged;

        public CustomizableCommand(CommandBase cmd, string sysName)
        {
            // These assignments go through the setters and raise PropertyChanged, but nothing can
            // have subscribed yet during construction.
            Command = cmd;
            SystemName = sysName;
        }

        public string SystemName
        {
            get { return _systemName; }
            private set
            {
                // Ordinal equality treats two nulls as equal, so assigning null to a null name
                // raises nothing.
                if (string.Equals(_systemName, value, StringComparison.Ordinal))
                    return;
                _systemName = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SystemName)));
            }
        }

        public CommandBase Command
        {
            get { return _command; }
            private set
            {
                // object.Equals is null-safe and defers to the instance's own Equals, which is
                // reference equality unless overridden.
                if (Equals(_command, value))
                    return;
                _command = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Command)));
            }
        }

        public bool IsVisibile
        {
            get { return _isVisibile; }
            set
            {
                if (_isVisibile == value)
                    return;
                _isVisibile = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsVisibile)));
            }
        }

        public string LargeGlyph
        {
            get { return _largeGlyph; }
            set
            {
                if (string.Equals(_largeGlyph, value, StringComparison.Ordinal))
                    return;
                _largeGlyph = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LargeGlyph)));
            }
        }

        public string Glyph
        {
            get { return _glyph; }
            set
            {
                if (string.Equals(_glyph, value, StringComparison.Ordinal))
                    return;
                _glyph = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Glyph)));
            }
        }

        public ILocalizationKey Content
        {
            get { return _content; }
            set
            {
                if (Equals(_content, value))
                    return;
                _content = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Content)));
            }
        }

        public Visibility CmdVisibility
        {
            get { return _cmdVisibility; }
            set
            {
                if (_cmdVisibility == value)
                    return;
                _cmdVisibility = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CmdVisibility)));
            }
        }

        /// <summary>
        /// Handlers run synchronously on the caller's thread; nothing is marshalled to a dispatcher
        /// here.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
