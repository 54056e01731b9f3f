/*
 * Wizard page listing signals in a tree whose visibility the user can toggle from a button in each
 * row. Data contexts are set on the first show only, and the involvement flag lives on the wizard
 * view model rather than on the page. A click flips the signal through the Installation singleton
 * and swaps the button image to match. Disposal detaches the tree from its items and bindings.
 */
using System.Windows.Controls;
using System.Windows.Media;

using FENTATIA.UI.Wizards.AddFunction;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Extensions;
using System.Windows;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.Functions.AstronomicalClock.Pages
{
    public partial class Step90FunctionSignalStatus : WizardStepPage, IInvolveable
    {
        private FnViewModel WizardViewModel => (FnViewModel)base.IWizardViewModel;
        private BaseWizardPageViewModel PageViewModel => base.IPageViewModel;
        /// <summary>
        /// Null when the wizard view model is not an AddFnViewModel, because it uses as rather than
        /// a cast.
        /// </summary>
        private AddFnViewModel AddFunctionVM => base.IWizardViewModel as AddFnViewModel;

        public Step90FunctionSignalStatus()
        {
            InitializeComponent();
            UIStepName = UILabels.AvailableOutput.ToLocalizationKey();
            IsCollapsable = true;
            IsCollapsed = true;
            // The page registers itself as its own function item.
            AddFunctionItem(this);
        }

        public bool IsInvolved
        {
            get { return WizardViewModel.Step90IsInvolved; }
            set { WizardViewModel.Step90IsInvolved = value; }
        }

        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();

            // Later shows return here once the data contexts are set.
            if (IsDataBound)
                return;

            treeList.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
            IsDataBound = true;
        }

        protected override void OnBeforeHide()
        {
            base.OnBeforeHide(); 
        }
        public override void OnBeforeAdvancedHide()
        {
        }


        private void btnVisibibility_Click(object sender, RoutedEventArgs e)
        {
            var button = e.Source as Button;

            if (button != null)
            {
                // The signal to toggle comes from the CommandParameter of the routed event's
                // source button; any other parameter type makes the click do nothing.
                var signal = button.CommandParameter as ISignal;
                if (signal != null)
                {
                    if (signal.Visibility == Visibilities.Hidden)
                    {
                        Installation.GetInstance().ShowSignal(signal);
                        // The icon changes only when the original source is itself a Button
                        // holding an Image, and it uses the same enable.png path that the image
                        // converter gives a visible signal.
                        var btnImage = e.OriginalSource as Button;
                        if (btnImage != null)
                        {
                            var source = btnImage.Content as Image;

                            if (source != null)
                            {
                                var imgConverter = new ImageSourceConverter();
                                source.SetValue(Image.SourceProperty, imgConverter.ConvertFromString("pack://application:,,,/UWP.UI;component/Resources/enable.png"));
                            }
                        }
                    }
                    else // Visible
                    {
                        // Any visibility other than Hidden counts as visible, so the signal is
                        // hidden and gets the disabled icon.
                        Installation.GetInstance().HideSignal(signal);
                        var btnImage = e.OriginalSource as Button;
                        if (btnImage != null)
                        {
                            var source = btnImage.Content as Image;

                            if (source != null)
                            {
                                var imgConverter = new ImageSourceConverter();
                                source.SetValue(Image.SourceProperty, imgConverter.ConvertFromString("pack://application:,,,/UWP.UI;component/Resources/disable.png"));
                            }
                        }
                    }
                }
            }

        }

        protected override void OnDispose()
        {
            base.OnDispose();
            // The items are dropped before the bindings are cleared, which detaches the tree from
            // the signal collection.
            treeList.ItemsSource = null;
            BindingOperations.ClearAllBindings(treeList);
            
        }
    }
}
