/*
 * Base for log list view models that receive NLog events as observers and keep at most 1000 of
 * them. Publish asks the subclass to wrap each event in a row view model, lets TagsMatch drop it,
 * and appends it to PublishedItems, evicting the oldest entry once the cap is reached. Reset and
 * Dispose both empty the list. The Name set by a subclass is what LogViewModelManager uses to tell
 * observers apart.
 */
using System.ComponentModel;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Logs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using FENTATIA.UI.Common;

    public abstract class BaseUserControlViewModel<T> : ILogObserver, IResettable, INotifyPropertyChanged
        where T : BaseLogEventInfoViewModel
    {
        protected BaseUserControlViewModel()
        {
            // PublishedItems has a private setter and is assigned only here, so Publish, Reset and
            // Dispose always work on this collection.
            PublishedItems = new AsyncObservableCollection<T>();
        }

        private string[] _mandatoryTags;

        private string[] _optionalTags;

        private string[] _avoidTags;

        public string[] MandatoryTags
        {
            get { return _mandatoryTags; }
            private set
            {
                // Equals on arrays compares references, so assigning a new array with the same
                // contents still raises MandatoryTags. The other two tag setters behave the same
                // way.
                if (Equals(_mandatoryTags, value))
                {
                    return;
                }

                _mandatoryTags = value;
                OnPropertyChanged("MandatoryTags");
            }
        }

        public string[] OptionalTags
        {
            get { return _optionalTags; }
            private set
            {
                if (Equals(_optionalTags, value))
                {
                    return;
                }

                _optionalTags = value;
                OnPropertyChanged("OptionalTags");
            }
        }

        public string[] AvoidTags
        {
            get { return _avoidTags; }
            private set
            {
                if (Equals(_avoidTags, value))
                {
                    return;
                }

                _avoidTags = value;
                OnPropertyChanged("AvoidTags");
            }
        }

        /// <summary>
        /// The row is built before filtering because TagsMatch inspects the row view model, not the
        /// raw event.
        /// </summary>
        public virtual void Publish(NLog.LogEventInfo published)
        {
            var itemToPublish = GetItemViewModel(published);
            if (!TagsMatch(itemToPublish))
            {
                return;
            }

            // Items are stored only while a WPF Application exists. Without one, events that pass
            // the filter are still dropped.
            if (Application.Current != null)
            {
                // Example with 1000 items: the first (oldest) is removed, leaving 999, and the new
                // one brings the count back to 1000. Publish therefore never grows the list past
                // the cap.
                if (PublishedItems.Count >= 1000)
                {
                    PublishedItems.Remove(PublishedItems.ElementAt(0));
                }

                PublishedItems.Add(itemToPublish);
            }
        }

        #region Properties

        #region PublishedItems

        private ICollection<T> _publishedItems;

        public ICollection<T> PublishedItems
        {
            get { return _publishedItems; }
            private set
            {
                if (Equals(_publishedItems, value))
                {
                    return;
                }

                _publishedItems = value;
                OnPropertyChanged("PublishedItems");
            }
        }

        #endregion

        #endregion

        protected abstract T GetItemViewModel(NLog.LogEventInfo logItemToPublish);

        /// <summary>
        /// The default filter accepts every row; override it to apply tag rules.
        /// </summary>
        protected virtual bool TagsMatch(T vm)
        {
            return true;
        }

        #region Name

        private string _name;

        /// <summary>
        /// LogViewModelManager.AddObserver ignores an observer whose Name equals one already
        /// registered, so each instance needs a distinct Name to be added.
        /// </summary>
        public string Name
        {
            get => _name;
            protected set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                {
                    return;
                }

                _name = value;
                OnPropertyChanged("Name");
            }
        }

        #endregion

        public void Reset()
        {
            PublishedItems.Clear();
        }

        /// <summary>
        /// Disposal only clears the published rows; it does not unregister the observer from
        /// LogViewModelManager.
        /// </summary>
        public virtual void Dispose()
        {
            Reset();
        }

        #region Methods

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
