/*
 * View with the same logic as FnLiveData. Setting a nonzero FxId binds the FnLiveDataViewModel
 * taken from grdEx1's DataContext to that id. It then subscribes that view model to
 * ReactiveCollector. The class is partial and declares no base type in this part. It still
 * overrides GetObserver, OnBind and OnUnBind, so it relies on the same Bind and GetObserver
 * contract as LiveDataViewBase.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.Reactive;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight
{
    public partial class FnLiveDataNoButtonHeader
    {
        /// <summary>
        /// The default of 0 marks no option, and the change callback skips it.
        /// </summary>
        public static readonly DependencyProperty FxIdProperty =
            DependencyProperty.Register("FxId", typeof(Int32), typeof(FnLiveDataNoButtonHeader), new PropertyMetadata(0, OnFxIdPropertyChanged));


        public FnLiveDataNoButtonHeader()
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
        /// This returns null when grdEx1's DataContext is not an FnLiveDataViewModel.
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
            var view = d as FnLiveDataNoButtonHeader;

            var optionId = Convert.ToInt32(e.NewValue);
            // Setting FxId to 0, or back to 0, returns before any binding or subscription happens.
            if (optionId == 0) return;

            // Binding loads the model first, and only then is the observer registered for live
            // events.
            view.Bind(optionId);
            var observer = view.GetObserver();
            FENTATIA.Model.Reactive.ReactiveCollector.Instance.Subscribe(observer);
        }
    }
}
