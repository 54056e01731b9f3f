/*
 * Connects the rule editor control to the RuleEditorViewModel that is grdMain's DataContext, and
 * keeps StateContent in step in both directions. A new value of the StateContent dependency
 * property is pushed into the view model. A StateContent change raised by the view model is
 * written back to the property.
 */
#region Using

using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using System.Windows;
using System.Windows.Markup;
using FENTATIA.UI.Common;

#endregion

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor
{
    #region Control

    public partial class RuleEditorUc
    {
        #region DependencyProperty
        public static readonly DependencyProperty StateContentProperty =
            DependencyProperty.Register("StateContent", typeof(RuleEditorContent), typeof(RuleEditorUc), new PropertyMetadata(null, OnStateContentChanged));
        #endregion


        #region Constructor

        public RuleEditorUc()
        {
            this.InitializeComponent();
            // ViewModel must already be non-null at this point. grdMain's DataContext therefore
            // has to be set during InitializeComponent, or this line throws.
            this.ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }
        #endregion

        #region Properties
        protected RuleEditorViewModel ViewModel
        {
            get { return grdMain.DataContext as RuleEditorViewModel; }
        }

        #endregion

        #region Private Members

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StateContent")
                this.StateContent = ViewModel.StateContent;
        }

        #endregion
        public RuleEditorContent StateContent
        {
            get { return (RuleEditorContent)GetValue(StateContentProperty); }
            set { SetValue(StateContentProperty, value); }
        }

        /// <summary>
        /// The view model's setter ignores null, so clearing this property leaves the earlier
        /// content in the editor. It also returns on the same instance, which ends the round trip
        /// back through OnViewModelPropertyChanged.
        /// </summary>
        private static void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RuleEditorUc).ViewModel.StateContent = (RuleEditorContent)e.NewValue;
        }
    }
    #endregion
}
