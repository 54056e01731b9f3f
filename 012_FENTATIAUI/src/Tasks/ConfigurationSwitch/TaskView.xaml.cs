/*
 * Task progress window for a configuration switch, driven by commands that a task controller sends
 * through Execute. Only commands aimed at this window's view name are handled. Add appends an
 * activity and raises the progress bar maximum, Update refreshes an activity and the overall
 * percentage, Setup sets the title, and ChangeVisibility adjusts visibility, state and topmost.
 * Dispose detaches the window from its controller and the log view model, then closes it. While a
 * controller is attached, the user cannot close the window. Most UI changes are routed through
 * Dispatcher.InvokeIfRequired.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FENTATIA.UI.Tasks.ViewCommands;
using FENTATIA.UI.Extensions;
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.UI.Tasks.ConfigurationSwitch
{
	public partial class TaskView : DXWindow, ITaskView
	{
		/// <summary>
		/// Commands whose TargetViewName differs from this value are ignored.
		/// </summary>
		public const string VIEW_NAME = "Default_List_View";

		/// <summary>
		/// Set through SetController and cleared by the Dispose command. While it is non-null,
		/// OnClosing cancels every close attempt.
		/// </summary>
		private BaseTaskController _controller;

		public TaskView(Window owner)
		{
			InitializeComponent();
			Owner = owner;
			ObservableActivities = new ObservableCollection<BaseActivityViewModel>();
			listViewAction.ItemsSource = ObservableActivities;
			ViewName = VIEW_NAME;
			if (Owner != null)
			{
				// Removing the handlers before adding them guarantees a single subscription per
				// handler.
				Owner.Deactivated -= owner_Deactivated;
				Owner.Activated -= owner_Activated;
				Owner.Deactivated += owner_Deactivated;
				Owner.Activated += owner_Activated;
			}
		}

		/// <summary>
		/// Topmost follows the owner's activation, so this window stays above other windows only
		/// while the owner is active.
		/// </summary>
		private void owner_Deactivated(object sender, EventArgs e)
		{
			Topmost = false;
		}

		private void owner_Activated(object sender, EventArgs e)
		{
			Topmost = true;
		}

		private Installation Installation
		{
			get { return Installation.GetInstance(); }
		}

		private ObservableCollection<BaseActivityViewModel> ObservableActivities { get; set; }

		/// <summary>
		/// Only asks the controller to stop. The window closes later, when the Dispose command
		/// arrives.
		/// </summary>
		private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
		{
			_controller.StopTask();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (_controller != null)
			{
				// Blocks a user close, such as Alt+F4, while a controller is attached.
				// ExecuteCommandDispose clears _controller before it calls Close, so that close
				// goes through.
				e.Cancel = true;
			}

			base.OnClosing(e);
		}

		#region ITaskView 

		public string ViewName { get; protected set; }

		public void Execute(BaseTaskViewCommand commandToExecute)
		{
			if (commandToExecute.TargetViewName != VIEW_NAME)
			{
				return;
			}

			// Command types not listed here fall through and are silently ignored.
			if (commandToExecute is Add)
			{
				ExecuteCommandAdd(commandToExecute as Add);
			}
			else if (commandToExecute is Update)
			{
				ExecuteCommandUpdate(commandToExecute as Update);
			}
			else if (commandToExecute is Setup)
			{
				ExecuteCommandSetup(commandToExecute as Setup);
			}
			else if (commandToExecute is Dispose)
			{
				ExecuteCommandDispose(commandToExecute as Dispose);
			}
			else if (commandToExecute is ChangeVisibility)
			{
				ExecuteCommandChangeVisibility(commandToExecute as ChangeVisibility);
			}
		}

		private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)
		{
			Dispatcher.InvokeIfRequired(() =>
			{
				// If the requested visibility equals the current one, the method returns early.
				// The WindowState and Topmost values in the same command are then skipped as well.
				if (cmdVisibility.VisiblityToSet == Visibility)
					return;

				if (cmdVisibility.VisiblityToSet.HasValue)
				{
					Visibility = cmdVisibility.VisiblityToSet.Value;
				}

				if (cmdVisibility.WindowStateToSet.HasValue)
				{
					WindowState = cmdVisibility.WindowStateToSet.Value;
				}

				if (cmdVisibility.EnableTopMost.HasValue)
				{
					Topmost = cmdVisibility.EnableTopMost.Value;
				}
			});
		}

		private void ExecuteCommandSetup(Setup cmdSetup)
		{
			Dispatcher.InvokeIfRequired(() => { Title = cmdSetup.Title; });
		}

		private void ExecuteCommandDispose(Dispose dispose)
		{
			// The null controller check makes a second Dispose command do nothing.
			if (ViewName == dispose.TargetViewName && _controller != null)
			{
				// The controller must be removed and cleared before Close runs; otherwise
				// OnClosing would cancel the close.
				_controller.RemoveView(this);
				_controller = null;
				Dispatcher.InvokeIfRequired(() =>
				{
					if (Owner != null)
					{
						Owner.Deactivated -= owner_Deactivated;
						Owner.Activated -= owner_Activated;
					}
					(ucLog.DataContext as SwitchLogControl.UcSwitchLogViewModel).Dispose();
					Close(); 
				});
			}
		}

		private void ExecuteCommandUpdate(Update cmdUpdate)
		{
			BaseActivityViewModel acViewModel = null;

			if (cmdUpdate.ActivityToUpdate != null)
			{
				// Looks up the activity by Name before switching threads. SingleOrDefault throws
				// if two activities share the name.
				acViewModel = ObservableActivities.SingleOrDefault(a => a.Name == cmdUpdate.ActivityToUpdate.Name);
			}

			Dispatcher.InvokeIfRequired(() =>
			{
				if (acViewModel != null)
				{
					UpdateActivityViewModel(acViewModel, cmdUpdate.ActivityToUpdate);
				}

				if (cmdUpdate.ActivityToUpdate != null)
					btnClose.Visibility = GetButtonCloseVisibility(cmdUpdate.ActivityToUpdate.ParentTask.CurrentState);
			}, DispatcherPriority.SystemIdle);
		}

		private void UpdateActivityViewModel(BaseActivityViewModel acViewModel, BaseActivity acModel)
		{
			if (acViewModel != null && acModel != null)
			{
				acViewModel.CurrentState = acModel.CurrentState;
				acViewModel.Percentage = acModel.Percentage;
				acViewModel.MainDescription = acModel.MainDescription;
				acViewModel.SubDescription = acModel.SubDescription;

				//Change 20230125 -> ProgressBar should show the number of all the activity including the current one
				int total = acViewModel.Index * 100 + acViewModel.Percentage;

				// Index is zero-based and each activity counts as 100 units. For example, Index 2
				// at 40 % gives 240.
				progressBar.Value = total;

				if (total != 0)
				{
					// Maximum is a double, so the division is fractional. For example, 240 / 400 *
					// 100 = 60, shown as "60 %".
					var result = (int)(total / progressBar.Maximum * 100);

					// Caps the label at 100 in case the total exceeds the current maximum.
					if (result > 100)
					{
						result = 100;
					}

					progressBar.Content = result + " %";
				}
				else
				{
					progressBar.Content = "0 %";
				}
				// 20230125 -> ProgressBarEnd
				if (acModel.GetMessageCount() > 0)
				{
					// The messages become both the label text and its tooltip. With no messages,
					// the previous text stays as it was.
					lblMessage.ToolTip = lblMessage.Content = acModel.GetMessages();
				}
			}
		}

		private Visibility GetButtonCloseVisibility(StatesEnum tState)
		{
			// Error and warning flags are stripped first. Success, Failure and Completed then show
			// the button, while any other state hides it and keeps its layout space.
			switch (tState.GetStateWithoutErrorOrWarning())
			{
				case StatesEnum.Success:
				case StatesEnum.Failure:
				case StatesEnum.Completed:
					return Visibility.Visible;

				default:
					return Visibility.Hidden;
			}
		}

		/// <summary>
		/// Largest (Index + 1) * 100 seen among added activities. It becomes the progress bar's
		/// Maximum.
		/// </summary>
		public int ProgressBarFullLength { get; set; }

		private void ExecuteCommandAdd(Add activityViewCommandAdd)
		{
			// For example, Index 3 gives 400. Math.Max ensures that adding activities out of order
			// never shrinks the bar.
			int maxPossibleProgressBarValue = (activityViewCommandAdd.ActivityItemViewToAdd.Index + 1) * 100;
			ProgressBarFullLength = Math.Max(ProgressBarFullLength, maxPossibleProgressBarValue);

			var vm = activityViewCommandAdd.ActivityItemViewToAdd;

			// The item is added and Maximum is applied together at SystemIdle priority, after the
			// length has been computed.
			Dispatcher.InvokeIfRequired(() =>
			{
				ObservableActivities.Add(vm);

				progressBar.Maximum = ProgressBarFullLength;
			}, DispatcherPriority.SystemIdle);
		}

		#endregion

		public void SetController(BaseTaskController ctrl)
		{
			_controller = ctrl;
		}

		private void DXWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Hides the header's close, minimize, restore and maximize parts by making them
			// transparent and not hit-testable, looking each up by its ButtonParts name. The
			// in-content close button remains the way to stop the task.
			var buttonClose = ((Button)LayoutHelper.FindElementByName(this, ButtonParts.CloseButton.ToString()));
			buttonClose.IsHitTestVisible = false;
			buttonClose.Opacity = 0;

			var buttonMaximize = ((Button)LayoutHelper.FindElementByName(this, ButtonParts.MinimizeButton.ToString()));
			buttonMaximize.IsHitTestVisible = false;
			buttonMaximize.Opacity = 0;

			var buttonMinimize = ((Button)LayoutHelper.FindElementByName(this, ButtonParts.RestoreButton.ToString()));
			buttonMinimize.IsHitTestVisible = false;
			buttonMinimize.Opacity = 0;

			var buttonNormalize = ((Button)LayoutHelper.FindElementByName(this, ButtonParts.MinimizeButton.ToString()));
			buttonNormalize.IsHitTestVisible = false;
			buttonNormalize.Opacity = 0;

			var buttonRestore = ((Button)LayoutHelper.FindElementByName(this, ButtonParts.MaximizeButton.ToString()));
			buttonRestore.IsHitTestVisible = false;
			buttonRestore.Opacity = 0;
		}
	}
}
