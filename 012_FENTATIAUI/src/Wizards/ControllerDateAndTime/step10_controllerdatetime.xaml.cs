/*
 * Runs the wizard page that shows the PC and controller clocks and sends date, time and NTP server
 * settings to the controller. The constructor binds one DateTimeInfoUI to both tabs, subscribes to
 * the installation's communication changes and starts a one-second DispatcherTimer whose
 * UpdateTime keeps the gauge hands, spin editors and calendar on the PC's local time. OnBeforeShow
 * hooks the DateTimeInfoUI property changes and requests the controller hour and info. Replies
 * come back through CommunicationManager_CommunicationChanged on the dispatcher: GetInfo sets the
 * send buttons, the NTP checkbox and the server list, and GetHour fills the controller time and
 * time zone labels. After NTP servers are sent, timer ticks are counted and the hour is requested
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Gauges;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.IO;
using static FENTATIA.Localization.Keys.Wizards.Controller.SetDateAndTime;

namespace FENTATIA.UI.Wizards.ControllerDateAndTime
{
	/// <summary>
	/// Interaction logic for Step10_ControllerDateTime.xaml
	/// </summary>
	public partial class Step10_ControllerDateTime : WizardStepPage
	{
		#region Attributes

		// Used by Dat and Time
		private readonly DispatcherTimer timer = new DispatcherTimer();

		/// <summary>
		/// Minutes of the PC's UTC offset, read once at construction; a later daylight-saving
		/// change is not picked up.
		/// </summary>
		private readonly int TimeOffset;
		/// <summary>
		/// Shared by both tab grids as their DataContext. GetControllerInfo turns it into the
		/// set-hour command. Its PropertyChanged drives the timer and gauge only while the page is
		/// shown.
		/// </summary>
		private readonly DateTimeInfoUI dateTimeControllerInfo;

		// Used by NTP Servers
		private int CounterNTPForGetHour;

		/// <summary>
		/// Set by btnSendNTPServers_Click. While it is true, UpdateTime counts ticks in
		/// CounterNTPForGetHour and requests the hour on the fifth tick. Ticks stop while
		/// IsSyncWithPc is false, because the timer is then disabled.
		/// </summary>
		private bool IsNtpServerSetted;

		/// <summary>
		/// Last Controller_GetHour reply, kept after its labels are filled.
		/// </summary>
		private Controller_GetHour hour;

		#endregion

		#region Constructors

		public Step10_ControllerDateTime()
		{
			InitializeComponent();

			// Sizes each custom toggle's three grid columns to their content, so captions set
			// later are not clipped by fixed widths.
			this.ckBoxUpdateControllerDataInternet.col1.Width = GridLength.Auto;
			this.ckBoxUpdateControllerDataInternet.col2.Width = GridLength.Auto;
			this.ckBoxUpdateControllerDataInternet.col3.Width = GridLength.Auto;

			this.rbSyncWithPC.col1.Width = GridLength.Auto;
			this.rbSyncWithPC.col2.Width = GridLength.Auto;
			this.rbSyncWithPC.col3.Width = GridLength.Auto;

			var item = TimeZone.CurrentTimeZone;

			this.ckBoxUpdateControllerDataInternet.IsChecked = false;

			var cur = item.GetUtcOffset(DateTime.Now);
			// For example, a UTC+01:30 offset gives 90 and UTC-05:00 gives -300.
			this.TimeOffset = (int)cur.TotalMinutes;

			IPageViewModel = new BaseWizardPageViewModel();
			// Placeholder; LocalizeComponent at the end of this constructor replaces it with the
			// localized key.
			UIStepName = new BaseStringKey("Controller Date and time");

			this.dateTimeControllerInfo = new DateTimeInfoUI();
			(Installation.GetInstance().CommunicationManager).CommunicationChanged += this.CommunicationManager_CommunicationChanged;
			// Both grids share one instance, so edits on either tab change the same values.
			this.grdMainProjectSettings.DataContext = this.grdMainPage1.DataContext = this.dateTimeControllerInfo;
			// Fills the clock and editors at once instead of waiting for the first tick.
			this.UpdateTime();

			// DispatcherTimer raises Tick on the UI thread, so OnTimedEvent can touch controls
			// directly.
			this.timer.Tick += this.OnTimedEvent;
			this.timer.Interval = new TimeSpan(0, 0, 1);
			this.timer.Start();
			this.CreateCustomLabels(this.watchScale);
			this.LocalizeComponent();

		}




		#endregion

		#region Properties

		internal InstallationCommunicationManager Communication => InstallationCommunicationManager.GetInstance();

		#endregion


		#region Methods

		private void LocalizeComponent()
		{
			this.UIStepName = UILabels.ControllerDateAndTime.ToLocalizationKey();
			this.btnSendToController.Content = DateTimeTab.SendSettingsToController;

			this.rbSyncWithPC.YesCaption = DateTimeTab.SynchronizeWithPc;

			this.btnSendNTPServers.Content = NtpSettingsTab.SendSettingsToController;
			this.btnAddDefaultServers.Content = NtpSettingsTab.AddDefaultServers;

			this.tipage1.Header = DateTimeTab.TabTitle;
			this.tipage2.Header = NtpSettingsTab.TabTitle;

			this.ckBoxUpdateControllerDataInternet.YesCaption = NtpSettingsTab.EnableNtpTimeUpdate;
			this.groupBoxAdditionalServers.Header = NtpSettingsTab.AdditionalServer;
			this.btnAddServers.Content = NtpSettingsTab.AddServer;
			this.btnRemoveServers.Content = NtpSettingsTab.RemoveServer;
		}

		/// <summary>
		/// Only fires between OnBeforeShow and OnBeforeHide. Turning IsSyncWithPc on restarts the
		/// PC-time timer and turning it off freezes it. With sync off, a CurrentTime change
		/// rebuilds a DateTime from the separate fields and moves the gauge hands to it.
		/// </summary>
		private void dateTimeControllerInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var buffer = sender as DateTimeInfoUI;
			if (e.PropertyName == nameof(DateTimeInfoUI.IsSyncWithPc) && buffer is DateTimeInfoUI)
			{
				if (buffer.IsSyncWithPc)
					this.timer.IsEnabled = true;
				else
					this.timer.IsEnabled = false;
			}

			if (e.PropertyName == nameof(DateTimeInfoUI.CurrentTime) && !buffer.IsSyncWithPc)
			{
				var date = new DateTime(this.dateTimeControllerInfo.Year, this.dateTimeControllerInfo.Month, this.dateTimeControllerInfo.Day, this.dateTimeControllerInfo.Hours, this.dateTimeControllerInfo.Minutes, this.dateTimeControllerInfo.Seconds);
				this.UpdateClockFromTime(date);
			}
		}

		/// <summary>
		/// IsTaskInProgress is raised only for the duration of the SendCommand call. The hour
		/// request that follows refreshes the controller time label with the value just set.
		/// </summary>
		private void btnSendToController_Click(object sender, RoutedEventArgs e)
		{
			Installation.GetInstance().IsTaskInProgress = true;
			var info = this.dateTimeControllerInfo.GetControllerInfo();
			this.Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSetHour(info));
			Installation.GetInstance().IsTaskInProgress = false;
			this.Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetHour());
		}

		private void btnAddServers_Click(object sender, RoutedEventArgs e)
		{
			// Adds the text as typed, with no duplicate check; btnSendNTPServers_Click strips
			// spaces later.
			this.listboxServers.Items.Add(this.txtAddAdditionalServers.Text);
			this.txtAddAdditionalServers.Text = "";
			this.btnAddServers.IsEnabled = false;
		}

		private void btnRemoveServers_Click(object sender, RoutedEventArgs e)
		{
			// Relies on the button being enabled only while an item is selected; RemoveAt(-1)
			// would throw.
			this.listboxServers.Items.RemoveAt(this.listboxServers.SelectedIndex);
			this.btnRemoveServers.IsEnabled = false;
		}


		private void txtAddAdditionalServers_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Whitespace-only text counts as non-empty and enables Add.
			if (this.txtAddAdditionalServers.Text == "")
			{
				this.btnAddServers.IsEnabled = false;
			}
			else
			{
				this.btnAddServers.IsEnabled = true;
			}
		}

		private void listboxServers_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Selection change, mouse release and focus loss all apply this same rule, enabling
			// Remove only when an item is selected.
			if (this.listboxServers.SelectedIndex >= 0)
			{
				this.btnRemoveServers.IsEnabled = true;
			}
			else
			{
				this.btnRemoveServers.IsEnabled = false;
			}
		}

		private void listboxServers_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.listboxServers.SelectedIndex >= 0)
			{
				this.btnRemoveServers.IsEnabled = true;
			}
			else
			{
				this.btnRemoveServers.IsEnabled = false;
			}
		}

		protected override void OnBeforeShow()
		{
			this.dateTimeControllerInfo.PropertyChanged += this.dateTimeControllerInfo_PropertyChanged;
			// Replies arrive asynchronously in CommunicationManager_CommunicationChanged, which
			// routes them by command type.
			this.Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetHour());
			this.Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
		}

		protected override void OnBeforeHide()
		{
			// Detaching stops a hidden page from toggling the timer or moving the hands.
			this.dateTimeControllerInfo.PropertyChanged -= this.dateTimeControllerInfo_PropertyChanged;
		}

		private void listboxServers_LostFocus(object sender, RoutedEventArgs e)
		{
			if (this.listboxServers.SelectedIndex >= 0)
			{
				this.btnRemoveServers.IsEnabled = true;
			}
			else
			{
				this.btnRemoveServers.IsEnabled = false;
			}
		}

		private void CreateCustomLabels(ArcScale scale)
		{
			const int step = 1;
			// Adds twelve hidden labels with values 1 through 12, offset like the scale's own
			// labels.
			for (var item = 1; item < 13; item += step)
			{
				var label = new ScaleCustomLabel { RenderTransformOrigin = new Point(0.5, 0.5) };
				label.Value = item;
				label.Offset = scale.LabelOptions.Offset;

				label.Visible = false;

				scale.CustomLabels.Add(label);


			}
		}

		/// <summary>
		/// Hands share a 0–12 scale. For 14:30:15, the hour hand is 2 + 0.5 = 2.5, the minute hand
		/// is (30 + 0.25) / 60 × 12 = 6.05 and the second hand is 15 / 60 × 12 = 3.
		/// </summary>
		private void UpdateClockFromTime(DateTime tm)
		{
			this.hourIndicator.Value = (tm.Hour % 12) + (tm.Minute / 60.0);
			this.minuteIndicator.Value = ((tm.Minute + (tm.Second / 60.0)) / 60) * 12;
			this.secondIndicator.Value = tm.Second / 60.0 * 12;
		}

		private void CommunicationManager_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
		{
			var buffer = e.State;
			// Marshals the work onto the page's dispatcher before touching controls. The cursor
			// resets for every state, but replies are only handled when the state is Connected.
			this.Dispatcher.BeginInvoke(new Action(() =>
			{
				this.Cursor = Cursors.Arrow;
				if (buffer == CommunicationManagerEventArgs.States.Connected)
				{
					if (e.Command is Controller_GetInfo)
					{
						var command = e.Command as Controller_GetInfo;
						// When flag bit 16 is set, sending is allowed only if bit 32768 is also
						// set. For example, 32784 enables both buttons, 16 disables them and shows
						// the password-protected caption, and 0 enables them.
						if ((command.ProtectionFlag & 16) == 16)
						{
							if ((command.ProtectionFlag & 32768) == 32768)
							{
								this.btnSendToController.Content = DateTimeTab.SendSettingsToController;
								this.btnSendNTPServers.Content = NtpSettingsTab.SendSettingsToController;
								this.btnSendToController.IsEnabled = true;
								this.btnSendNTPServers.IsEnabled = true;
							}
							else
							{
								this.btnSendToController.IsEnabled = false;
								this.btnSendNTPServers.IsEnabled = false;
								this.btnSendNTPServers.Content = ChangedProtectedByPassword;
								this.btnSendToController.Content = ChangedProtectedByPassword;
							}
						}
						else
						{
							this.btnSendToController.Content = DateTimeTab.SendSettingsToController;
							this.btnSendNTPServers.Content = NtpSettingsTab.SendSettingsToController;

							this.btnSendToController.IsEnabled = true;
							this.btnSendNTPServers.IsEnabled = true;
						}


						if (this.ckBoxUpdateControllerDataInternet.IsChecked != command.NtpActive)
						{
							this.ckBoxUpdateControllerDataInternet.IsChecked = command.NtpActive;
						}


						// Replaces the list wholesale with the controller's servers, discarding
						// unsent local additions or removals.
						this.listboxServers.Items.Clear();
						foreach (var item in command.ControllerNtpServers)
						{
							this.listboxServers.Items.Add(item);

						}
						// Each reply is one command type, so handling stops here.
						return;
					}

					if (e.Command is Controller_GetHour)
					{

						this.hour = e.Command as Controller_GetHour;

						// HH is the 24-hour hour, followed by the AM/PM designator, then day,
						// month and year with the culture's date separator.
						this.lblCurrenControllerDateTime.Content =
							UILabels.CTRLTime.Localize() + " " + this.hour.ControllerTime.CurrentTime.ToString("HH:mm tt dd/MM/yyyy ");

						// A null or empty zone name shows the localized unknown text.
						if (!string.IsNullOrEmpty(this.hour.ControllerTime.OlsonTimeZone))
						{
							this.lblSelectedFuse.Content = this.hour.ControllerTime.OlsonTimeZone;
						}
						else
						{
							this.lblSelectedFuse.Content = UILabels.UnknownFuse.Localize();
						}

						return;
					}
				}
			}), DispatcherPriority.Normal);
		}

		private void OnTimedEvent(object source, EventArgs e)
		{
			this.UpdateTime();
		}

		private void UpdateTime()
		{
			// Local time is UTC plus the stored offset in minutes.
			var now = DateTime.UtcNow.AddMinutes(this.TimeOffset);
			this.hourIndicator.Value = (now.Hour % 12) + (now.Minute / 60.0);
			this.minuteIndicator.Value = ((now.Minute + (now.Second / 60.0)) / 60) * 12;
			this.secondIndicator.Value = now.Second / 60.0 * 12;

			// The fractional minute never reaches a whole hour, so this is just the local hour,
			// already in 0..23.
			this.spinHours.Value = (int)(now.Hour + (now.Minute / 60.0));
			if ((int)(now.Hour + (now.Minute / 60.0)) >= 24
				|| (int)(now.Hour + (now.Minute / 60.0)) < 0)
			{
				// Adding 24 before the modulo maps -1 to 23 and 24 to 0.
				this.spinHours.Value = ((int)(now.Hour + (now.Minute / 60.0)) + 24) % 24;
			}

			this.spinMinutes.Value = now.Minute;
			this.spinSeconds.Value = now.Second;
			// The date is taken from the same local time used for the hour.
			this.calendar.SelectedDate = now;
			this.calendar.UpdateLayout();
			this.calendar.Focus();

			if (this.IsNtpServerSetted)
			{
				// The counter is 0 after sending and increments on ticks one to four. The fifth
				// tick finds it at 4, sends the hour request and disarms, about five seconds after
				// the send.
				if (this.CounterNTPForGetHour == 4)
				{
					this.CounterNTPForGetHour = 0;
					this.IsNtpServerSetted = false;
					this.Communication.SendCommand(CommunicationManagerFactory
						.GetCommand_ControllerGetHour());
				}
				else
				{
					this.CounterNTPForGetHour++;
				}
			}
		}

		private void calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
		{
			var senderControl = sender as Control;
			if (senderControl != null)
			{
				var control = senderControl as Calendar;
				if (control != null)
				{
					// Pushes only the year, month and day into the shared model; the time fields
					// come from the spin editors.
					if (control.SelectedDate != null)
					{
						this.dateTimeControllerInfo.SetCurrentDate(control.SelectedDate.Value.Year,
							control.SelectedDate.Value.Month, control.SelectedDate.Value.Day);
					}
				}
			}
		}

		private void btnSendNTPServers_Click(object sender, RoutedEventArgs e)
		{
			var listServers = new List<string>();
			foreach (var server in this.listboxServers.Items)
			{
				// Removes every space from each entry before sending, so " 0.pool.ntp.org" goes
				// out as "0.pool.ntp.org".
				listServers.Add(server.ToString().Replace(" ", ""));
			}

			this.Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSetTimeServer(this.ckBoxUpdateControllerDataInternet.IsChecked, listServers));
			this.CounterNTPForGetHour = 0;
			// Arms the delayed hour re-request counted down in UpdateTime.
			this.IsNtpServerSetted = true;
		}

		private void btnAddDefaultServers_Click(object sender, RoutedEventArgs e)
		{
			// Items.Contains compares strings by value, so each default is added at most once. An
			// entry typed with extra spaces is not recognised as a match.
			if (!this.listboxServers.Items.Contains("0.pool.ntp.org"))
			{
				this.listboxServers.Items.Add("0.pool.ntp.org");
			}

			if (!this.listboxServers.Items.Contains("1.pool.ntp.org"))
			{
				this.listboxServers.Items.Add("1.pool.ntp.org");
			}

			if (!this.listboxServers.Items.Contains("2.pool.ntp.org"))
			{
				this.listboxServers.Items.Add("2.pool.ntp.org");
			}

			if (!this.listboxServers.Items.Contains("3.pool.ntp.org"))
			{
				this.listboxServers.Items.Add("3.pool.ntp.org");
			}
		}
		#endregion






	}
}
