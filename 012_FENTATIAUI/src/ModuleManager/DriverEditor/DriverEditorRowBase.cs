namespace FENTATIA.UI.ModuleManager.DriverEditor
{
	using System.Windows.Media;
	using FENTATIA.UI.Controls;
	using FENTATIA.UI.ModuleManager.DriverEditor.Panels;

	/// <summary>
	/// Common part of the driver editor's tree rows (driver, device, group, control group, variable):
	/// tree links, label, check box, icon, the variable's name and register, and the side panel of
	/// the row.
	/// </summary>
	public abstract class DriverEditorRowBase : BaseViewModel
	{
		private readonly DriverEditorViewModel _vm;
		private string _Name;
		private int _NodeId;
		private int _ParentId;
		private RowEnum _NodeType;
		private ImageSource _ImageItem;
		private bool _IsChecked;
		private string _VarName;
		private int _RegFunction;
		private int _RegDataFormat;
		private int _RegAdd;

		protected DriverEditorRowBase(DriverEditorViewModel vm)
		{
			_vm = vm;
		}

		#region Properties

		public string Name
		{
			get { return _Name; }
			set
			{
				if (_Name == value)
					return;
				_Name = value;
				OnPropertyChanged("Name");
			}
		}

		public int NodeId
		{
			get { return _NodeId; }
			set
			{
				if (_NodeId == value)
					return;
				_NodeId = value;
				OnPropertyChanged("NodeId");
			}
		}

		public int ParentId
		{
			get { return _ParentId; }
			set
			{
				if (_ParentId == value)
					return;
				_ParentId = value;
				OnPropertyChanged("ParentId");
			}
		}

		public RowEnum NodeType
		{
			get { return _NodeType; }
			set
			{
				if (_NodeType == value)
					return;
				_NodeType = value;
				OnPropertyChanged("NodeType");
			}
		}

		public ImageSource ImageItem
		{
			get { return _ImageItem; }
			set
			{
				if (Equals(_ImageItem, value))
					return;
				_ImageItem = value;
				OnPropertyChanged("ImageItem");
			}
		}

		public string VarName
		{
			get { return _VarName; }
			set
			{
				if (_VarName == value)
					return;
				_VarName = value;
				OnPropertyChanged("VarName");
			}
		}

		public int RegFunction
		{
			get { return _RegFunction; }
			set
			{
				if (_RegFunction == value)
					return;
				_RegFunction = value;
				OnPropertyChanged("RegFunction");
			}
		}

		public int RegDataFormat
		{
			get { return _RegDataFormat; }
			set
			{
				if (_RegDataFormat == value)
					return;
				_RegDataFormat = value;
				OnPropertyChanged("RegDataFormat");
			}
		}

		public int RegAdd
		{
			get { return _RegAdd; }
			set
			{
				if (_RegAdd == value)
					return;
				_RegAdd = value;
				OnPropertyChanged("RegAdd");
			}
		}

		/// <summary>
		/// The tree's check box column; checked rows are the ones Delete removes.
		/// </summary>
		public bool IsChecked
		{
			get { return _IsChecked; }
			set
			{
				if (_IsChecked == value)
					return;
				_IsChecked = value;
				OnPropertyChanged("IsChecked");
			}
		}

		/// <summary>
		/// The row's side panel, created by OnGetPanelRow on first use.
		/// </summary>
		public IPanelRowUc PanelRow { get; set; }

		#endregion

		public DriverEditorViewModel GetViewModelEditor()
		{
			return _vm;
		}

		public bool IsCheckedForDelete()
		{
			return IsChecked;
		}

		public IPanelRowUc GetPanelRow()
		{
			return OnGetPanelRow();
		}

		protected virtual IPanelRowUc OnGetPanelRow()
		{
			return null;
		}

		public virtual void SaveRow()
		{
		}

		public virtual bool IsNewRow()
		{
			return false;
		}

		/// <summary>
		/// Tells whether a change of the given property is a change of the driver to be saved.
		/// </summary>
		protected virtual bool CheckForDriverChanges(string propertyName)
		{
			switch (propertyName)
			{
				case "Name":
				case "VarName":
				case "RegFunction":
				case "RegDataFormat":
				case "RegAdd":
					return true;
			}
			return false;
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			if (_vm != null && _vm.Editing && CheckForDriverChanges(propertyName))
				_vm.DriverSaveEnable = true;
		}
	}
}
