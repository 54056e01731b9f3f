/*
 * Base control for live-data views. The public Bind, UnBind and Dispose methods forward to
 * protected virtual hooks that do nothing unless a subclass overrides them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Reactive;

namespace FENTATIA.UI.LiveDataControls
{
    public class LiveDataViewBase : UserControl, IDisposable, IReactiveView
    {
        public LiveDataViewBase()
        {

        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }

        public void Bind(int uniqueId)
        {
            OnBind(uniqueId);
        }
        public void UnBind()
        {
            OnUnBind();
        }

        protected virtual void OnBind(int uniqueId)
        {
        }
        protected virtual void OnUnBind()
        {
        }

        /// <summary>
        /// By default the DataContext is the observer. This returns null when the DataContext does
        /// not implement IReactiveObserver.
        /// </summary>
        public virtual IReactiveObserver GetObserver()
        {
            return this.DataContext as IReactiveObserver;
        }
    }
}
