/*
 * Window for a live Tc table entry. It takes its view model from DataContext, loads the entry with
 * SetParameter, and only then binds it to the function's UId.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveTableTc
{

	public partial class SmartLightLiveTableTcWindow : DXWindow
	{
				
		public SmartLightLiveTableTcWindow(SmartLightTableTc tableTc, int fxUid)
		{
			InitializeComponent();

			ViewModel.SetParameter(tableTc);
			ViewModel.Bind(fxUid);
		}

		private FnLiveSmartLightTableTcViewModel ViewModel => DataContext as FnLiveSmartLightTableTcViewModel;

	}
}
