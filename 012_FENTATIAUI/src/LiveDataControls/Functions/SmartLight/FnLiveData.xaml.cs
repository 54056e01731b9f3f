/*
 * WPF view that shows live data for one function option. Setting FxId binds the view model held in
 * grdEx1's DataContext to that id and then subscribes it to ReactiveCollector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.Reactive;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight
{
    public partial class FnLiveData : LiveDataViewBase
    {
        
        /// <summary>
        /// The default of 0 means no option, and the change callback ignores it.
        /// </summary>
        public static readonly DependencyProperty FxIdProperty =
            DependencyProperty.Register("FxId", typeof(Int32), typeof(FnLiveData), new PropertyMetadata(0, OnFxIdPropertyChanged));


        public FnLiveData()
        : base()
        {
            InitializeComponent();
        }

        public override IReactiveObserver GetObserver() { return this.ViewModel; }
        protected override void OnBind(int uniqueId)
        {
            ViewModel.Bind(uniqueId);
        }

        protected override void OnUnBind()
        {
            ViewModel.UnBind();
        }

        /// <summary>
        /// This is null when grdEx1's DataContext is not an FnLiveDataViewModel.
        /// </summary>
        protected FnLiveDataViewModel ViewModel
        {
            get { return grdEx1.DataContext as FnLiveDataViewModel; }
        }

        public int FxId
        {
            get
            {
                return (int)GetValue(FxIdProperty);
            }

            set
            {
                SetValue(FxIdProperty, value);
            }
        }

        private static void OnFxIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as FnLiveData;

            var optionId   = Convert.ToInt32(e.NewValue);
            // Zero is the registered default and is treated as unset, so the view is neither bound
            // nor subscribed.
            if (optionId == 0) return;

            // Binding comes first so the observer already holds its model when ReactiveCollector
            // starts delivering events. This runs on every change to a nonzero value.
            view.Bind(optionId);
            var observer = view.GetObserver();
            FENTATIA.Model.Reactive.ReactiveCollector.Instance.Subscribe(observer);
        }
    }
}
