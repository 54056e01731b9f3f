/*
 * Wizard page listing the available output signals in a tree. Each row has a button that toggles
 * the signal's visibility in the Installation singleton. The page starts collapsed and binds the
 * tree and header to the shared FnViewModel once, on first show. The click handler changes model
 * state and swaps the button icon directly, using the same URIs as the image converter. OnDispose
 * detaches the tree's items and bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using FENTATIA.DataAccess;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages {
    /// <summary>
    /// Interaction logic for Step90FunctionSignalStatus.xaml
    /// </summary>
    public partial class Step90FunctionSignalStatus : WizardStepPage, IInvolveable {

        #region ViewModel

        private FnViewModel WizardViewModel {
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        private BaseWizardPageViewModel PageViewModel {
            get { return this.IPageViewModel; }
        }

        private FENTATIA.UI.Wizards.AddFunction.AddFnViewModel AddFunctionVM {
            get { return this.IWizardViewModel as FENTATIA.UI.Wizards.AddFunction.AddFnViewModel; }
        }

        #endregion

        #region IInvolveable

        public bool IsInvolved {
            get { return this.WizardViewModel.Step90IsInvolved; }
            set { this.WizardViewModel.Step90IsInvolved = value; }
        }

        #endregion

        #region Constructors

        public Step90FunctionSignalStatus() {
            this.InitializeComponent();

            this.UIStepName = UILabels.AvailableOutput.ToLocalizationKey();
            this.IsCollapsable = true;
            // Starts collapsed, unlike the other steps, which only take a collapsable flag.
            this.IsCollapsed = true;
            this.AddFunctionItem( this );
        }

        #endregion

        #region Methods

        protected override void OnBeforeShow() {
            base.OnBeforeShow();

            // IsDataBound makes the binding below run only on the first show.
            if ( this.IsDataBound ) return;
            this.treeList.DataContext = this.WizardViewModel;
            this.uwpHeader.DataContext = this.WizardViewModel;
            this.IsDataBound = true;
        }

        protected override void OnBeforeHide() {
            base.OnBeforeHide();
        }

        public override void OnBeforeAdvancedHide() {

        }

        private void btnVisibibility_Click( object sender, RoutedEventArgs e ) {
            // The signal is read from the CommandParameter of e.Source, the button that handled
            // the routed Click event.
            var btnSender = e.Source as Button;

            if ( btnSender != null ) {
                var signal = btnSender.CommandParameter as ISignal;
                if ( signal != null ) {

                    if ( signal.Visibility == FENTATIA.Model.Common.Visibilities.Hidden ) {
                        // Showing the signal changes the Installation model. The icon is then
                        // updated by hand, without waiting for the converter.
                        Installation.GetInstance().ShowSignal( signal );

                        // The icon swap happens only when OriginalSource is itself a Button whose
                        // Content is an Image. Otherwise the model still changes but the image is
                        // left as it was.
                        var but = e.OriginalSource as Button;

                        if ( but != null ) {
                            var im = but.Content as Image;
                            if ( im != null ) {
                                var src = new ImageSourceConverter();
                                // ImageSourceConverter turns the pack URI string into an
                                // ImageSource for the Image's Source property.
                                im.SetValue( Image.SourceProperty, src.ConvertFromString( "pack://application:,,,/UWP.UI;component/Resources/enable.png" ) );
                            }
                        }
                    }
                    else {
                        // Hiding mirrors the show branch: the model is updated first, then the
                        // button shows the disable icon.
                        Installation.GetInstance().HideSignal( signal );
                        var but = e.OriginalSource as Button;

                        if ( but != null ) {
                            var im = but.Content as Image;
                            if ( im != null ) {
                                var src = new ImageSourceConverter();
                                im.SetValue( Image.SourceProperty, src.ConvertFromString( "pack://application:,,,/UWP.UI;component/Resources/disable.png" ) );
                            }
                        }
                    }
                }
            }
        }

        protected override void OnDispose() {
            base.OnDispose();

            // Clearing ItemsSource and all bindings on the tree drops its references to the
            // collections and the view model when the page is disposed.
            treeList.ItemsSource = null;
            BindingOperations.ClearAllBindings( this.treeList );
        }

        #endregion
    }
}
