/*
 * Collects log entries tagged for user notification and shows the notification window the first
 * time such an entry arrives. The view model registers itself with LogViewModelManager, except in
 * the designer. The base class calls GetItemViewModel to wrap each event and TagsMatch to decide
 * whether the entry is kept. RemoveObserver and Dispose detach it again.
 */
using NLog;
using FENTATIA.UI.Logs;
using System;
using System.Windows;
using System.ComponentModel;

namespace FENTATIA.UI.Windows.UserNotifyLog
{

    
    public class UserNotifyLogViewModel : BaseUserControlViewModel<UserNotifyLogEventInfoViewModel>
    {
        #region Private Fields

        private string _windowTitle;
        /// <summary>
        /// Starts as Hidden, and TagsMatch switches it to Visible.
        /// </summary>
        private Visibility _windowVisibility;

        /// <summary>
        /// One-shot flag: true until the first tagged entry has made the window visible.
        /// </summary>
        private bool _notifyWindowVisibility;
        #endregion

        #region Public Properties

        public string WindowTitle
        {
            get => _windowTitle;
            set
            {
                var oldValue = _windowTitle;

                // The ordinal comparison means that a change in case alone still counts as a new
                // title and raises PropertyChanged.
                if (string.Equals(oldValue, value, StringComparison.Ordinal))
                    return;

                _windowTitle = value;

                OnPropertyChanged(nameof(WindowTitle));
            }
        }

        public Visibility WindowVisibility
        {
            get => _windowVisibility;

            set
            {
                var oldValue = _windowVisibility;

                if (oldValue == value)
                    return;

                _windowVisibility = value;
                OnPropertyChanged(nameof(WindowVisibility));
            }
        }

        #endregion

        public UserNotifyLogViewModel()
        {
            Name = nameof(UserNotifyLogViewModel);

            WindowVisibility = Visibility.Hidden;
            _notifyWindowVisibility = true;
            // A throwaway DependencyObject is used only to ask whether the code runs in the
            // designer, so the designer never registers with the singleton manager.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LogViewModelManager.Instance.AddObserver(this);
            }
        }

        protected override UserNotifyLogEventInfoViewModel GetItemViewModel(LogEventInfo logItemToPublish)
        {
            return new UserNotifyLogEventInfoViewModel(logItemToPublish);
        }

        protected override bool TagsMatch(UserNotifyLogEventInfoViewModel vm)
        {
            // nameof yields "UserNotifyLog", so the match looks for the substring "
            // :UserNotifyLog;" inside the entry's tags, spaces and punctuation included.
            string stringTag = $" :{nameof(UserNotifyLog)};";
            bool isTag = vm.Tags.Contains(stringTag);

            // The window is made visible only on the first match. If the user later hides it,
            // further tagged entries do not show it again.
            if (_notifyWindowVisibility && isTag)
            {
                WindowVisibility = Visibility.Visible;
                _notifyWindowVisibility = false;
            }

            return isTag;
        }

        public void RemoveObserver()
        {
            LogViewModelManager.Instance.RemoveObserver(this);
        }

        /// <summary>
        /// Detaches from the manager before base disposal, so no further entries reach a disposed
        /// instance.
        /// </summary>
        public override void Dispose()
        {
            RemoveObserver();
            base.Dispose();
        }
    }
}
