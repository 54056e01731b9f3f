/*
 * Holds the choices made in a publish flyout panel and hands them to the owning
 * GatewayModbusViewModel when the panel command runs. Four tri-state actions use null to mean
 * leave unchanged. Each change to an action refreshes its matching tooltip through GetTooltip, so
 * the view shows Set ON, Set OFF or Do not change. Four group flags and a device name are plain
 * bound properties. The base flyout class drives the panel: OnOpenPanel shows its command button,
 * and OnPanelCmdParameterExecuted forwards all eight choices in one call.
 */
namespace FENTATIA.UI.GatewayModbus.Flayout.Publish;

using System;
using System.Windows;
using GatewayModbusKeys = global::FENTATIA.Localization.Keys.GatewayModbus;
using MainPanel.Components.FlyOutBase;
using DevExpress.Mvvm;

public class FlyoutPublishViewModel : FlyOutBaseViewModel
{
	private readonly GatewayModbusViewModel _vm;

	/// <summary>
	/// Null means the action leaves the current state untouched; true and false ask for it to be
	/// switched on or off.
	/// </summary>
	private bool? _ActionPublish;
	private bool? _ActionDriverA;
	private bool? _ActionDriverB;
	private bool? _ActionDriverC;

	private string _ActionPublishTooltip;

	private string _ActionDriverATooltip;

	private string _ActionDriverBTooltip;

	private string _ActionDriverCTooltip;

	private bool _GroupAddressAutomatic;

	private bool _GroupAddressManual;

	private bool _GroupAddressVirtual;

	private bool _GroupASignalNotUsed;

	private string _DeviceName;

	/// <summary>
	/// Stores the value, raises the change notice and then updates ActionPublishTooltip, so the
	/// tooltip binding needs no separate trigger; the three driver actions repeat this pattern.
	/// </summary>
	public bool? ActionPublish
	{
		get
		{
			return _ActionPublish;
		}
		set
		{
			if (_ActionPublish == value)
			{
				return;
			}
			bool? actionPublish = _ActionPublish;
			bool? flag = value;
			// Moving between null and false counts as a change even though both give false from
			// GetValueOrDefault, because HasValue differs.
			if ((actionPublish.GetValueOrDefault() != flag.GetValueOrDefault()) | (actionPublish.HasValue != flag.HasValue))
			{
				_ActionPublish = value;
				OnPropertyChanged("ActionPublish");
				ActionPublishTooltip = GetTooltip(ActionPublish);
			}
		}
	}

	public bool? ActionDriverA
	{
		get
		{
			return _ActionDriverA;
		}
		set
		{
			if (_ActionDriverA == value)
			{
				return;
			}
			bool? acctionArea = _ActionDriverA;
			bool? flag = value;
			if ((acctionArea.GetValueOrDefault() != flag.GetValueOrDefault()) | (acctionArea.HasValue != flag.HasValue))
			{
				_ActionDriverA = value;
				OnPropertyChanged("ActionDriverA");
				ActionDriverATooltip = GetTooltip(ActionDriverA);
			}
		}
	}

	public bool? ActionDriverB
	{
		get
		{
			return _ActionDriverB;
		}
		set
		{
			if (_ActionDriverB == value)
			{
				return;
			}
			bool? acctionArea = _ActionDriverB;
			bool? flag = value;
			if ((acctionArea.GetValueOrDefault() != flag.GetValueOrDefault()) | (acctionArea.HasValue != flag.HasValue))
			{
				_ActionDriverB = value;
				OnPropertyChanged("ActionDriverB");
				ActionDriverBTooltip = GetTooltip(ActionDriverB);
			}
		}
	}

	public bool? ActionDriverC
	{
		get
		{
			return _ActionDriverC;
		}
		set
		{
			if (_ActionDriverC == value)
			{
				return;
			}
			bool? acctionArea = _ActionDriverC;
			bool? flag = value;
			if ((acctionArea.GetValueOrDefault() != flag.GetValueOrDefault()) | (acctionArea.HasValue != flag.HasValue))
			{
				_ActionDriverC = value;
				OnPropertyChanged("ActionDriverC");
				ActionDriverCTooltip = GetTooltip(ActionDriverC);
			}
		}
	}

	public string ActionPublishTooltip
	{
		get
		{
			return _ActionPublishTooltip;
		}
		set
		{
			if (!string.Equals(_ActionPublishTooltip, value, StringComparison.Ordinal))
			{
				_ActionPublishTooltip = value;
				OnPropertyChanged("ActionPublishTooltip");
			}
		}
	}

	public string ActionDriverATooltip
	{
		get
		{
			return _ActionDriverATooltip;
		}
		set
		{
			if (!string.Equals(_ActionDriverATooltip, value, StringComparison.Ordinal))
			{
				_ActionDriverATooltip = value;
				OnPropertyChanged("ActionDriverATooltip");
			}
		}
	}

	public string ActionDriverBTooltip
	{
		get
		{
			return _ActionDriverBTooltip;
		}
		set
		{
			if (!string.Equals(_ActionDriverBTooltip, value, StringComparison.Ordinal))
			{
				_ActionDriverBTooltip = value;
				OnPropertyChanged("ActionDriverBTooltip");
			}
		}
	}

	public string ActionDriverCTooltip
	{
		get
		{
			return _ActionDriverCTooltip;
		}
		set
		{
			if (!string.Equals(_ActionDriverCTooltip, value, StringComparison.Ordinal))
			{
				_ActionDriverCTooltip = value;
				OnPropertyChanged("ActionDriverCTooltip");
			}
		}
	}

	public bool GroupAddressAutomatic
	{
		get
		{
			return _GroupAddressAutomatic;
		}
		set
		{
			if (_GroupAddressAutomatic != value)
			{
				_GroupAddressAutomatic = value;
				OnPropertyChanged("GroupAddressAutomatic");
			}
		}
	}

	public bool GroupAddressManual
	{
		get
		{
			return _GroupAddressManual;
		}
		set
		{
			if (_GroupAddressManual != value)
			{
				_GroupAddressManual = value;
				OnPropertyChanged("GroupAddressManual");
			}
		}
	}

	public bool GroupAddressVirtual
	{
		get
		{
			return _GroupAddressVirtual;
		}
		set
		{
			if (_GroupAddressVirtual != value)
			{
				_GroupAddressVirtual = value;
				OnPropertyChanged("GroupAddressVirtual");
			}
		}
	}

	public bool GroupASignalNotUsed
	{
		get
		{
			return _GroupASignalNotUsed;
		}
		set
		{
			if (_GroupASignalNotUsed != value)
			{
				_GroupASignalNotUsed = value;
				OnPropertyChanged("GroupASignalNotUsed");
			}
		}
	}

	public string DeviceName
	{
		get
		{
			return _DeviceName;
		}
		set
		{
			if (!string.Equals(_DeviceName, value, StringComparison.Ordinal))
			{
				_DeviceName = value;
				OnPropertyChanged("DeviceName");
			}
		}
	}

	public FlyoutPublishViewModel(GatewayModbusViewModel vm)
	{
		_vm = vm;
		// Type and PanelCmdParameter are fixed strings, while Name and the button text come from
		// localization keys.
		base.Type = "GatewayModbusPublish";
		base.Name = (string)GatewayModbusKeys.Publish.Title;
		base.PanelCmdText = (string)GatewayModbusKeys.CmdApply;
		base.PanelCmdParameter = "Publish";
		// The action fields are still null here, so all four tooltips start as Do not change. The
		// assignments below then move each action from null to false, which runs the setters and
		// turns every tooltip into Set OFF.
		ActionPublishTooltip = GetTooltip(ActionPublish);
		ActionDriverATooltip = GetTooltip(ActionDriverA);
		ActionDriverBTooltip = GetTooltip(ActionDriverB);
		ActionDriverCTooltip = GetTooltip(ActionDriverC);
		// An untouched panel therefore sends true for every group flag and false for every action.
		GroupAddressAutomatic = true;
		GroupAddressManual = true;
		GroupAddressVirtual = true;
		GroupASignalNotUsed = true;
		ActionPublish = false;
		ActionDriverA = false;
		ActionDriverB = false;
		ActionDriverC = false;
	}

	/// <summary>
	/// Maps the tri-state to text: null gives Do not change, true gives Set ON and false gives Set
	/// OFF.
	/// </summary>
	private string GetTooltip(bool? op)
	{
		string result = "Do not change";
		if (op.HasValue)
		{
			result = (op == true ? "Set ON" : "Set OFF");
		}
		return result;
	}

	protected override void OnOpenPanel()
	{
		base.PanelCmdVisibility = Visibility.Visible;
	}

	/// <summary>
	/// The cmd argument is ignored, and the null-conditional operator skips the call when there is
	/// no owning view model.
	/// </summary>
	protected override void OnPanelCmdParameterExecuted(string cmd)
	{
		_vm?.FlayoutPublishCommand(ActionPublish, ActionDriverA, ActionDriverB, ActionDriverC, GroupAddressAutomatic, GroupAddressManual, GroupAddressVirtual, GroupASignalNotUsed);
	}
}
