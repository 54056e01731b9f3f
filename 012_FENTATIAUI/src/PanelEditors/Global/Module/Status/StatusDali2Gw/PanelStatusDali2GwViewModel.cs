/*
 * Backs a status panel for a module whose status property is a StatusDali2Gw. The constructor
 * reads the fixed labels once, and OnUpdateLive refreshes the seven value strings from the same
 * status object. Whenever a Dali2GwStatusEvent arrives, the error list is rebuilt. The event
 * handler turns the message's error array into ErrorItem rows, names each row by its position
 * through GetDaliGwErrorString and the private DaliGwError enum, and shows or hides the list
 * through ErrorsVisibility. It changes the list and the visibility only inside a call dispatched
 * to the application dispatcher.
 */
namespace FENTATIA.UI.PanelEditors.Global.Module.Status.StatusDali2Gw
{
	#region using directives

	using System;
	using System.Collections.ObjectModel;
	using System.Windows;
	using DevExpress.Mvvm.UI;
	using FENTATIA.Assets;
	using FENTATIA.Events;
	using FENTATIA.Localization.Keys;
	using FENTATIA.Model.Core.Modules;
	using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Dali2.Gw;

	#endregion using directives

	public class PanelStatusDali2GwViewModel : StatusBaseViewModel
	{
		#region members

		private string _Sin;
		private string _Sa;
		private string _Fw;

		private string _ErrComm;
		private string _Abus, _Vbus, _Vint;

		private string _SinTxt;
		private string _SaTxt;
		private string _FwTxt;

		private string _ErrCommTxt;
		private string _AbusTxt, _VbusTxt, _VintTxt;

		/// <summary>
		/// Created in the constructor; the event handler clears and refills this same instance
		/// rather than replacing it, so the view stays bound to one collection.
		/// </summary>
		private ObservableCollection<ErrorItem> _Errors;
		/// <summary>
		/// Starts Collapsed, so the error list stays hidden until an event brings at least one
		/// entry.
		/// </summary>
		private Visibility _ErrorsVisibility = Visibility.Collapsed;

		#endregion members

		#region construction

		public PanelStatusDali2GwViewModel(IModule iMod)
		{
			if (iMod == null)
			{
				return;
			}

			this.Module = iMod;

			// If the status is not a StatusDali2Gw, the constructor returns before it creates
			// Errors or subscribes, so this instance receives no status events and Errors stays
			// null.
			var modProp = this.Module.GetStatusProperty() as StatusDali2Gw;
			if (modProp == null)
			{
				return;
			}

			this.SinTxt = modProp.Sin.LocalizationKey.Localize(null);
			this.SaTxt = modProp.Sa.LocalizationKey.Localize(null);
			this.FwTxt = modProp.Fw.LocalizationKey.Localize(null);
			// Only ErrComm uses GetLabelWithUnit; every other label comes straight from its
			// localization key.
			this.ErrCommTxt = modProp.ErrComm.GetLabelWithUnit();
			this.VintTxt = modProp.Vint.LocalizationKey.Localize(null);
			this.VbusTxt = modProp.Vbus.LocalizationKey.Localize(null);
			this.AbusTxt = modProp.Abus.LocalizationKey.Localize(null);

			// Errors has to exist before the subscription below, because the handler clears and
			// fills it.
			this.Errors = new ObservableCollection<ErrorItem>();

			// Subscribe on Dali Gw Status events.
			EvtService.Subscribe(OnDali2GwStatusEvent, Dali2GwStatusEvent.Name, BaseEventFilter.FilterRules.ThisInstanceOnly);
		}

		#endregion construction

		#region StatusBaseViewModel methods

		protected override void OnUpdateLive()
		{
			var modStatus = this.Module.GetStatusProperty() as StatusDali2Gw;
			if (modStatus == null)
			{
				return;
			}

			// Sin is assigned CurrentValue directly and Sa goes through ToString; the other five
			// use GetFormattedValue.
			this.Sin = modStatus.Sin.CurrentValue;
			this.Sa = modStatus.Sa.CurrentValue.ToString();
			this.Fw = modStatus.Fw.GetFormattedValue();
			this.ErrComm = modStatus.ErrComm.GetFormattedValue();
			this.Vint = modStatus.Vint.GetFormattedValue();
			this.Vbus = modStatus.Vbus.GetFormattedValue();
			this.Abus = modStatus.Abus.GetFormattedValue();
		}

		#endregion StatusBaseViewModel methods

		#region private methods

		private void OnDali2GwStatusEvent(IEventArgs ea)
		{
			// Null arguments, or an event of any other type, fall through and change nothing.
			var evt = ea?.Event as Dali2GwStatusEvent;
			if (evt != null)
			{
				// Invoke runs the rebuild synchronously on the UI dispatcher, so the bound
				// ObservableCollection and ErrorsVisibility change on that thread even when the
				// event is raised on another one.
				System.Windows.Application.Current.Dispatcher.Invoke(() =>
				{
					this.Errors.Clear();
					// i is the position in the message's error array and becomes the error code,
					// while the array entry is kept as Value. For example, errors {0, 3} give the
					// rows (0, E00_ScanInitError text, 0) and (1, E01_ScanDiscoveringError text,
					// 3).
					var i = 0;
					foreach (int error in evt.Msg.Errors)
					{
						this.Errors.Add(new ErrorItem(i, error));
						i++;
					}

					// Visibility depends only on the number of entries: an array of all zeros
					// still shows the list, and an empty array hides it.
					this.ErrorsVisibility = this.Errors.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
				});
			}
		}

		#endregion private methods

		#region properties

		public string Sin
		{
			get { return _Sin; }
			set
			{
				if (string.Equals(_Sin, value, StringComparison.Ordinal))
				{
					return;
				}

				_Sin = value;
				OnPropertyChanged();
			}
		}

		public string Sa
		{
			get { return _Sa; }
			set
			{
				if (string.Equals(_Sa, value, StringComparison.Ordinal))
				{
					return;
				}

				_Sa = value;
				OnPropertyChanged();
			}
		}

		public string Fw
		{
			get { return _Fw; }
			set
			{
				if (string.Equals(_Fw, value, StringComparison.Ordinal))
				{
					return;
				}

				_Fw = value;
				OnPropertyChanged();
			}
		}

		public string ErrComm
		{
			get { return _ErrComm; }
			set
			{
				if (string.Equals(_ErrComm, value, StringComparison.Ordinal))
				{
					return;
				}

				_ErrComm = value;
				OnPropertyChanged();
			}
		}

		public string Abus
		{
			get { return _Abus; }
			set
			{
				if (string.Equals(_Abus, value, StringComparison.Ordinal))
				{
					return;
				}

				_Abus = value;
				OnPropertyChanged();
			}
		}

		public string Vbus
		{
			get { return _Vbus; }
			set
			{
				if (string.Equals(_Vbus, value, StringComparison.Ordinal))
				{
					return;
				}

				_Vbus = value;
				OnPropertyChanged();
			}
		}

		public string Vint
		{
			get { return _Vint; }
			set
			{
				if (string.Equals(_Vint, value, StringComparison.Ordinal))
				{
					return;
				}

				_Vint = value;
				OnPropertyChanged();
			}
		}

		public string SinTxt
		{
			get { return _SinTxt; }
			set
			{
				if (string.Equals(_SinTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_SinTxt = value;
				OnPropertyChanged();
			}
		}

		public string SaTxt
		{
			get { return _SaTxt; }
			set
			{
				if (string.Equals(_SaTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_SaTxt = value;
				OnPropertyChanged();
			}
		}

		public string FwTxt
		{
			get { return _FwTxt; }
			set
			{
				if (string.Equals(_FwTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_FwTxt = value;
				OnPropertyChanged();
			}
		}

		public string ErrCommTxt
		{
			get { return _ErrCommTxt; }
			set
			{
				if (string.Equals(_ErrCommTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_ErrCommTxt = value;
				OnPropertyChanged();
			}
		}

		public string AbusTxt
		{
			get { return _AbusTxt; }
			set
			{
				if (string.Equals(_AbusTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_AbusTxt = value;
				OnPropertyChanged();
			}
		}

		public string VbusTxt
		{
			get { return _VbusTxt; }
			set
			{
				if (string.Equals(_VbusTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_VbusTxt = value;
				OnPropertyChanged();
			}
		}

		public string VintTxt
		{
			get { return _VintTxt; }
			set
			{
				if (string.Equals(_VintTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_VintTxt = value;
				OnPropertyChanged();
			}
		}

		public ObservableCollection<ErrorItem> Errors
		{
			get { return _Errors; }
			set
			{
				// Equals falls back to reference comparison for the collection, so only assigning
				// a different instance raises a notification.
				if (Equals(_Errors, value))
				{
					return;
				}

				_Errors = value;
				OnPropertyChanged();
			}
		}

		public Visibility ErrorsVisibility
		{
			get { return _ErrorsVisibility; }
			set
			{
				if (_ErrorsVisibility == value)
				{
					return;
				}

				_ErrorsVisibility = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Fetched from the factory on every access instead of being cached in a field.
		/// </summary>
		private static IEventService EvtService => FactoryEventService.GetEventService();

		#endregion properties

		#region internal classes

		/// <summary>
		/// Values follow declaration order, 0 through 17, and match the row positions built in the
		/// event handler; reordering the members changes which text each position gets.
		/// </summary>
		private enum DaliGwError
		{
			E00_ScanInitError,
			E01_ScanDiscoveringError,
			E02_ScanGearReadError,
			E03_ScanDeviceReadError,
			E04_ScanGatheringInfoError,
			E05_ScanWaitDeviceDataError,
			E06_SchedulerWriteCmdError,
			E07_SchedulerStartCmdError,
			E08_SchedulerWaitReplyError,
			E09_SchedulerReplyError,
			E10_WriteCmdError,
			E11_StartCmdError,
			E12_WaitExecCmdError,
			E13_WaitEndCmdError,
			E14_ReadReplyError,
			E15_WaitGearError,
			E16_WaitDeviceError,
			E17_WaitInstanceError,
		}

		/// <summary>
		/// One row in the error list. Index is the position in the array, Value is the entry at
		/// that position, and Name is the text looked up from Index.
		/// </summary>
		public class ErrorItem
		{
			public ErrorItem(int index, int value)
			{
				this.Index = index;
				this.Value = value;
				// Name is set only here, so a later change to Index does not update it.
				this.Name = PanelStatusDali2GwViewModel.GetDaliGwErrorString(index);
			}

			public int Index { get; set; }
			public string Name { get; set; }
			public int Value { get; set; }
		}

		#endregion internal classes

		#region methods

		/// <summary>
		/// Maps a position to the matching Dali2.Gw.Error text by comparing it with each
		/// DaliGwError member cast to int. Any index outside 0..17, such as 18 or -1, returns
		/// "Unknown".
		/// </summary>
		public static string GetDaliGwErrorString(int index)
		{
			switch (index)
			{
				case (int)DaliGwError.E00_ScanInitError:
					return Dali2.Gw.Error.E00_ScanInitError;
				case (int)DaliGwError.E01_ScanDiscoveringError:
					return Dali2.Gw.Error.E01_ScanDiscoveringError;
				case (int)DaliGwError.E02_ScanGearReadError:
					return Dali2.Gw.Error.E02_ScanGearReadError;
				case (int)DaliGwError.E03_ScanDeviceReadError:
					return Dali2.Gw.Error.E03_ScanDeviceReadError;
				case (int)DaliGwError.E04_ScanGatheringInfoError:
					return Dali2.Gw.Error.E04_ScanGatheringInfoError;
				case (int)DaliGwError.E05_ScanWaitDeviceDataError:
					return Dali2.Gw.Error.E05_ScanWaitDeviceDataError;
				case (int)DaliGwError.E06_SchedulerWriteCmdError:
					return Dali2.Gw.Error.E06_SchedulerWriteCmdError;
				case (int)DaliGwError.E07_SchedulerStartCmdError:
					return Dali2.Gw.Error.E07_SchedulerStartCmdError;
				case (int)DaliGwError.E08_SchedulerWaitReplyError:
					return Dali2.Gw.Error.E08_SchedulerWaitReplyError;
				case (int)DaliGwError.E09_SchedulerReplyError:
					return Dali2.Gw.Error.E09_SchedulerReplyError;
				case (int)DaliGwError.E10_WriteCmdError:
					return Dali2.Gw.Error.E10_WriteCmdError;
				case (int)DaliGwError.E11_StartCmdError:
					return Dali2.Gw.Error.E11_StartCmdError;
				case (int)DaliGwError.E12_WaitExecCmdError:
					return Dali2.Gw.Error.E12_WaitExecCmdError;
				case (int)DaliGwError.E13_WaitEndCmdError:
					return Dali2.Gw.Error.E13_WaitEndCmdError;
				case (int)DaliGwError.E14_ReadReplyError:
					return Dali2.Gw.Error.E14_ReadReplyError;
				case (int)DaliGwError.E15_WaitGearError:
					return Dali2.Gw.Error.E15_WaitGearError;
				case (int)DaliGwError.E16_WaitDeviceError:
					return Dali2.Gw.Error.E16_WaitDeviceError;
				case (int)DaliGwError.E17_WaitInstanceError:
					return Dali2.Gw.Error.E17_WaitInstanceError;

				default:
					return "Unknown";
			}
		}

		#endregion methods
	}
}
