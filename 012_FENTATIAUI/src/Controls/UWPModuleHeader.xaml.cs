/*
 * Header for one module that shows its name, SIN parts and subnet, with the module supplied
 * through the Module dependency property. The change-MAC button rebinds the module to a discovered
 * device of the same type. It first checks the discovery task for a match and shows an info dialog
 * if there is none. When discovery is available and an item is found, it binds the item, updates
 * the installation and refreshes the three SIN boxes.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Controls
{
	/// <summary>
	/// Interaction logic for UWPModuleHeader.xaml
	/// </summary>
	public partial class UWPModuleHeader : UserControl
	{
		/// <summary>
		/// Defaults to null until a module is bound.
		/// </summary>
		public static readonly DependencyProperty ModuleProperty = DependencyProperty.Register("Module", typeof(IModule), typeof(UWPModuleHeader), new UIPropertyMetadata(null));

		public UWPModuleHeader()
		{
			InitializeComponent();
			LocalizeComponent();
		}

		internal Model.Installation.Installation Installation => Model.Installation.Installation.GetInstance();

		private void LocalizeComponent()
		{
			lblName.Content = CommonEntries.Name;
			txtModuleName.TextBoxInfo = UILabels.InsertACustomName.Localize();
			// This label is a fixed literal rather than a localized entry.
			lblSinAdd.Content = "SIN:";
			lblSubnet.Content = CommonEntries.Subnet;
		}


		private void btnModule_Click_ChangeModuleMAC(object sender, RoutedEventArgs e)
		{
			var installation = Model.Installation.Installation.GetInstance();

			// A safety check in case the button is enabled accidentally (bug)
			if (!TaskModulesDiscoveryControllerHelper.DiscoveryController.DiscoverTask.HasSomeMatch(Module))
			{
				ConfigurationModel.DialogHelper.ShowDialogInfo(Controller.UserMessages.Infos.Discovery.NoModuleOfSameTypeFound, 
					DialogChoices.Ok);
				return;
			}

			// If discovery is unavailable or no item is found, nothing changes and no message is
			// shown.
			if (TaskModulesDiscoveryControllerHelper.IsDiscoveryTaskAvailable)
			{
				var discoveredInfo = TaskModulesDiscoveryControllerHelper.DiscoveryController.GetDiscoveredItem(Module);
				if (discoveredInfo != null)
				{
					TaskModulesDiscoveryControllerHelper.DiscoveryController.DiscoverTask.BindDiscovered(discoveredInfo.Discovered, Module);
					installation.Update(Module);

					// The boxes are refilled from the module after binding: the high, medium and
					// low SIN parts go into boxes A, B and C.
					txtMacA.Text = Module.SinHigh.ToString();
					txtMacB.Text = Module.SinMed.ToString();
					txtMacC.Text = Module.SinLow.ToString();
				}
			}
		}

		public IModule Module
		{
			get { return (IModule)GetValue(ModuleProperty); }
			set { SetValue(ModuleProperty, value); }
		}

        private void txtMac_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
        }
    }
}
