/*
 * Mirrors the TagContent dependency property and the TagContent of the TagSelectorViewModel in
 * grdMain's DataContext in both directions. Setting the dependency property pushes the value into
 * the view model, and a TagContent change notified by the view model writes it back; WPF skips the
 * changed callback for an equal value, which ends the round trip.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;

namespace FENTATIA.UI.Controls.LogComponents.TagSelector
{
    /// <summary>
    /// Interaction logic for TagSelectorUc.xaml
    /// </summary>
    public partial class TagSelectorUc : UserControl
    {
        #region DependencyProperty

        public static readonly DependencyProperty TagContentProperty =
            DependencyProperty.Register("TagContent", typeof(TagSelectorContent), typeof(TagSelectorUc), new PropertyMetadata(null, OnTagContentChanged));
        

        #endregion

        #region DependencyProperty Methods
        /// <summary>
        /// Assumes d is a TagSelectorUc whose view model exists; otherwise the dereference throws.
        /// </summary>
        private static void OnTagContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TagSelectorUc).ViewModel.TagContent = (TagSelectorContent)e.NewValue;
        }

        #endregion

        #region Constructors
        public TagSelectorUc()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates grdMain; if its DataContext is not a
            // TagSelectorViewModel, ViewModel is null and this line throws.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        #endregion
        #region Common Properties

        protected TagSelectorViewModel ViewModel
        {
            get
            {
                return grdMain.DataContext as TagSelectorViewModel;
            }
        }

        #endregion

        #region Action Events

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TagContent")
            {
                TagContent = ViewModel.TagContent;
            }
        }
        #endregion

        #region Properties

        public TagSelectorContent TagContent
        {
            get { return (TagSelectorContent)GetValue(TagContentProperty); }
            set { SetValue(TagContentProperty, value); }
        }
        #endregion
    }
}
