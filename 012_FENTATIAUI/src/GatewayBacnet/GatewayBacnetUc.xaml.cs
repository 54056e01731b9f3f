/*
 * Code-behind for a WPF control that shows BACnet gateway rows in a DevExpress tree list and hosts
 * several flyout panels. Its view model is read from the DataContext through a cast, so the
 * DataContext must already be a GatewayBacnetViewModel once InitializeComponent returns, or the
 * constructor fails with a null reference. Button and bar-item clicks anchor a flyout to the
 * clicked element and then close the other flyouts in the view model's list. Node check changes
 * are held back by a 50 ms dispatcher timer before the view model recomputes command visibility.
 */
namespace FENTATIA.UI.GatewayBacnet;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using FENTATIA.ObjectModel.GatewayBacnet;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.UI.GatewayBacnet.Flayout.Cov;
using FENTATIA.UI.GatewayBacnet.Flayout.Filter;
using FENTATIA.UI.GatewayBacnet.Flayout.Instance;
using FENTATIA.UI.GatewayBacnet.Flayout.Priority;
using FENTATIA.UI.GatewayBacnet.Flayout.Publish;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;

/// <summary> GatewayBacnetUc. </summary>
public partial class GatewayBacnetUc : UserControl, IGatewayBacnet
{
    #region Construtors

    /// <summary>
    /// One-shot delay timer: the tick handler stops it, so the check changes made within one
    /// running interval lead to a single UpdateCommandVisibility call.
    /// </summary>
    DispatcherTimer _TimerDelayIsElementVisible;
    public GatewayBacnetUc(MainPanelViewModel mpvm)
    {
        InitializeComponent();

        // Gives the view model a back-reference to this control before it receives the main panel
        // view model.
        ViewModel.GatewayBacnetUcReference = this;
        ViewModel.SetMainPanelViewModel(mpvm);

        this.InitTimerDelayIsElementVisible();
    }

    #endregion

    #region Public Methods

    public GatewayBacnetViewModel GetViewModelBase() => ViewModel;

    #endregion

    #region Properties

    private GatewayBacnetViewModel ViewModel => this.DataContext as GatewayBacnetViewModel;

    #endregion

    #region Event

    private void OnSmartExpandEvent(object sender, RoutedEventArgs e)
    {
        TreeListNodeIterator iterator = new TreeListNodeIterator(this.TreeListViewModbus.Nodes, true);
        while (iterator.MoveNext())
        {
            // A node whose content is not a GatewayBacnetRowViewModel is skipped.
            GatewayBacnetRowViewModel bvc = iterator.Current.Content as GatewayBacnetRowViewModel;

            if (bvc != null)
            {
                // Only MODULE and FullMod rows are expanded; every other row type is collapsed, so
                // the tree opens down to module level.
                if (bvc.NodeType == BacEnum.NodeType.MODULE
                    || bvc.NodeType == BacEnum.NodeType.FullMod)
                {
                    iterator.Current.IsExpanded = true;
                }
                else
                {
                    iterator.Current.IsExpanded = false;
                }
            }
        }
    }

    public void ShowSearchPanel()
    {
        // Toggles the search panel: hides it if it is shown, otherwise shows it.
        if (this.TreeListViewModbus.ActualShowSearchPanel)
        {
            this.TreeListViewModbus.Commands.HideSearchPanel.Execute(null);
        }
        else
        {
            this.TreeListViewModbus.Commands.ShowSearchPanel.Execute(true);
        }
    }

    #endregion

    #region EventPanel

    private void OnInstanceClick1(object sender, RoutedEventArgs e)
    {
        // Anchoring the flyout to the clicked element places it next to that element.
        this.FlayoutInstance.PlacementTarget = (UIElement)e.Source;

        FlyoutInstanceViewModel row = this.ViewModel.FlayoutInstanceViewModel;
        // Passes false so the flyout is not toggled here; the others are closed only if this
        // flyout's IsOpen is already true.
        CloseOtherFlyOutPanel(row, false);
    }

    private void OnCovClick1(object sender, RoutedEventArgs e)
    {
        this.FlayoutCov.PlacementTarget = (UIElement)e.Source;

        FlyoutCovViewModel row = this.ViewModel.FlayoutCovViewModel;
        this.CloseOtherFlyOutPanel(row, false);
    }

    private void OnPriorityClick1(object sender, RoutedEventArgs e)
    {
        this.FlayoutPriority.PlacementTarget = (UIElement)e.Source;

        FlyoutPriorityViewModel row = this.ViewModel.FlayoutPriorityViewModel;
        this.CloseOtherFlyOutPanel(row, false);
    }

    private void OnPublishClick(object sender, RoutedEventArgs e)
    {
        this.FlayoutPublish.PlacementTarget = (UIElement)e.Source;

        FlyoutPublishViewModel row = this.ViewModel.FlayoutPublishViewModel;
        this.CloseOtherFlyOutPanel(row, false);
    }

    private void OnFilterPanelClick(object sender, ItemClickEventArgs e)
    {
        this.FlayoutPanelFilter.PlacementTarget = e.Link.LinkControl;

        FlayoutFilterViewModel row = this.ViewModel.FlayoutFilterViewModel;
        // Passes true because nothing else flips the filter flyout's state on a bar item click, so
        // it is toggled here.
        CloseOtherFlyOutPanel(row, true);
    }

    /// <summary>
    /// If toggleOpen is set, the given flyout is flipped first. Then, only while it is open, every
    /// other entry in FlyOutViewModelList (compared by reference) is closed, so at most one listed
    /// flyout stays open. Closing a flyout or a null list leaves the others as they are.
    /// </summary>
    private void CloseOtherFlyOutPanel(FlyOutBaseViewModel openFlyOut, bool toggleOpen = true)
    {
        if (toggleOpen)
        {
            openFlyOut.ToggleOpen();
        }

        if (openFlyOut.IsOpen)
        {
            if (this.ViewModel.FlyOutViewModelList != null)
            {
                foreach (FlyOutBaseViewModel item in this.ViewModel.FlyOutViewModelList)
                {
                    if (item != openFlyOut)
                    {
                        item.IsOpen = false;
                    }
                }
            }
        }
    }

    #endregion

    private void OnNodeCheckStateChanged(object sender, TreeListNodeEventArgs e)
    {
        // Skipped while the view model is working, so check changes during its own processing do
        // not trigger a visibility update.
        if (!this.ViewModel.IsWorking)
        {
            this._TimerDelayIsElementVisible.Start();
        }
    }

    private void InitTimerDelayIsElementVisible()
    {
        // Created stopped with a 50 ms interval; it only runs once a node check change starts it.
        this._TimerDelayIsElementVisible = new DispatcherTimer();
        this._TimerDelayIsElementVisible.Stop();
        this._TimerDelayIsElementVisible.Interval = TimeSpan.FromMilliseconds(50);
        this._TimerDelayIsElementVisible.Tick += new EventHandler(OnTimerDelayIsElementVisibleEvent);
    }

    private void OnTimerDelayIsElementVisibleEvent(object sender, EventArgs e)
    {
        // Stopping first makes each start produce exactly one tick.
        this._TimerDelayIsElementVisible.Stop();

        ViewModel.UpdateCommandVisibility();
    }
}
