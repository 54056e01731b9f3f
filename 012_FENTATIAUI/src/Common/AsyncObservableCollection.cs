/*
 * Keeps an ObservableCollection's changes and CollectionChanged notifications on the
 * SynchronizationContext captured at construction. Every mutating override and OnCollectionChanged
 * go through ExecuteOnSyncContext, which runs the work inline, sends it synchronously to the
 * captured context, or drops it. IsClosing blocks all further changes. IsNotificationEnabled mutes
 * CollectionChanged so that AddRange can add many items and raise a single Reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;

namespace FENTATIA.UI.Common
{
    /// <summary>
    /// AsyncObservableCollection
    /// </summary>
    /// <typeparam name="T">AsyncObservableCollection</typeparam>
    public class AsyncObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Taken from the constructing thread. It is null when that thread has no context, and
        /// calls then fall back to the caller's context.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;
        public bool IsClosing
        {
            get => _isClosing;
            set
            {
                if (IsClosing == value)
                {
                    return;
                }

                _isClosing = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsClosing)));
            }
        }
        bool _isClosing;
        public bool IsNotificationEnabled
        {
            get => _isNotificationEnabled;
            set
            {
                if (IsNotificationEnabled == value)
                {
                    return;
                }

                _isNotificationEnabled = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsNotificationEnabled)));
            }
        }
        bool _isNotificationEnabled;
        public AsyncObservableCollection()
        {
            IsClosing = false;
            IsNotificationEnabled = true;
        }

        public AsyncObservableCollection(IEnumerable<T> list) : base(list)
        {
            IsClosing = false;
            IsNotificationEnabled = true;
        }

        private void ExecuteOnSyncContext(Action action)
        {
            // While closing, the action is discarded: the item is neither inserted or removed nor
            // queued for later.
            if (IsClosing)
            {
                return;
            }
            // This is also true when both are null, so a collection built without a context runs
            // on whichever thread calls it.
            if (SynchronizationContext.Current == _synchronizationContext)
            {
                // Execute the CollectionChanged on the current context
                action();
            }
            else
            {
                // Post the CollectionChanged on the creator context
                if (_synchronizationContext != null)
                {
                    // Send blocks the caller until the action completes on the creator context.
                    // The base method's own OnCollectionChanged call then re-enters this method
                    // from there.
                    _synchronizationContext.Send(_ => action(), null);
                }
                else
                {
                    // We're in a different thread from which the context is created without async sync => process event
                    if (SynchronizationContext.Current != null)
                    {
                        SynchronizationContext.Current.Send(_ => action(), null);
                    }
                }
            }
        }
        protected override void InsertItem(int index, T item)
        {
            ExecuteOnSyncContext(() => base.InsertItem(index, item));
        }

        protected override void RemoveItem(int index)
        {
            ExecuteOnSyncContext(() => base.RemoveItem(index));
        }

        protected override void SetItem(int index, T item)
        {
            ExecuteOnSyncContext(() => base.SetItem(index, item));
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            ExecuteOnSyncContext(() => base.MoveItem(oldIndex, newIndex));
        }

        protected override void ClearItems()
        {
            ExecuteOnSyncContext(() => base.ClearItems());
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // When disabled, the event is dropped, though the base class still raises
            // PropertyChanged for Count and the indexer.
            if (IsNotificationEnabled)
            {
                ExecuteOnSyncContext(() => base.OnCollectionChanged(e));
            }
        }

        public void AddRange(IEnumerable<T> enumerable)
        {
            IsNotificationEnabled = false;
            foreach (T item in enumerable)
            {
                // base.Add still reaches the overridden InsertItem, so each item is marshalled and
                // only its notification is muted. If enumeration throws, the flag stays false and
                // no Reset follows.
                base.Add(item);
            }
            IsNotificationEnabled = true;
            RefreshBoundData();
        }

        public void RefreshBoundData()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
