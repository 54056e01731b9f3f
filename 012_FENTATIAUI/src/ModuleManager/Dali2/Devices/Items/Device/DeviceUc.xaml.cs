/*
 * Code-behind for the device panel. It sets the given DeviceRow as data context before
 * InitializeComponent, so the XAML bindings resolve against that row.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Remote.Tasks.Dali2Cmds;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.Device
{
	/// <summary>
	/// Interaction logic for DeviceUc.xaml
	/// </summary>
	public partial class DeviceUc : UserControl, IPanelUc
	{
		public DeviceUc(DeviceRow vm)
		{
			DataContext = vm;
			InitializeComponent();
		}
	}
}
