/*
 * Presents one DALI-2 device as a grid row. It mirrors a RecordDevice into notifying text
 * properties and into six LED combo fields, which are shown only for recognised GTINs. The row's
 * name is taken from the module. Text commands whose name starts with "Device" become gateway task
 * items, together with tasks gathered from the child rows that share this row's key as parent.
 * These are handed to the view model in one batch, and saving writes the name, record, GTIN and
 * UID back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using FENTATIA.Assets;
using FENTATIA.Events;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.Remote.Tasks.Dali2Cmds;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset;
using Dali2Keys = FENTATIA.Localization.Keys.Dali2;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.Device
{
	public class DeviceRow : BaseRow
	{
		/// <summary>
		/// ProjectSa is read from the module's global property only when that property is a
		/// Dali2Device. The six LED combos are built before UpdateDevice because OnUpdateDev ends
		/// by calling SetData on each of them.
		/// </summary>
		public DeviceRow(RecordDevice rec, IModule mod, DeviceViewModel vm) : base(rec, vm)
		{
			Mod = mod;
			TypeName = "Device";
			IsDevice = true;
			RecDev = rec;

			if (Mod.GetGlobalProperty() is Dali2Device dev)
			{
				ProjectSa = dev.ProjectSa.Value;
			}

			DevVisibility = Visibility.Visible;
			RowHelper.GenerateKeyDevice(this);

			CalmetoPirLed3 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed3, InstanceHelper.GetCalmetoPirLedModeList(), this);
			CalmetoPirLed6 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed6, InstanceHelper.GetCalmetoPirLedModeList(), this);
			CalmetoPirLed2 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed2, InstanceHelper.GetCalmetoPirLedModeList(), this);
			CalmetoPirLed5 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed5, InstanceHelper.GetCalmetoPirLedModeList(), this);
			CalmetoPirLed1 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed1, InstanceHelper.GetCalmetoPirLedModeList(), this);
			CalmetoPirLed4 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed4, InstanceHelper.GetCalmetoPirLedModeList(), this);

			UpdateDevice(rec);
		}

		protected override void OnUpdateDev(RecordDevice rec)
		{
			// Returns without change when the module or record is missing, so the row keeps its
			// previous values.
			if (Mod == null) return;

			if (rec == null) return;

			RecDev = rec;
			TypeName = Dali2Keys.Device.Name;
			// An empty module name falls back to the default name, which the next check then swaps
			// for NameDefault. A user name equal to the default name is treated the same way.
			Name = string.IsNullOrEmpty(Mod.Name) ? Mod.PropName.DefName.Value : Mod.Name;
			// ProjectSa is padded to two digits with invariant formatting. 7 gives "07", so the
			// default name becomes TypeName followed by " 07", while 12 stays "12".
			string numAux = ProjectSa.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
			NameDefault = TypeName + " " + numAux;

			if (Name == Mod.PropName.DefName.Value)
			{
				Name = NameDefault;
			}

			GwSin = rec.GwSin;
			GwSa = rec.GwSa;
			DaliSa = rec.DaliSa;
			DaliRdn = rec.DaliRdn;
			Instances = rec.Instances.ToString();
			// ChangeSa starts equal to the current address, so DeviceChangeSa queues nothing until
			// a different address is chosen.
			ChangeSa = rec.DaliSa;

			// With a view model present, the combos are recreated before the record's values are
			// loaded into them. This discards any selection held by the earlier instances.
			if (Vm != null)
			{
				CalmetoPirLed3 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed3, InstanceHelper.GetCalmetoPirLedModeList(), this);
				CalmetoPirLed6 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed6, InstanceHelper.GetCalmetoPirLedModeList(), this);
				CalmetoPirLed2 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed2, InstanceHelper.GetCalmetoPirLedModeList(), this);
				CalmetoPirLed5 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed5, InstanceHelper.GetCalmetoPirLedModeList(), this);
				CalmetoPirLed1 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed1, InstanceHelper.GetCalmetoPirLedModeList(), this);
				CalmetoPirLed4 = new FieldComboVm(Dali2Keys.Instance.Field.CalmetoPirLed4, InstanceHelper.GetCalmetoPirLedModeList(), this);
			}

			// GTIN and UID are formatted with one helper, and firmware, hardware and control
			// values with another. BusStatus is derived from rec.Cnts.
			Gtin = RowHelper.GetStringFromByteList(rec.Gtin);
			Uid = RowHelper.GetStringFromByteList(rec.Id);
			Fw = RowHelper.GetStringByteList(rec.Fw);
			Hw = RowHelper.GetStringByteList(rec.Hw);
			Std = RowHelper.GetStringStdList(rec.Std);
			Ctrl = RowHelper.GetStringByteList(rec.Ctrl);
			BusStatus = RowHelper.GetBusStatus(rec.Cnts);

			// The LED section is shown only for the six models that IsCalmeto recognises by GTIN.
			if (IsCalmeto())
			{
				CalmetoPirLedVisibility = Visibility.Visible;
			}
			else
			{
				CalmetoPirLedVisibility = Visibility.Collapsed;
			}

			// SetData runs whether or not the section is visible, so hidden combos still hold the
			// record's values.
			CalmetoPirLed1.SetData(rec.CalmetoPirLed1);
			CalmetoPirLed2.SetData(rec.CalmetoPirLed2);
			CalmetoPirLed3.SetData(rec.CalmetoPirLed3);
			CalmetoPirLed4.SetData(rec.CalmetoPirLed4);
			CalmetoPirLed5.SetData(rec.CalmetoPirLed5);
			CalmetoPirLed6.SetData(rec.CalmetoPirLed6);
		}

		private string instancesValue;
		/// <summary>
		/// Each text setter compares ordinally and raises PropertyChanged only on a real change, so
		/// reassigning the same text on every update does not refresh bindings.
		/// </summary>
		public string Instances { get => instancesValue; set { if (string.Equals(instancesValue, value, StringComparison.Ordinal)) return; instancesValue = value; OnPropertyChanged(nameof(Instances)); } }

		private string gtinValue;
		public string Gtin { get => gtinValue; set { if (string.Equals(gtinValue, value, StringComparison.Ordinal)) return; gtinValue = value; OnPropertyChanged(nameof(Gtin)); } }
		
		private string uidValue;
		public string Uid { get => uidValue; set { if (string.Equals(uidValue, value, StringComparison.Ordinal)) return; uidValue = value; OnPropertyChanged(nameof(Uid)); } }

		private string fwValue;
		public string Fw { get => fwValue; set { if (string.Equals(fwValue, value, StringComparison.Ordinal)) return; fwValue = value; OnPropertyChanged(nameof(Fw)); } }
		
		private string hwValue;
		public string Hw { get => hwValue; set { if (string.Equals(hwValue, value, StringComparison.Ordinal)) return; hwValue = value; OnPropertyChanged(nameof(Hw)); } }
		
		private string stdValue;
		public string Std { get => stdValue; set { if (string.Equals(stdValue, value, StringComparison.Ordinal)) return; stdValue = value; OnPropertyChanged(nameof(Std)); } }

		private string ctrlValue;
		public string Ctrl { get => ctrlValue; set { if (string.Equals(ctrlValue, value, StringComparison.Ordinal)) return; ctrlValue = value; OnPropertyChanged(nameof(Ctrl)); } }

		/// <summary>
		/// Starts collapsed, so the LED section stays hidden until an update finds a matching GTIN.
		/// </summary>
		private Visibility calmetoPirLedVisibilityValue = Visibility.Collapsed;
		public Visibility CalmetoPirLedVisibility { get => calmetoPirLedVisibilityValue; set { if (calmetoPirLedVisibilityValue == value) return;  calmetoPirLedVisibilityValue = value; OnPropertyChanged(nameof(CalmetoPirLedVisibility)); } }

		/// <summary>
		/// Label texts are looked up in the localization keys each time they are read.
		/// </summary>
		public string ProjectSaTxt { get { return Dali2Keys.Device.Field.ProjectSa; } }
		public string DeviceSaTxt { get { return Dali2Keys.Device.Field.DeviceSa; } }

		public string InstancesTxt { get { return Dali2Keys.Device.Field.Instances; } }
		public string CalmetoPirLedTitle { get { return Dali2Keys.Instance.Field.CalmetoPirLedTitle; } }

		private FieldComboVm calmetoPirLed1Value;
		/// <summary>
		/// The combo setters raise PropertyChanged when Equals reports a different combo, which
		/// lets the view rebind after OnUpdateDev replaces them.
		/// </summary>
		public FieldComboVm CalmetoPirLed1 { get => calmetoPirLed1Value; set { if (Equals(calmetoPirLed1Value, value)) return; calmetoPirLed1Value = value; OnPropertyChanged(nameof(CalmetoPirLed1)); } }

		private FieldComboVm calmetoPirLed2Value;
		public FieldComboVm CalmetoPirLed2 { get => calmetoPirLed2Value; set { if (Equals(calmetoPirLed2Value, value)) return; calmetoPirLed2Value = value; OnPropertyChanged(nameof(CalmetoPirLed2)); } }

		private FieldComboVm calmetoPirLed3Value;
		public FieldComboVm CalmetoPirLed3 { get => calmetoPirLed3Value; set { if (Equals(calmetoPirLed3Value, value)) return; calmetoPirLed3Value = value; OnPropertyChanged(nameof(CalmetoPirLed3)); } }			
		
		private FieldComboVm calmetoPirLed4Value;
		public FieldComboVm CalmetoPirLed4 { get => calmetoPirLed4Value; set { if (Equals(calmetoPirLed4Value, value)) return; calmetoPirLed4Value = value; OnPropertyChanged(nameof(CalmetoPirLed4)); } }	
		
		private FieldComboVm calmetoPirLed5Value;
		public FieldComboVm CalmetoPirLed5 { get => calmetoPirLed5Value; set { if (Equals(calmetoPirLed5Value, value)) return; calmetoPirLed5Value = value; OnPropertyChanged(nameof(CalmetoPirLed5)); } }
		
		private FieldComboVm calmetoPirLed6Value;
		public FieldComboVm CalmetoPirLed6 { get => calmetoPirLed6Value; set { if (Equals(calmetoPirLed6Value, value)) return; calmetoPirLed6Value = value; OnPropertyChanged(nameof(CalmetoPirLed6)); } }			

		/// <summary>
		/// Returns false while no record is set. Otherwise it compares the record's GTIN, read as a
		/// number, against six fixed values.
		/// </summary>
		public bool IsCalmeto()
		{
			if (RecDev != null)
			{
				ulong gtin = RecDev.GetGtin();

				return (gtin == 8054155002183) || (gtin == 8054155002190) || (gtin == 8054155002206) ||
					   		(gtin == 8054155002213) || (gtin == 8054155002220) || (gtin == 8054155002237);
			}	

			return false;
		}

		protected override void OnSave(bool save)
		{
			// The module name is updated before the record is attached to the device property. The
			// GTIN and UID text are then parsed back into byte lists, with length arguments 6 and
			// 8.
			if (Mod == null) return;
			Mod.Name = Name;

			if (Mod?.GetGlobalProperty() is Dali2Device dev)
			{
				dev.Device.Record = RecDev;
			}

			RecDev.Gtin = RowHelper.GetByteListFromString(Gtin, 6);
			RecDev.Id = RowHelper.GetByteListFromString(Uid, 8);
		}

		protected override void OnExecuteCommand(string cmd)
		{
			if (string.IsNullOrEmpty(cmd)) return;

			// Commands meant for other row kinds are ignored here, so a device row reacts only to
			// names beginning with "Device".
			if (!cmd.StartsWith("Device")) return;

			// Child rows are those whose parent key is this row's key, excluding the row itself.
			// Several cases pass the command on to them.
			List<BaseRow> rows = Vm.Rows.Where(o => o.RowKeyPar == RowKey && o.RowKey != RowKey).ToList();
			// Tasks accumulate across the switch and are sent together at the end. If none were
			// added, nothing reaches the view model.
			IList<CmdsTaskItem> tasks = new List<CmdsTaskItem>();

			switch (cmd)
			{
				// Best settings only change user values, here and on each child row. No task is
				// queued, so a later DeviceWrite must send them.
				case "DeviceBestSettings":
					BestSettings();

					foreach (BaseRow row in rows)
					{
						row.InstanceBestSettings();
					}

					break;
				case "DeviceRead":
					// A read is a single task with an empty type, addressed to the device by
					// DaliSa.
					CmdsTaskItem taskRead = new CmdsTaskItem(Vm.GetGw().GetSinInt(), "");
					taskRead.DevSa = DaliSa;
					tasks.Add(taskRead);
					break;
				case "DeviceWrite":
					// The LED task is queued only for recognised models with at least one changed
					// LED combo. Its first command is addressed from DaliSa as DaliSa * 2 + 1, so
					// address 5 gives 11. The last six commands carry the user values of LED 1 to
					// 6 in that order.
					if (IsCalmeto() && (CalmetoPirLed1.UserChanged | CalmetoPirLed2.UserChanged | CalmetoPirLed3.UserChanged | CalmetoPirLed4.UserChanged | CalmetoPirLed5.UserChanged | CalmetoPirLed6.UserChanged))
					{
						CmdsTaskItem taskLed = new CmdsTaskItem(Vm.GetGw().GetSinInt(), "led");
						taskLed.Cmds.Add(new CmdDali((DaliSa * 2)+1, 254, 21, 8));
						taskLed.Cmds.Add(new CmdDali(199, 5, 2, 7));
						taskLed.Cmds.Add(new CmdDali(193, 32, 85, 3));
						taskLed.Cmds.Add(new CmdDali(193, 32, CalmetoPirLed1.User, 3));
						taskLed.Cmds.Add(new CmdDali(193, 32, CalmetoPirLed2.User, 3));
						taskLed.Cmds.Add(new CmdDali(193, 32, CalmetoPirLed3.User, 3));
						taskLed.Cmds.Add(new CmdDali(193, 32, CalmetoPirLed4.User, 3));
						taskLed.Cmds.Add(new CmdDali(193, 32, CalmetoPirLed5.User, 3));
						taskLed.Cmds.Add(new CmdDali(193, 32, CalmetoPirLed6.User, 3));
						tasks.Add(taskLed);
					}

					foreach (BaseRow row in rows)
					{
						// Child write tasks are kept only when they are non-null and hold at least
						// one command.
						CmdsTaskItem preTask = row.GetWriteTask();
						if (preTask != null && preTask.Cmds.Any())
						{
							tasks.Add(preTask);
						}
					}

					// A closing task addressed to the device is appended only when something else
					// was queued, so a write with no changes sends nothing.
					if ((tasks.Count > 0))
					{
						CmdsTaskItem taskWrite = new CmdsTaskItem(Vm.GetGw().GetSinInt(), ""); ;
						taskWrite.DevSa = DaliSa;
						tasks.Add(taskWrite);
					}

					break;
				case "DeviceReset":
					foreach (BaseRow row in rows)
					{
						// Reset tasks from child rows are added whenever they are non-null, even
						// when they hold no commands.
						CmdsTaskItem preTask = row.GetResetTask();
						if (preTask != null)
						{
							tasks.Add(preTask);
						}
					}
					break;
				case "DeviceChangeSa":
					// Both addresses must lie in 0 to 63 and must differ. For example, DaliSa 3
					// with ChangeSa 3, or ChangeSa 64, queues nothing.
					if (DaliSa >= 0 && DaliSa <= 63 && ChangeSa >= 0 && ChangeSa <= 63 && DaliSa != ChangeSa)
					{
						CmdsTaskItem taskChange = new CmdsTaskItem(Vm.GetGw().GetSinInt(), ""); ;
						FactoryDaliCmd.AddCmdsDeviceChangeSa(DaliSa, ChangeSa, taskChange);
						taskChange.DevSa = DaliSa;
						taskChange.GearSaNew = ChangeSa;
						taskChange.Typ = "ChangeDevSa";
						tasks.Add(taskChange);
					}

					break;
				case "DeviceDelete":
					if (DaliSa >= 0 && DaliSa <= 63)
					{
						CmdsTaskItem taskDelete = new CmdsTaskItem(Vm.GetGw().GetSinInt(), ""); ;
						// Delete reuses the change-address command builder with 255 as the new
						// address and marks the task as DeleteDev.
						FactoryDaliCmd.AddCmdsDeviceChangeSa(DaliSa, 255, taskDelete);
						taskDelete.DevSa = DaliSa;
						taskDelete.GearSaNew = 255;	
						taskDelete.Typ = "DeleteDev";
						tasks.Add(taskDelete);

						// Non-device children get fresh records. This row is then refreshed from
						// an empty record that keeps only the gateway SIN and SA, so it no longer
						// shows the deleted device's data.
						List<BaseRow> rowsAux = rows.Where(o => o.RowKeyPar == RowKey && !o.IsDevice).ToList();

						foreach (BaseRow row in rowsAux)
						{
							row.GenerateNewRecord();
						}

						RecordDevice recDev = new RecordDevice();
						recDev.GwSin = GwSin;
						recDev.GwSa = GwSa;
						UpdateDevice(recDev);

					}

					break;
				case "DeviceUndoChanges":
					// Undo runs on this row first and then on each child row.
					UndoChanges();

					foreach (BaseRow row in rows)
					{
						row.UndoChanges();
					}
					break;
			}

			if (tasks.Any())
			{
				Vm.ActivateTaskCmds(tasks);
			}
		}

		protected override void OnUpdateChanged()
		{
			// Only ever sets TempChanged. Any one changed LED combo marks the row as changed,
			// while unchanged combos leave its current value in place.
			TempChanged |= CalmetoPirLed1.UserChanged;
			TempChanged |= CalmetoPirLed2.UserChanged;			
			TempChanged |= CalmetoPirLed3.UserChanged;
			TempChanged |= CalmetoPirLed4.UserChanged;			
			TempChanged |= CalmetoPirLed5.UserChanged;
			TempChanged |= CalmetoPirLed6.UserChanged;
		}

		protected override void OnUndoChanges()
		{
			// Each combo reverts through its own Undo.
			CalmetoPirLed1.Undo();
			CalmetoPirLed2.Undo();
			CalmetoPirLed3.Undo();
			CalmetoPirLed4.Undo();
			CalmetoPirLed5.Undo();
			CalmetoPirLed6.Undo();
		}

		/// <summary>
		/// Sets LEDs 1 to 3 to 8 and LEDs 4 to 6 to 14 as user values only. Nothing is sent to the
		/// device here.
		/// </summary>
		private void BestSettings() {
			CalmetoPirLed1.User = 8;
			CalmetoPirLed2.User = 8;
			CalmetoPirLed3.User = 8;
			
			CalmetoPirLed4.User = 14;
			CalmetoPirLed5.User = 14;
			CalmetoPirLed6.User = 14;
		}
	}
}
