namespace FENTATIA.UI.ModuleManager.DriverEditor
{
	using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

	/// <summary>
	/// Tree row for one device (driver configuration); its parent is the driver row.
	/// </summary>
	public class DriverEditorRowDevice : DriverEditorRowBase
	{
		private DriverConfiguration cf;

		public DriverEditorRowDevice(DriverConfiguration cf, DriverEditorRowBase rowBasePar, int index, DriverEditorViewModel vm)
			: base(vm)
		{
			this.ParentId = rowBasePar.NodeId;
			this.NodeId = index;
			this.NodeType = RowEnum.Device;
			this.DeviceItem = cf;
			this.Name = cf.Name;
			this.ImageItem = ObjectTypeManager.Instance.LoadImage("ModuleManager/Driver/ItemDevice.svg");
		}

		#region Properties

		public DriverConfiguration DeviceItem
		{
			get { return this.cf; }
			set
			{
				if (object.Equals(this.cf, value))
					return;
				this.cf = value;
				OnPropertyChanged("DeviceItem");
			}
		}

		/// <summary>
		/// The driver the device belongs to, or the driver being edited for a new device.
		/// </summary>
		public DriverItem ParentDriverItem
		{
			get { return DeviceItem.GetAncestorRootNode() ?? GetViewModelEditor().DriverInfoEditing.DriverItem; }
		}

		#endregion

		public override void SaveRow()
		{
			DeviceItem.Name = Name;
		}

		/// <summary>
		/// If the Pk value is 0 row is new row
		/// </summary>
		public override bool IsNewRow()
		{
			return (this.DeviceItem.IdDriver == 0);
		}

		public DriverConfiguration GetNewUpdatedDeviceItem()
		{
			DriverConfiguration dev = DeviceItem.MakeShallowCopy();
			dev.Name = Name;
			return dev;
		}
	}
}
