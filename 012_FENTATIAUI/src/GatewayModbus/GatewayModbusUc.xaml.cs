/*
 * Code-behind for a WPF control that shows Modbus gateway rows in a DevExpress tree list and hosts
 * several flyout panels. The constructor hands this control and the main panel and main view
 * models to the view model taken from DataContext. So DataContext must already hold a
 * GatewayModbusViewModel once InitializeComponent returns. Button handlers anchor a flyout at the
 * clicked element, then close the other flyouts in the view model's list. Node check changes start
 * a short timer, and its tick asks the view model to refresh command visibility.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using FENTATIA.ObjectModel.GatewayModbus;
using FENTATIA.UI.GatewayModbus.Flayout.Filter;
using FENTATIA.UI.GatewayModbus.Flayout.Publish;
using FENTATIA.UI.GatewayModbus.Flayout.SetDataType;
using FENTATIA.UI.GatewayModbus.Flayout.SetMapMode;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using FENTATIA.UI.MainView;
using FENTATIA.Model.GatewayModbus;


namespace FENTATIA.UI.GatewayModbus
{
	/// <summary>
	/// Interaction logic for GatewayModbusUc.xaml
	/// </summary>
	public partial class GatewayModbusUc : UserControl, IGatewayModbus
    {
		#region Declarations

		#region Property
		private GatewayModbusViewModel ViewModel
		{
			get
			{
				// Yields null when DataContext is unset or of another type, and every member below
				// uses it without a null check.
				return DataContext as GatewayModbusViewModel;
			}
		}

		#endregion

		private DispatcherTimer _TimerDelayIsElementVisible;

		#endregion


		#region Constructor
		public GatewayModbusUc(MainPanelViewModel mpvm, MainViewViewModel mvvm)
        {
            InitializeComponent();

            ViewModel.GatewayModbusUcReference = this;
            ViewModel.SetMainPanelViewModel(mpvm);
            ViewModel.MainViewViewModel = mvvm;

            // Must run before any node check event, because OnNodeCheckStateChanged uses the timer
            // field.
            InitTimerDelayIsElementVisible();
        }
		#endregion

		#region IMethod Implementation
		public GatewayModbusViewModel GetViewModelBase()
		{
			return ViewModel;
		}
		#endregion

		#region Command Event

		private void OnSmartExpandEvent(object sender, System.Windows.RoutedEventArgs e)
		{
            TreeListNodeIterator _iterator = new TreeListNodeIterator(TreeListViewModbus.Nodes, true);
            while ( _iterator.MoveNext())
            {
                // Nodes whose content is not a row view model keep their expanded state.
                GatewayModbusRowViewModel _gmrvm = _iterator.Current.Content as GatewayModbusRowViewModel;
                if( _gmrvm != null )
                {
                    // Only First and Root rows stay expanded and all deeper rows collapse, so the
                    // tree shows just its top levels.
                    if ( _gmrvm.NodeType == RegEnum.NodeType.First
                         || _gmrvm.NodeType == RegEnum.NodeType.Root )
                    {
                        _iterator.Current.IsExpanded = true;
                    }
                    else
                    {
                        _iterator.Current.IsExpanded = false;
                    }
                }
            }
        }

        private void OnFilterPanelClick(object sender, ItemClickEventArgs e)
		{
            FlayoutPanelFilter.PlacementTarget = e.Link.LinkControl;
            FlayoutFilterViewModel _ffvm = ViewModel.FlayoutFilterViewModel;

            // The filter flyout uses the default toggle, so repeated clicks alternate between open
            // and closed.
            CloseOtherFlyOutPanel(_ffvm);
        }

        private void OnSetMapModeClick(object sender, System.Windows.RoutedEventArgs e)
        {
			FlayoutSetMapMode.PlacementTarget = (System.Windows.UIElement)e.Source;
			FlayoutSetMapModeViewModel _fsmmvm = ViewModel.FlayoutSetMapModeViewModel;

            // No toggle here, so the flyout's IsOpen stays as it already is, and the others close
            // only if it is open.
            CloseOtherFlyOutPanel(_fsmmvm, false);
        }

        private void OnSetDataTypeClick(object sender, System.Windows.RoutedEventArgs e)
        {
			FlayoutSetDataType.PlacementTarget = (System.Windows.UIElement)e.Source;
			FlayoutSetDataTypeViewModel _fsdtvm = ViewModel.FlayoutSetDataTypeViewModel;

            CloseOtherFlyOutPanel(_fsdtvm, false);
        }

        private void OnPublishClick(object sender, System.Windows.RoutedEventArgs e)
        {
			FlayoutPublish.PlacementTarget = (System.Windows.UIElement)e.Source;
			FlyoutPublishViewModel _fpvm = ViewModel.FlayoutPublishViewModel;

            CloseOtherFlyOutPanel(_fpvm, false);
        }

        private void CloseOtherFlyOutPanel(FlyOutBaseViewModel openFlyOut, bool toggleOpen = true)
        {
			if(toggleOpen)
            {
                openFlyOut.ToggleOpen();
            }

			// A flyout that ends up closed leaves the others alone; an open one closes every other
			// list entry, compared by reference.
			if (openFlyOut.IsOpen)
			{
				foreach (FlyOutBaseViewModel _fob in ViewModel.FlyOutViewModelList)
				{
					if ( _fob != openFlyOut )
                    {
                        _fob.IsOpen = false;
                    }
				}
			}
		}

        public void ShowSearchPanel()
        {
			// Works as a toggle: a shown search panel is hidden, and a hidden one is shown.
			if (TreeListViewModbus.ActualShowSearchPanel)
			{
				TreeListViewModbus.Commands.HideSearchPanel.Execute(null);
			}
			else
			{
				TreeListViewModbus.Commands.ShowSearchPanel.Execute(true);
			}
		}

		private void OnNodeCheckStateChanged(object sender, TreeListNodeEventArgs e)
		{
			// Check changes made while the view model is working do not schedule a refresh.
			if ( ViewModel.IsWorking == false )
			{
				// The refresh runs on the dispatcher 50 ms later instead of inside the check
				// event. Further Start calls while the timer is running add no extra ticks.
				_TimerDelayIsElementVisible.Start();
            }
		}
		#endregion

		#region TimerDelayIsElementVisible
		private void InitTimerDelayIsElementVisible()
		{
			_TimerDelayIsElementVisible = new DispatcherTimer();
			_TimerDelayIsElementVisible.Stop();
			_TimerDelayIsElementVisible.Interval = TimeSpan.FromMilliseconds(50);
			_TimerDelayIsElementVisible.Tick += OnTimerDelayIsElementVisibleEvent;
		}

		private void OnTimerDelayIsElementVisibleEvent(object sender, EventArgs e)
		{
	        // Stopping first makes the timer one-shot, so each Start leads to a single visibility
	        // update.
	        _TimerDelayIsElementVisible.Stop();

			ViewModel.UpdateCommandVisibility();
		}
		#endregion
	}
}
