/*
 * Obsolete collection that delivers CollectionChanged itself, one subscriber at a time. Handlers
 * owned by a WPF object on another thread are reached through that object's Dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Threading;

namespace FENTATIA.UI.Common
{
    /// <summary>
    /// Thread safe Oservable Collection.
    /// </summary>
    /// <typeparam name="T">The Type.</typeparam>
    [Obsolete("Sostituita da AsyncObservableCollection")]
    public class MTObservableCollection<T> : ObservableCollection<T>
    {
        #region methods

        /// <summary>
        /// Overriding the event keeps subscribers in this class's own delegate, which
        /// OnCollectionChanged walks handler by handler.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler h = CollectionChanged;
            if (h != null)
            {
                foreach (NotifyCollectionChangedEventHandler nh in h.GetInvocationList())
                {
                    if (nh.Target is DispatcherObject dispatcherObject)
                    {
                        System.Windows.Threading.Dispatcher context = dispatcherObject.Dispatcher;
                        if (context != null && !context.CheckAccess())
                        {
                            // An off-thread handler gets a queued Reset at DataBind priority
                            // instead of e, so it re-reads the whole list when the queued call
                            // runs. All other handlers are called inline with e.
                            context.BeginInvoke(new Action(() => nh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset))), DispatcherPriority.DataBind);
                            continue;
                        }
                    }
                    nh(this, e);
                }
            }
        }

        #endregion methods
    }
}
