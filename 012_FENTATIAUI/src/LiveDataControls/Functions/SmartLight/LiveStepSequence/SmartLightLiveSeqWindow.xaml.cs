/*
 * Window for a live sequence step. It takes its view model from DataContext, loads the step into
 * it with SetParameter, and only then binds it to the function's UId.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveStepSequence
{

	public partial class SmartLightLiveSeqWindow : DXWindow
	{

		public SmartLightLiveSeqWindow(SmartLightSequence seq, int fxUid)
		{
			InitializeComponent();

			ViewModel.SetParameter(seq);
			ViewModel.Bind(fxUid);
		}
	    
		private FnLiveSmartLightSeqViewModel ViewModel => DataContext as FnLiveSmartLightSeqViewModel;

	}
}
