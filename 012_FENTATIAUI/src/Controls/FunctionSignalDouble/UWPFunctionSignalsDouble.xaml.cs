/*
 * Hosts two signal grids and keeps them aligned: the constructor hands both grids' view models to
 * one shared view model that holds the move and switch commands, and after each layout pass the
 * control looks up the scrolling element inside each grid and hooks its scroll viewer. Scrolling
 * either grid then copies its vertical offset to the other, so rows at the same height stay side
 * by side.
 */
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.UwpSignalGridV2;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Controls.FunctionSignalDouble
{
    using Common;
    
    
    /// <summary>
    /// Control showing two signal grids side by side.
    /// </summary>
    public partial class UWPFunctionSignalsDouble 
    { 
        /// <summary>
        /// Scroll element found inside the first grid; it may be null until a layout pass finds it.
        /// </summary>
        private IScrollInfo TopScrollElement { get; set; }
        private IScrollInfo BottomScrollElement { get; set; }
        
        public List<int> ModuleIdToCheckFirst;
        public List<int> ModuleIdToCheckSecond;
        public bool IsDatabaseFunction = false;
        public bool IgnoreDeleteKey { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public UWPFunctionSignalsDouble()
        {
            InitializeComponent();
            IgnoreDeleteKey = false;
            LayoutUpdated += MainWindow_LayoutUpdated;
            // Runs after InitializeComponent, which creates both grids; the view model also points
            // each grid at the other through FiToCheck.
            DataContext = new UwpFunctionSignalDoubleViewModel(GrdSignalsFirst.ViewModel, GrdSignalsSecond.ViewModel);
        }
        /// <summary>
        /// that permit to put a title in the component. 
        /// </summary>
        /// <param name="titleFirst"></param>
        /// <param name="titleSecond"></param>
        public void SetTitle(string titleFirst, string titleSecond)
        {
            LblFirstTitle.Content = titleFirst;
            LblSecondTitle.Content = titleSecond;
        }

        /// <summary>
        /// Runs after every layout pass, so the lookup repeats and picks up a presenter that
        /// appears or is replaced later.
        /// </summary>
        private void MainWindow_LayoutUpdated(object sender, EventArgs e)
        {
            TopScrollElement = LayoutHelper.FindElement(LayoutHelper.FindElementByName(GrdSignalsFirst, "PART_ScrollContentPresenter"), el => el is DataPresenter) as IScrollInfo;
            BottomScrollElement = LayoutHelper.FindElement(LayoutHelper.FindElementByName(GrdSignalsSecond, "PART_ScrollContentPresenter"), el => el is DataPresenter) as IScrollInfo;

            if (TopScrollElement != null)
            {
                // This name is what ScrollOwner_ScrollChanged reads to tell which grid scrolled.
                TopScrollElement.ScrollOwner.Name = "TopScroll";
                // Removing before adding keeps exactly one subscription per scroll viewer, however
                // many layout passes run.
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
            // Any viewer not named "TopScroll" counts as the bottom one. For example, scrolling
            // the top grid to offset 12 sets the bottom grid to 12.
            if (((ScrollViewer)sender).Name == "TopScroll")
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
        /// Wizard page interface implementation
        /// </summary>
        public IWizardPageViewModel WizardPage { get; set; }
        /// <summary>
        /// Retruns the instance of the current installation. 
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        /// <summary>
        /// Method that unbind the first part of wizard controls. 
        /// </summary>
        public void UnBindFirst()
        {
        }
        /// <summary>
        /// Method that unbind the second part of wizard controls. 
        /// </summary>
        public void UnBindSecond()
        {
        }
    }
}
