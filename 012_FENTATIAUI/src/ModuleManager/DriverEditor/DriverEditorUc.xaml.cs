/*
 * Code-behind for the driver editor view, passing splitter drags, toolbar clicks and tree list
 * mouse events to the DriverEditorViewModel found in DataContext. Each toolbar click anchors its
 * flyout to the clicked bar item and toggles that flyout's view model. If it opened, every other
 * flyout in FlyOutViewModelList is closed. Node check changes are delayed through a 50 ms
 * DispatcherTimer before the view model recomputes delete visibility.
 */
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.AddDevice;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.AddGroup;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar;
using FENTATIA.UI.ModuleManager.DriverEditor.Components.CopyDrvElement;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;

namespace FENTATIA.UI.ModuleManager.DriverEditor;

public partial class DriverEditorUc : UserControl
{
    #region Field

    /// <summary>
    /// The timer stops itself on its tick, so check changes before it fires lead to a single
    /// UpdateDeleteVisibility call.
    /// </summary>
    private DispatcherTimer _TimerDelayIsElementVisible = null;

    #endregion

    #region Konstruktor

    public DriverEditorUc()
    {
        InitializeComponent();
        this.InitTimerDelayIsElementVisible();
    }

    #endregion

    #region Property

    /// <summary>
    /// Null when DataContext is not a DriverEditorViewModel; only the splitter handler checks for
    /// that.
    /// </summary>
    private DriverEditorViewModel _ViewModel
    {
        get { return this.DataContext as DriverEditorViewModel; }
    }

    #endregion

    #region Methode

    public DriverEditorViewModel GetViewModel()
    {
        return _ViewModel;
    }

    #endregion 

    #region EventHandler UI
    
    private void OnPanelSplitterDragDelta(object sender, DragDeltaEventArgs e)
    {
        if(_ViewModel == null)
            return;

        // Dragging right shrinks the panel: width 400 with a change of +30 gives 370. The result
        // is held between 250 and 1000.
        _ViewModel.PanelRowWidth = Math.Clamp(_ViewModel.PanelRowWidth - e.HorizontalChange, 250, 1000);
    }


    private void OnNewDeviceClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        // Anchoring to the clicked link control places the flyout at the button that opened it.
        this.FlayoutNewDevice.PlacementTarget = e.Link.LinkControl;
        var fvm = _ViewModel.FlayoutNewDeviceViewModel;
        CloseOtherFlyOutPanel(fvm);
    }

    private void OnNewGroupClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        this.FlayoutNewGroup.PlacementTarget = e.Link.LinkControl;
        var fvm = _ViewModel.FlayoutNewGroupViewModel;
        CloseOtherFlyOutPanel(fvm);
    }

    private void OnNewVarClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        this.FlayoutNewVar.PlacementTarget = e.Link.LinkControl;
        var fvm = _ViewModel.FlayoutNewVarViewModel;
        CloseOtherFlyOutPanel(fvm);
    }

    private void OnNewVarCntrlClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        this.FlayoutNewVar.PlacementTarget = e.Link.LinkControl;
        var fvm = _ViewModel.FlayoutNewVarViewModel;
        CloseOtherFlyOutPanel(fvm);
    }

    private void OnCopyDrvElementClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        this.FlayoutCopyDrvElement.PlacementTarget = e.Link.LinkControl;
        var fvm = _ViewModel.FlayoutCopyDrvElementViewModel;
        CloseOtherFlyOutPanel(fvm);
    }



    /// <summary>
    /// Check changes made while the view model reports IsWorking schedule no visibility update.
    /// </summary>
    private void OnNodeCheckStateChanged(object sender, TreeListNodeEventArgs e)
    {
        if(_ViewModel.IsWorking == false)
        {
            _TimerDelayIsElementVisible.Start();
        }
    }

    private void InitTimerDelayIsElementVisible()
    {
        _TimerDelayIsElementVisible = new DispatcherTimer();
        // The timer stays idle until the first check change starts it.
        _TimerDelayIsElementVisible.Stop();

        _TimerDelayIsElementVisible.Interval = TimeSpan.FromMilliseconds(50);
        _TimerDelayIsElementVisible.Tick += OnTimerDelayIsElementVisibleEvent;
    }

    private void OnTimerDelayIsElementVisibleEvent(object sender, EventArgs e)
    {
        // Stopping first makes each Start produce exactly one tick.
        _TimerDelayIsElementVisible.Stop();
        _ViewModel.UpdateDeleteVisibility();
    }
       

    /// <summary>
    /// With toggleOpen false, the flyout's state is not changed and only the closing of the others
    /// is applied. If the toggle closed the flyout, the others are left as they are.
    /// </summary>
    private void CloseOtherFlyOutPanel(FlyOutBaseViewModel openFlyOut, bool toggleOpen = true)
    {
        if (toggleOpen == true)
        {
            openFlyOut.ToggleOpen();
        }

        if (openFlyOut.IsOpen == true)
        {
            foreach (var fce in _ViewModel.FlyOutViewModelList)
            {
                if (fce != openFlyOut)
                    fce.IsOpen = false;
            }
        }
    }


    private void DriverTreeView_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
    {
        // Double-clicks outside a node fail the pattern match and change nothing.
        if (DriverTreeView.GetNodeByRowHandle(e.HitInfo.RowHandle) is TreeListNode node)
        {
            node.IsExpanded = !node.IsExpanded;
        }
    }
    private void DriverTreeView_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Ermittelt die Node, auf die geklickt wurde
        var hitInfo = this.DriverTreeView.CalcHitInfo(e.GetPosition(this.DriverTreeView));
        // Presses outside any row give InvalidRowHandle and are ignored. A press on a row flips
        // its check state during the preview phase.
        if (hitInfo != null && hitInfo.RowHandle != DevExpress.Xpf.Grid.DataControlBase.InvalidRowHandle)
        {
            var node = DriverTreeView.GetNodeByRowHandle(hitInfo.RowHandle);
            var row = node?.Content as DriverEditorRowBase;

            row.IsChecked = (!row.IsChecked);
        }
    }

    private void DriverTreeView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
        // Marking the release handled stops it from bubbling to handlers further up that do not
        // ask for handled events.
        e.Handled = true;
    }

    #endregion
}
