/*
 * Holds the choices made in the set data type flyout panel and sends them to the owning
 * GatewayModbusViewModel on apply. SetManual and SetDefault act as exclusive options: turning
 * either on turns the other off, and only SetManual shows the data type picker. DataTypeList
 * supplies the picker entries, keyed by the integer code that is passed on as DataType.
 */
namespace FENTATIA.UI.GatewayModbus.Flayout.SetDataType;

using System.Collections.Generic;
using System.Windows;
using GatewayModbusKeys = global::FENTATIA.Localization.Keys.GatewayModbus;
using MainPanel.Components.FlyOutBase;
using DevExpress.Mvvm;

public class FlayoutSetDataTypeViewModel : FlyOutBaseViewModel
{
	private GatewayModbusViewModel _vm;

	private bool _SetManual;

	private bool _SetDefault;

	private int _DataType;

	private Visibility _DataTypeVisibility;

	private IDictionary<int, string> _DataTypeList;

	public bool SetManual
	{
		get
		{
			return _SetManual;
		}
		set
		{
			if (_SetManual != value)
			{
				_SetManual = value;
				OnPropertyChanged("SetManual");
				// Setting SetDefault to false re-enters its setter only when it was true, and that
				// setter does nothing further for false, so the two setters cannot recurse
				// endlessly.
				if (SetManual)
				{
					SetDefault = false;
				}
				DataTypeVisibility = SetManual ? Visibility.Visible : Visibility.Collapsed;
			}
		}
	}

	public bool SetDefault
	{
		get
		{
			return _SetDefault;
		}
		set
		{
			if (_SetDefault != value)
			{
				_SetDefault = value;
				OnPropertyChanged("SetDefault");
				// Clearing SetManual through its setter also collapses the data type picker.
				if (SetDefault)
				{
					SetManual = false;
				}
			}
		}
	}

	public int DataType
	{
		get
		{
			return _DataType;
		}
		set
		{
			if (_DataType != value)
			{
				_DataType = value;
				OnPropertyChanged("DataType");
			}
		}
	}

	public Visibility DataTypeVisibility
	{
		get
		{
			return _DataTypeVisibility;
		}
		set
		{
			if (_DataTypeVisibility != value)
			{
				_DataTypeVisibility = value;
				OnPropertyChanged("DataTypeVisibility");
			}
		}
	}

	public IDictionary<int, string> DataTypeList
	{
		get
		{
			return _DataTypeList;
		}
		set
		{
			if (!object.Equals(_DataTypeList, value))
			{
				_DataTypeList = value;
				OnPropertyChanged("DataTypeList");
			}
		}
	}

	public FlayoutSetDataTypeViewModel(GatewayModbusViewModel vm)
	{
		_vm = vm;
		base.Type = "GatewayModbusSetDataType";
		base.Name = (string)GatewayModbusKeys.SetDataType.Title;
		base.PanelCmdText = (string)GatewayModbusKeys.CmdApply;
		base.PanelCmdParameter = "Apply";
		DataTypeVisibility = Visibility.Collapsed;
		DataTypeList = new Dictionary<int, string>();
		// Keys are the codes sent as DataType; Add throws on a repeated key.
		DataTypeList.Add(1, "Uint16 - 1 Word");
		DataTypeList.Add(0, "Int16 - 1 Word");
		DataTypeList.Add(3, "UInt32 - 2 Word");
		DataTypeList.Add(2, "Int32 - 2 Word");
		DataTypeList.Add(5, "UInt64 - 4 Word");
		DataTypeList.Add(4, "Int64 - 4 Word");
		DataTypeList.Add(6, "Float - 2 Word");
		DataTypeList.Add(7, "Double - 4 Word");
		// The panel starts on code 1, the Uint16 entry.
		DataType = 1;
	}

	protected override void OnOpenPanel()
	{
		base.PanelCmdVisibility = Visibility.Visible;
	}

	protected override void OnPanelCmdParameterExecuted(string cmd)
	{
		// Only SetManual and DataType are sent, so choosing the default reaches the owner as
		// SetManual false; cmd is ignored.
		_vm?.FlayoutSetDataTypeCommand(SetManual, DataType);
	}
}
