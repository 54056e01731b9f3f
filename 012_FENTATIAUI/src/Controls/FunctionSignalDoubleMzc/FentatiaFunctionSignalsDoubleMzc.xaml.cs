/*
 * Code-behind for a control that shows two signal grids whose vertical scrolling is kept in step.
 * The constructor builds the pair view model from the two grids' own view models and sets it as
 * the DataContext. On every layout pass it looks up each grid's inner data presenter, names its
 * scroll owner and re-attaches a single ScrollChanged handler. That handler copies the vertical
 * offset of whichever viewer scrolled onto the other.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Controls.FunctionSignalDoubleMzc
{
    public partial class FENTATIAFunctionSignalsDoubleMzc : UserControl
    {
        public List<int> ModuleIdToCheckFirst;

        public List<int> ModuleIdToCheckSecond;

        public bool IsDatabaseFunction;

        /// <summary>
        /// Found again on every layout pass; it is null while the grid's presenter can't be
        /// located.
        /// </summary>
        private IScrollInfo TopScrollElement { get; set; }

        private IScrollInfo BottomScrollElement { get; set; }

        public bool IgnoreDeleteKey { get; set; }

        public FENTATIAFunctionSignalsDoubleMzc()
        {
            InitializeComponent();
            IgnoreDeleteKey = false;
            LayoutUpdated += MainWindow_LayoutUpdated;
            DataContext = new FentatiaFunctionSignalDoubleMzcViewModel(GrdSignalsFirst.ViewModel, GrdSignalsSecond.ViewModel);
        }

        public void SetTitle(string titleFirst, string titleSecond)
        {
            LblFirstTitle.Content = titleFirst;
            LblSecondTitle.Content = titleSecond;

        }

        private void MainWindow_LayoutUpdated(object sender, System.EventArgs e)
        {
            // Searches the grid for the element named PART_ScrollContentPresenter and then for a
            // DataPresenter under it; the as cast leaves null if none is found.
            TopScrollElement = LayoutHelper.FindElement(LayoutHelper.FindElementByName(GrdSignalsFirst, "PART_ScrollContentPresenter"), el => el is DataPresenter) as DataPresenter;
            BottomScrollElement = LayoutHelper.FindElement(LayoutHelper.FindElementByName(GrdSignalsSecond, "PART_ScrollContentPresenter"), el => el is DataPresenter) as DataPresenter;
            if (TopScrollElement != null)
            {
                // The scroll handler uses this name to tell the top viewer from the bottom one.
                TopScrollElement.ScrollOwner.Name = "TopScroll";
                // Removing before adding keeps a single subscription, although LayoutUpdated fires
                // on every layout pass.
                TopScrollElement.ScrollOwner.ScrollChanged -= ScrollOwner_ScrollChanged;
                TopScrollElement.ScrollOwner.ScrollChanged += ScrollOwner_ScrollChanged;
            }
            if (BottomScrollElement != null)
            {
                BottomScrollElement.ScrollOwner.Name = "BottomScroll";
                BottomScrollElement.ScrollOwner.ScrollChanged -= ScrollOwner_ScrollChanged;
                BottomScrollElement.ScrollOwner.ScrollChanged += ScrollOwner_ScrollChanged;
            }
        }

        private void ScrollOwner_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Any sender not named TopScroll is treated as the bottom viewer. Setting the other
            // viewer's offset raises its ScrollChanged too, which copies the now-equal offset
            // back.
            if ((sender as ScrollViewer).Name == "TopScroll")
            {
                if (BottomScrollElement != null)
                    BottomScrollElement.SetVerticalOffset(TopScrollElement.VerticalOffset);
            }
            else
            {
                if (TopScrollElement != null)
                    TopScrollElement.SetVerticalOffset(BottomScrollElement.VerticalOffset);
            }
        }

        /// <summary>
        /// The wizard page view model.
        /// </summary>
        public IWizardPageViewModel WizardPage { get; set; }

        #region Private Prop
        private Installation CurrInstallation { get { return Installation.GetInstance(); } }

        #endregion

        #region public methods

        public void UnBindFirst()
        {

        }

        public void UnBindSecond()
        {

        }

        #endregion
    }
}
