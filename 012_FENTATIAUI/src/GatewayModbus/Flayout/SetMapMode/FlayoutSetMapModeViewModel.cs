/*
 * Holds the single integer map mode chosen in its flyout and passes it to the owning
 * GatewayModbusViewModel when the apply command runs, while the base class drives opening and
 * execution.
 */
namespace FENTATIA.UI.GatewayModbus.Flayout.SetMapMode;

using System.Windows;
using GatewayModbusKeys = global::FENTATIA.Localization.Keys.GatewayModbus;
using MainPanel.Components.FlyOutBase;
using DevExpress.Mvvm;

public class FlayoutSetMapModeViewModel : FlyOutBaseViewModel
{
	private readonly GatewayModbusViewModel _vm;

	private int _mapMode;

	public int MapMode
	{
		get
		{
			return _mapMode;
		}
		set
		{
			if (_mapMode != value)
			{
				_mapMode = value;
				OnPropertyChanged("MapMode");
			}
		}
	}

	/// <summary>
	/// MapMode is not set here, so it starts at 0.
	/// </summary>
	public FlayoutSetMapModeViewModel(GatewayModbusViewModel vm)
	{
		_vm = vm;
		base.Type = "GatewayModbusSetMapMode";
		base.Name = (string)GatewayModbusKeys.SetMapMode.Title;
		base.PanelCmdText = (string)GatewayModbusKeys.CmdApply;
		base.PanelCmdParameter = "Apply";
	}

	protected override void OnOpenPanel()
	{
		base.PanelCmdVisibility = Visibility.Visible;
	}

	protected override void OnPanelCmdParameterExecuted(string cmd)
	{
		_vm?.FlayoutSetMapModeCommand(MapMode);
	}
}
